using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a faint backing behind each orb slot up to the current maximum mana.
/// </summary>
public class orbeDetras : MonoBehaviour
{

    public miMana scriptMana;
    public int numOrbe;
    public string temporal;  //como hay 100 orbes, guarda el primer caracter y el segundo; luego une los strings.

    // Start is called before the first frame update
    void Start()
    {
        // Names need at least three characters. Example: "42orbe" gives 42, "7_x" gives 7. If
        // parsing fails numOrbe becomes 0, which always counts as within max.
        char x = gameObject.name[2];
        if (x == 'o') //si el tercer caracter del nombre del orbe es una O (de Orbe), 100 orbes
        {
            temporal = gameObject.name[0].ToString();
            temporal = temporal + gameObject.name[1].ToString();
            int.TryParse(temporal, out numOrbe);
        }
        else //si no, solo son 10 orbes, solo guarda el primer caracter
        {
            temporal = gameObject.name[0].ToString();
            int.TryParse(temporal, out numOrbe);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (numOrbe <= scriptMana.maxMana)
        {
            GetComponent<Image>().color = new Color(0, 0, 0, 0.3f);
        }
        else
        {
            GetComponent<Image>().color = new Color(0, 0, 0, 0.0f);
        }
    }
}
