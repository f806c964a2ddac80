using UnityEngine;

/// <summary>
/// Counts the level's seconds down in game time once started; Fuelup adds to the time left through
/// incrementedTime. At zero the level ends with GameOverMessage(1).
/// </summary>
public class Timer : MonoBehaviour {

	public static int incrementedTime;

	float timeLeft;
	float timePlayed;
	bool running;

	public void SetTimeDuration(int seconds)
	{
		timeLeft = seconds;
	}

	// GameController calls this and so does the engine; neither resets the time left.
	public void Start()
	{
		running = true;
	}

	public void pause()
	{
		running = false;
	}

	void Update()
	{
		timeLeft += incrementedTime;
		incrementedTime = 0;
		if (!running)
			return;

		timeLeft -= Time.deltaTime;
		timePlayed += Time.deltaTime;
		// The end dialogs show the whole seconds played.
		PlayerPrefs.SetInt("time", (int)timePlayed);
		if (timeLeft <= 0)
		{
			pause();
			GameObject.Find("UiCamera").GetComponent<GameController>().GameOverMessage(1);
		}
	}
}
