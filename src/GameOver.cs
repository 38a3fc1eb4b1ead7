using UnityEngine;

public class GameOver : MonoBehaviour {

	// Reset by LevelSelection each time levels are chosen.
	public static bool is_success;
}
