using UnityEngine;

/// <summary>
/// The chosen level and the time limit of each level, shared with the gameplay scene.
/// </summary>
public class GameLoader : MonoBehaviour {

	/// <summary>
	/// The chosen level, 1-based.
	/// </summary>
	public static int CurretnLevel = 1;

	/// <summary>
	/// Time limit in seconds for each of the 8 levels; LevelFinishTimeLimite[0] is level 1.
	/// </summary>
	public static float[] LevelFinishTimeLimite = { 90, 100, 110, 120, 130, 140, 150, 160 };
}
