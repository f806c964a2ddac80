using UnityEngine;

/// <summary>
/// What the garage has bought (the Got flags) and what the saved score can buy at 1000 an item.
/// </summary>
public class StoreScore {

	public static bool isTyre { get { return PlayerPrefs.GetInt("GotTyre") == 1; } }
	public static bool isUpgrade { get { return PlayerPrefs.GetInt("GotUpgrade") == 1; } }
	public static bool isPaint { get { return PlayerPrefs.GetInt("GotPaint") == 1; } }

	public static bool CanTyre { get { return PlayerPrefs.GetInt("Score") >= 1000; } }
	public static bool CanUpgrade { get { return PlayerPrefs.GetInt("Score") >= 1000; } }
	public static bool CanPaint { get { return PlayerPrefs.GetInt("Score") >= 1000; } }
}
