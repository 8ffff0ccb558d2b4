/*
 * On enable, also in the editor, deletes all PlayerPrefs and logs the object's name.
 */
using UnityEngine;

[ExecuteInEditMode()]
public class ClearPlayerPrefs : MonoBehaviour
{
public virtual void OnEnable()
{
	PlayerPrefs.DeleteAll();
	Debug.Log(gameObject.name);
	enabled = false;
}
}
