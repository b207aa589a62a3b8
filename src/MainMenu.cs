/*
 * Draws the main menu, loads the first scene on Play, and on each frame a Leap hand is seen runs
 * LeapListener once. Screen is aliased to UnityEngine.Screen because Leap also has a Screen type.
 */
using UnityEngine;
using Leap;
using Screen = UnityEngine.Screen;

public class MainMenu : MonoBehaviour {
	
	private Controller ctrlr;
	private LeapListener listener;
	private Frame frame;
	public Texture backgroundTexture;
	public Texture frameTexture;
	public Texture titleTexture;
	public Texture creditsTexture;
	public Texture playBtnTexture;
	public Texture instructionsBtnTexture;
	public Texture creditsBtnTexture;

	
	// Use this for initialization
	void Start () {
		
		ctrlr = new Controller();	
		listener = new LeapListener();
		
	}
	
	void OnGUI(){
		
		
		
		// Textures are layered in call order, so the background goes first and the credits image
		// is drawn over the frame.
		GUI.DrawTexture(new Rect(0f,0f,Screen.width,Screen.height), backgroundTexture);
		GUI.DrawTexture(new Rect(Screen.width*0.5f-frameTexture.width*0.5f, Screen.height*0.5f-frameTexture.height*0.5f, frameTexture.width,frameTexture.height), frameTexture);
		GUI.DrawTexture(new Rect(Screen.width*0.5f-titleTexture.width*0.5f, Screen.height*0.5f-frameTexture.height*0.375f, titleTexture.width,titleTexture.height), titleTexture);
		GUI.DrawTexture(new Rect(Screen.width*0.5f-creditsTexture.width*0.5f,Screen.height*0.5f-creditsTexture.height*0.5f,creditsTexture.width,creditsTexture.height), creditsTexture);

		if(GUI.Button (new Rect(Screen.width*0.5f-playBtnTexture.width*0.5f,Screen.height*0.575f-playBtnTexture.height,playBtnTexture.width,playBtnTexture.height), playBtnTexture, string.Empty)){
			
			// Loads by scene name, which must be in the build settings.
			Application.LoadLevel("Escena1");
		}
	
	
	}
	
	void Update () {
	
		frame = ctrlr.Frame();		
		
		if(frame != null && frame.Hands.Count > 0){
		
			// The listener is added, called directly and removed within the same Update, so it
			// does not stay registered between frames.
			ctrlr.AddListener(listener);
		
			listener.OnFrame(ctrlr);
		
			ctrlr.RemoveListener(listener);
			
		}
		
	}
	
}
