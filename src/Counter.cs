using UnityEngine;

/// <summary>
/// Flags of the level's intro pan: GameController.CameraMove sets them, Handbrake reads them. Each
/// level scene holds a Counter, so each level checks its pan afresh.
/// </summary>
public class Counter : MonoBehaviour {

	public static bool Complete;
	public static bool IsCameraAnimated;

	void Awake()
	{
		Complete = false;
		IsCameraAnimated = false;
	}
}
