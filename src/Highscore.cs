using UnityEngine;

/// <summary>
/// Each enable keeps the larger of totalScore and the best saved under "Highscore", then disables
/// itself.
/// </summary>
public class Highscore : MonoBehaviour
{
public int totalScore;

public virtual void OnEnable ()
{
	if(totalScore > PlayerPrefs.GetInt("Highscore"))
	{
		PlayerPrefs.SetInt("Highscore", totalScore);
	}
	enabled = false;
}
}
