using UnityEngine;

public class FanRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// Time.fixedTime grows all level, so the per-frame angle keeps increasing and the fan spins
	// faster the longer the level runs.
	transform.Rotate(0, 0, Time.fixedTime * 5);
	}
}
