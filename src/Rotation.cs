using UnityEngine;

/// <summary>
/// The script type of GameController.rotate_script; nothing calls a member of it.
/// </summary>
public class Rotation : MonoBehaviour {
}
