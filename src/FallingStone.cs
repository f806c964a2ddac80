using UnityEngine;

/// <summary>
/// Plays the intro fall on its own camera, then after 11 seconds of level time hands over to the
/// gameplay cameras and destroys itself.
/// </summary>
public class FallingStone : MonoBehaviour {

	public GameObject fallingObject;
	public Camera fallCamera;
	public Camera mainCamera;
    public Camera secondCamera;
    public Camera uiCamera;

	// Use this for initialization
	void Start () {
		mainCamera.enabled = false;
        secondCamera.enabled = false;
		fallCamera.enabled = true;
        uiCamera.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		float time = Time.timeSinceLevelLoad;
		
		//Object rotation
		if (time < 6)
			fallingObject.transform.Translate (0, 0, -0.01f);
        
		// Rotation runs for 10 seconds, longer than the 6-second drift, so the object keeps
		// spinning in place before it is removed.
		if (time < 10)
			transform.Rotate (new Vector3 (1.2f, 0, 2.5f));
		//Delete object and camera switch
		if (time > 11) {
            mainCamera.enabled = true;
            fallCamera.enabled = false;
            uiCamera.enabled = true;
            secondCamera.enabled = true;
            Destroy (transform.gameObject);
		}
	}
}
