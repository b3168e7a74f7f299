using UnityEngine;

/// <summary>
/// Scene transition: once LevelToLoad is set, loads that scene.
/// </summary>
public class Loading : MonoBehaviour
{
	public string LevelToLoad;

	void Update()
	{
		if (!string.IsNullOrEmpty(LevelToLoad))
			Application.LoadLevel(LevelToLoad);
	}
}
