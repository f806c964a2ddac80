/*
 * While Counter.Complete is false and the game is neither paused nor over, this draws a handbrake
 * texture in a rectangle near the right edge. After the camera animation has run, Update tests
 * each touch against the same rectangle for its Began and Ended phases.
 */
using UnityEngine;

public class Handbrake : MonoBehaviour {

	public Texture2D Handbrakes;
	private Rect BrakeRect; 

    // Use this for initialization
    void Start()
    {
		BrakeRect = new Rect (Screen.width - Utils.getX (130), Utils.getY (240), Handbrakes.width, Handbrakes.height);
        
    }

    void OnGUI()
    {
		if (!Counter.Complete && !GameController.isPaused && !GameController.isGameover) 
		{
			GUI.DrawTexture(BrakeRect,Handbrakes);
		}
    }

	void Update()
	{
		if (Counter.IsCameraAnimated) 
		{
			if(!Counter.Complete && !GameController.isPaused && !GameController.isGameover)
			{
				for(int i=0; i<Input.touchCount; i++)
				{
					
					Touch tuch = Input.GetTouch(i);
					// GUI rectangles start at the top-left, and touch positions start at the
					// bottom-left, so y is flipped. On an 800-pixel-high screen, touch y 100
					// becomes 700.
					Vector3 tuchPos = new Vector3(tuch.position.x , Screen.height - tuch.position.y);
					
					if(tuch.phase == TouchPhase.Began && BrakeRect.Contains(tuchPos) )
					{
						
					}
					
					
					if(tuch.phase == TouchPhase.Ended && BrakeRect.Contains(tuchPos))
					{
						

					}
				}
			}
		}
	}
}
