/*
 * Types the current level's objective into a TextMesh one character every 0.1 s, playing a
 * typewriter clip for each character. The "help" object is hidden after 7 seconds of scaled time.
 */
using UnityEngine;
using System.Collections;

public class HelpString : MonoBehaviour {

	string[] objectives;
	public TextMesh myFont;

	string LevelObjective;
	int counter;
	AudioClip characterSound;

	GameObject helpText;

	// Use this for initialization
	void Start () {
		// Adds the AudioSource that Displaycharacter later fetches to play each keystroke.
		transform.gameObject.AddComponent<AudioSource>();
		characterSound = Resources.Load("Sounds/typewriter") as AudioClip;

		helpText = GameObject.Find ("help");
		Invoke("endText",7);

		objectives = new string[]{
			"Truck is full drive it to supply milk \nand park it.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk.",
			"Truck is full, park the truck \nand supply milk."};



		// The list is indexed by scene index minus two, so scene 2 shows entry 0. There are twenty
		// entries.
		LevelObjective = objectives [Application.loadedLevel - 2];

		StartCoroutine (Displaycharacter ());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Each run waits 0.1 s, appends one character, then starts a fresh copy of itself. The chain
	/// ends once counter reaches the string length, so a 50-character objective takes about 5 s.
	/// </summary>
	IEnumerator Displaycharacter()
	{
		yield return new WaitForSeconds (0.1f);
		if (counter < LevelObjective.Length) 
		{
			myFont.text = myFont.text + LevelObjective[counter];
			counter++;
			GetComponent<AudioSource>().PlayOneShot(characterSound);
			StartCoroutine(Displaycharacter());
		}
	}

	void endText()
	{
		helpText.SetActive (false);
	}
}
