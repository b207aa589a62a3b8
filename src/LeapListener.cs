/*
 * Turns the rightmost hand's index fingertip into a cursor: each OnFrame normalizes the tip into
 * the interaction box, moves MouseCursorX to the matching pixel of the closest Leap screen, and
 * clicks when the tip enters the front depth band.
 */
using UnityEngine;
using Leap;

public class LeapListener : Listener
{
	bool cur_state;
	bool pre_state;
	
	public override void OnInit(Controller cntrlr)
	{
		Debug.Log("LeapListener Initialized");
	}
	
	
	public override void OnFrame(Controller cntrlr)
	{
		 Frame frame = cntrlr.Frame();
		 InteractionBox iBox = frame.InteractionBox;	
		 
			Finger fingerRight = frame.Hands.Rightmost.Fingers.FingerType(Finger.FingerType.TYPE_INDEX)[0];
			
			this.pre_state = this.cur_state;
		
		Vector fingerTipPos = fingerRight.StabilizedTipPosition;
			
			Vector3 fingerTipInBox = new Vector3(iBox.NormalizePoint(fingerTipPos).x, iBox.NormalizePoint(fingerTipPos).y, iBox.NormalizePoint(fingerTipPos).z);
				
				
				// The band is normalized depth below 0.1.
				this.cur_state = fingerTipInBox.z < 0.1f;
				
				Leap.Screen screen = cntrlr.LocatedScreens.ClosestScreenHit(fingerRight);
				
				int screenWidth = screen.WidthPixels;
				int screenHeight = screen.HeightPixels;
				
				// Subtracting from the height flips the vertical axis: normalized y 0.25 on a
				// 1080-pixel screen gives 810.
				MouseCursorX.MoveCursor((int)(screenWidth*fingerTipInBox.x), (int)(screenHeight - (screenHeight*fingerTipInBox.y)));
				
				// Clicks only on the frame the tip enters the band, not on every frame it stays
				// there.
				if(this.cur_state && !this.pre_state){
					
					
					MouseCursorX.Click((int)(screenWidth*fingerTipInBox.x), (int)(screenHeight - (screenHeight*fingerTipInBox.y)));
					
				
					
				}	
		
	}
	
}
