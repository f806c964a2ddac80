/*
 * Every frame this casts a ray straight down from the object. The first time the ray hits a
 * collider tagged "fuel", it hides that mesh, sets the static FuelDone flag, shows the fuel
 * dialog, sets Timer.incrementedTime, freezes time and hides the car controls.
 */
using UnityEngine;

public class Fuelup : MonoBehaviour {

	public static bool FuelDone;
	RaycastHit hit;

	public GameObject FeulDialouge;
	bool once;
	// Use this for initialization
	void Start () {
		FuelDone = false;	
	}
	
	// Update is called once per frame
	void Update () {
		if (Physics.Raycast (transform.position, -transform.up, out hit))
						if (hit.collider.tag == "fuel") {
								// once keeps this block from running again on later frames while
								// the ray still hits the same fuel collider.
								if (!once) {
										hit.transform.GetComponent<MeshRenderer> ().enabled = false;
										FuelDone = true;
										once = true;
										FeulDialouge.SetActive (true);
										Debug.Log ("feul up");
										Timer.incrementedTime = 10;
										Time.timeScale = 0.0f;
               								GameObject.Find ("UiCamera").GetComponent<GameController> ().HideCarControls();
										GameObject.Find ("UiCamera").GetComponent<GameController> ().HideSteering();
				}
		}
	}
}
