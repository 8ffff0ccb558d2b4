/*
 * Draws img on each GUI pass, with its size as fractions of the screen; a width of 0.5 on an 800
 * px screen gives 400.
 */
using UnityEngine;

public class GUI_Textura : MonoBehaviour
{
public Texture2D img;
public Rect rect = new Rect(0,0,1,1);
private Rect originalRect;

public virtual void Start ()
{
originalRect = rect;
}

public virtual void OnGUI ()
{
rect.width = Screen.width*(originalRect.width);
rect.height = Screen.height*(originalRect.height);

GUI.DrawTexture(rect , img);
}
}
