/*
 * Shows an instruction panel at the start of certain scenes and holds play until the player
 * presses an arrow button. OnGUI picks a branch by Application.loadedLevel: for build indices 1–7
 * and 10 it draws a square, the instruction texture and the arrow while the static instrucciones
 * flag is true, and a click clears the flag and sets Control.funciona to true. Scene 4 has a
 * second panel driven by segundo, reached only once instrucciones is false. Anything matching no
 * branch falls to the final else.
 */
using UnityEngine;

public class InicioNivel : MonoBehaviour{

	
	/// <summary>
	/// Static, so one value is shared by every InicioNivel and keeps its value across scene loads;
	/// once it is set false, no later scene shows its first panel unless something sets it true
	/// again.
	/// </summary>
	public static bool instrucciones = true;

	/// <summary>
	/// The three textures are read for their size in every drawn branch, so each scene that shows a
	/// panel needs them assigned.
	/// </summary>
	public Texture squareTexture;
	public Texture text;
	public Texture flechaBtnTexture;
	/// <summary>
	/// Only read in scene 4 after instrucciones is false, giving that scene a second panel;
	/// clicking clears it on this instance only.
	/// </summary>
	public bool segundo;
	
	void Start(){
	
	

	}

	void Update(){

	}


	void OnGUI(){

		// The else-if chain is tested in order, so at most one panel is drawn per GUI pass.
		if (instrucciones == true && Application.loadedLevel == 1) {
			
			
			// Centred from the unscaled size: on a 1280x720 screen a 400x300 square starts at
			// (440, 210), and in this scene it is drawn 1.1 times larger, 440x330.
			GUI.DrawTexture(new Rect(Screen.width*0.5f-squareTexture.width*0.5f,Screen.height*0.5f-squareTexture.height*0.5f,squareTexture.width*1.1f,squareTexture.height*1.1f), squareTexture);
			// With 0.4 the 80% image would be exactly centred; 0.38 moves it right by 2% of the
			// texture width.
			GUI.DrawTexture(new Rect(Screen.width*0.5f-text.width*0.38f,Screen.height*0.5f-text.height*0.4f,text.width*0.8f, text.height*0.8f), text);
			
			// The arrow sits at 80% of the screen height and is drawn at half its texture size.
			if(GUI.Button (new Rect(Screen.width*0.5f-flechaBtnTexture.width*0.5f,Screen.height*0.8f,flechaBtnTexture.width*0.5f,flechaBtnTexture.height*0.5f), flechaBtnTexture, string.Empty)){
				
				// Clearing the flag removes this panel from the next GUI pass on.
				instrucciones = false;
				Control.funciona = true;
				print ("Click en flecha");
				
			}
			
		}
		else if (instrucciones == true && Application.loadedLevel == 2) {
			
			
			GUI.DrawTexture(new Rect(Screen.width*0.5f-squareTexture.width*0.5f,Screen.height*0.5f-squareTexture.height*0.5f,squareTexture.width,squareTexture.height), squareTexture);
			GUI.DrawTexture(new Rect(Screen.width*0.5f-text.width*0.4f,Screen.height*0.5f-text.height*0.4f,text.width*0.8f, text.height*0.8f), text);
			
			if(GUI.Button (new Rect(Screen.width*0.5f-flechaBtnTexture.width*0.5f,Screen.height*0.8f,flechaBtnTexture.width*0.5f,flechaBtnTexture.height*0.5f), flechaBtnTexture, string.Empty)){
				
				instrucciones = false;
				Control.funciona = true;
				print ("Click en flecha");
				
			}
			
		}
		else if (instrucciones == true && Application.loadedLevel == 3) {
			
			
			GUI.DrawTexture(new Rect(Screen.width*0.5f-squareTexture.width*0.5f,Screen.height*0.5f-squareTexture.height*0.5f,squareTexture.width,squareTexture.height), squareTexture);
			GUI.DrawTexture(new Rect(Screen.width*0.5f-text.width*0.4f,Screen.height*0.5f-text.height*0.4f,text.width*0.8f, text.height*0.8f), text);
			
			if(GUI.Button (new Rect(Screen.width*0.5f-flechaBtnTexture.width*0.5f,Screen.height*0.8f,flechaBtnTexture.width*0.5f,flechaBtnTexture.height*0.5f), flechaBtnTexture, string.Empty)){
				
				instrucciones = false;
				Control.funciona = true;
				print ("Click en flecha");
				
			}
			
		}
		else if (instrucciones == true && Application.loadedLevel == 4) {
			
			
			GUI.DrawTexture(new Rect(Screen.width*0.5f-squareTexture.width*0.5f,Screen.height*0.5f-squareTexture.height*0.5f,squareTexture.width,squareTexture.height), squareTexture);
			GUI.DrawTexture(new Rect(Screen.width*0.5f-text.width*0.4f,Screen.height*0.5f-text.height*0.4f,text.width*0.8f, text.height*0.8f), text);
			
			if(GUI.Button (new Rect(Screen.width*0.5f-flechaBtnTexture.width*0.5f,Screen.height*0.8f,flechaBtnTexture.width*0.5f,flechaBtnTexture.height*0.5f), flechaBtnTexture, string.Empty)){
				
				instrucciones = false;
				Control.funciona = true;
				print ("Click en flecha");
				
			}
			
		}
		else if (segundo == true && Application.loadedLevel == 4) {
			
			
			GUI.DrawTexture(new Rect(Screen.width*0.5f-squareTexture.width*0.5f,Screen.height*0.5f-squareTexture.height*0.5f,squareTexture.width,squareTexture.height), squareTexture);
			GUI.DrawTexture(new Rect(Screen.width*0.5f-text.width*0.4f,Screen.height*0.5f-text.height*0.4f,text.width*0.8f, text.height*0.8f), text);
			
			if(GUI.Button (new Rect(Screen.width*0.5f-flechaBtnTexture.width*0.5f,Screen.height*0.8f,flechaBtnTexture.width*0.5f,flechaBtnTexture.height*0.5f), flechaBtnTexture, string.Empty)){
				
				// Only segundo is cleared here, since instrucciones is already false to reach this
				// branch.
				segundo = false;
				Control.funciona = true;
				print ("Click en flecha");
				
			}
			
		}
		else if (instrucciones == true && Application.loadedLevel == 5) {
			
			
			GUI.DrawTexture(new Rect(Screen.width*0.5f-squareTexture.width*0.5f,Screen.height*0.5f-squareTexture.height*0.5f,squareTexture.width,squareTexture.height), squareTexture);
			GUI.DrawTexture(new Rect(Screen.width*0.5f-text.width*0.38f,Screen.height*0.5f-text.height*0.4f,text.width*0.8f, text.height*0.8f), text);
			
			if(GUI.Button (new Rect(Screen.width*0.5f-flechaBtnTexture.width*0.5f,Screen.height*0.8f,flechaBtnTexture.width*0.5f,flechaBtnTexture.height*0.5f), flechaBtnTexture, string.Empty)){
				
				instrucciones = false;
				Control.funciona = true;
				print ("Click en flecha");
				
			}
			
		}
		else if (instrucciones == true && Application.loadedLevel == 6) {
			
			
			GUI.DrawTexture(new Rect(Screen.width*0.5f-squareTexture.width*0.5f,Screen.height*0.5f-squareTexture.height*0.5f,squareTexture.width,squareTexture.height), squareTexture);
			GUI.DrawTexture(new Rect(Screen.width*0.5f-text.width*0.38f,Screen.height*0.5f-text.height*0.4f,text.width*0.8f, text.height*0.8f), text);
			
			if(GUI.Button (new Rect(Screen.width*0.5f-flechaBtnTexture.width*0.5f,Screen.height*0.8f,flechaBtnTexture.width*0.5f,flechaBtnTexture.height*0.5f), flechaBtnTexture, string.Empty)){
				
				instrucciones = false;
				Control.funciona = true;
				print ("Click en flecha");
				
			}
			
		}
		else if (instrucciones == true && Application.loadedLevel == 7) {
			
			
			GUI.DrawTexture(new Rect(Screen.width*0.5f-squareTexture.width*0.5f,Screen.height*0.5f-squareTexture.height*0.5f,squareTexture.width,squareTexture.height), squareTexture);
			GUI.DrawTexture(new Rect(Screen.width*0.5f-text.width*0.38f,Screen.height*0.5f-text.height*0.4f,text.width*0.8f, text.height*0.8f), text);
			
			if(GUI.Button (new Rect(Screen.width*0.5f-flechaBtnTexture.width*0.5f,Screen.height*0.8f,flechaBtnTexture.width*0.5f,flechaBtnTexture.height*0.5f), flechaBtnTexture, string.Empty)){
				
				instrucciones = false;
				Control.funciona = true;
				print ("Click en flecha");
				
			}
			
		}
		else if (instrucciones == true && Application.loadedLevel == 10) {
			
			
			GUI.DrawTexture(new Rect(Screen.width*0.5f-squareTexture.width*0.5f,Screen.height*0.5f-squareTexture.height*0.5f,squareTexture.width,squareTexture.height), squareTexture);
			GUI.DrawTexture(new Rect(Screen.width*0.5f-text.width*0.38f,Screen.height*0.5f-text.height*0.4f,text.width*0.8f, text.height*0.8f), text);
			
			if(GUI.Button (new Rect(Screen.width*0.5f-flechaBtnTexture.width*0.5f,Screen.height*0.8f,flechaBtnTexture.width*0.5f,flechaBtnTexture.height*0.5f), flechaBtnTexture, string.Empty)){
				
				instrucciones = false;
				Control.funciona = true;
				print ("Click en flecha");
				
			}
			
		}
		else {
			// Reached in scenes without a panel and whenever no flag is set, so after a panel is
			// dismissed this runs on every GUI pass, setting both values again.
			instrucciones = false;
			Control.funciona = true;
		}

	}
}
