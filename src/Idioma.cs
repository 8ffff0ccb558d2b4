/*
 * On enable, sets static idioma to 0 for a Portuguese system language, else to 1.
 */
using UnityEngine;

public class Idioma : MonoBehaviour
{
public static int idioma = 0;

public virtual void OnEnable ()
{
if(Application.systemLanguage.ToString() == "Portuguese")
{
	idioma = 0;
}
else
{
	idioma = 1;
}
enabled = false;				
}
}
