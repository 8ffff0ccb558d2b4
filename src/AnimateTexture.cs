/*
 * Swaps the renderer's main texture through clipe at fps frames per second. At the end it wraps to
 * frame 0 when loop is set; otherwise it stops on the last frame.
 */
using UnityEngine;

public class AnimateTexture : MonoBehaviour
{
public Texture2D[] clipe;
public float fps = 15;
public bool loop = true;
public int indice;
public float crono;
public float rel;


public virtual void Start ()
{
rel =  1 / fps;
}

public virtual void Update ()
{
Tocar ();
}


public virtual void Tocar ()
{
	crono +=	Time.deltaTime;
	if(crono > rel)
	{
		if((indice +1) < clipe.Length)
		{
			indice++;
			crono = 0;
		}
		else
		{
			if(loop)
			{
				indice = 0;
				crono = 0;
			}
			else
			{
				enabled = false;
			}
		
		}
	}
	
	renderer.material.mainTexture = clipe[indice];
}
}
