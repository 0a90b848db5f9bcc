// Stand-in for sign-in and achievements: Unity's Social (UnityEngine.SocialPlatforms: ILocalUser,
// IAchievement; UnityEngine.SocialPlatforms.GameCenter) with the Google Play Games plug-in's
// PlayGamesPlatform. The local player is signed in as soon as Authenticate is called; the
// achievements are the ids the host puts in Social.logros, each with its progress.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		// Set by the host: achievement id -> progress (0 to 100). ReportProgress records into it.
		public static readonly Dictionary<string, double> logros = new Dictionary<string, double>();

		public static ILocalUser localUser { get; } = new JugadorLocal();

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			List<IAchievement> lista = new List<IAchievement>();
			foreach (KeyValuePair<string, double> l in logros) lista.Add(new Logro { id = l.Key, percentCompleted = l.Value });
			callback(lista.ToArray());
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			bool ok = localUser.authenticated && logros.ContainsKey(achievementID);
			if (ok) logros[achievementID] = progress;
			if (GooglePlayGames.PlayGamesPlatform.DebugLogEnabled) Debug.Log("ReportProgress " + achievementID + " " + progress + (ok ? "" : " (failed)"));
			callback(ok);
		}

		public static void ShowAchievementsUI()
		{
			Debug.Log("Achievements:");
			foreach (KeyValuePair<string, double> l in logros) Debug.Log("  " + l.Key + " " + l.Value + "%");
		}

		class JugadorLocal : ILocalUser
		{
			public bool authenticated { get; private set; }
			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				callback(true);
			}
		}

		class Logro : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
			public bool completed { get { return percentCompleted >= 100; } }
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface IAchievement
	{
		string id { get; set; }
		double percentCompleted { get; set; }
		bool completed { get; }
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	// dinero names this namespace but calls nothing in it.
	public class GameCenterPlatform { }
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		// When true the stand-in prints each achievement report.
		public static bool DebugLogEnabled;

		// Makes Play Games the Social platform; here Social is already that.
		public static void Activate() { }
	}
}
