/*
 * Holds string constants naming the game's achievements, so code that unlocks or reports one can
 * use a shared identifier instead of a repeated literal. They are C# const fields, so each value
 * is compiled into the code that uses it, and changing a value means rebuilding those callers too.
 */
using UnityEngine;

public static class GPGSIds {

  /// <summary>
  /// Three achievements in rising tiers, beggar to rich.
  /// </summary>
  public const string achievement_beggar = "ACHIEVEMENT_ID_BEGGAR";
  public const string achievement_make_a_living = "ACHIEVEMENT_ID_MAKE_A_LIVING";
  public const string achievement_rich = "ACHIEVEMENT_ID_RICH";

  /// <summary>
  /// Another three-step progression, from beginning to massacre.
  /// </summary>
  public const string achievement_beginning = "ACHIEVEMENT_ID_BEGINNING";
  public const string achievement_learning_to_kill = "ACHIEVEMENT_ID_LEARNING_TO_KILL";
  public const string achievement_massacre = "ACHIEVEMENT_ID_MASSACRE";

  public const string achievement_goliat_easy = "ACHIEVEMENT_ID_GOLIAT_EASY";
  public const string achievement_goliat_medium = "ACHIEVEMENT_ID_GOLIAT_MEDIUM";
  public const string achievement_goliat_hard = "ACHIEVEMENT_ID_GOLIAT_HARD";

  public const string achievement_nyan_easy = "ACHIEVEMENT_ID_NYAN_EASY";
  public const string achievement_nyan_medium = "ACHIEVEMENT_ID_NYAN_MEDIUM";
  public const string achievement_nyan_hard = "ACHIEVEMENT_ID_NYAN_HARD";

  public const string achievement_grilled_octopus_easy = "ACHIEVEMENT_ID_GRILLED_OCTOPUS_EASY";
  public const string achievement_grilled_octopus_medium = "ACHIEVEMENT_ID_GRILLED_OCTOPUS_MEDIUM";
  public const string achievement_grilled_octopus_hard = "ACHIEVEMENT_ID_GRILLED_OCTOPUS_HARD";

  public const string achievement_cutting_wings_easy = "ACHIEVEMENT_ID_CUTTING_WINGS_EASY";
  public const string achievement_cutting_wings_medium = "ACHIEVEMENT_ID_CUTTING_WINGS_MEDIUM";
  public const string achievement_cutting_wings_hard = "ACHIEVEMENT_ID_CUTTING_WINGS_HARD";

  /// <summary>
  /// A four-step tier ladder that ends with god.
  /// </summary>
  public const string achievement_novice = "ACHIEVEMENT_ID_NOVICE";
  public const string achievement_expert = "ACHIEVEMENT_ID_EXPERT";
  public const string achievement_master = "ACHIEVEMENT_ID_MASTER";
  public const string achievement_god = "ACHIEVEMENT_ID_GOD";
}
