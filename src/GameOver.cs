using UnityEngine;

/// <summary>
/// Sits on the car's "Colli_" and holds the round's time limit, which GampPlayLoader hands on at each
/// new start.
/// </summary>
public class GameOver : MonoBehaviour {

	public static bool isGameOver;
	public static bool isLevelFinish;
	public float timer;

	/// <summary>
	/// Counts the timer down while the round is neither over nor finished, and ends the round when it
	/// runs out.
	/// </summary>
	void Update () {
		if (!isGameOver && !isLevelFinish) {
			timer -= Time.deltaTime;
			if (timer <= 0) {
				isGameOver = true;
			}
		}
	}
}
