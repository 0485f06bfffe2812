/*
 * Draws a centred about panel with a credits text area and link buttons, choosing one of two skins
 * and layout scales from the screen width on each GUI pass. The buttons open external pages, and
 * Escape returns to scene 1.
 */
using UnityEngine;

public class AboutScreen : MonoBehaviour {
	
	public GUISkin smallMobileSkin;
	public GUISkin largeMobileSkin;
	
	float uiSF;
	int groupWidth;
	int groupHeight;
	
	void OnGUI(){
		
		// The width is checked again on every OnGUI call, so the skin, uiSF and group size follow
		// the current screen. For example, a screen 480 wide gets the small layout, and the
		// 350-wide group starts at x = 240 - 175 = 65.
		if(Screen.width <= 575){
			GUI.skin = smallMobileSkin;
			uiSF = 0.89f;
			groupWidth = 350;
			groupHeight = 500;
		}else{
			GUI.skin = largeMobileSkin;
			uiSF = 1.8f;
			groupWidth = 580;
			groupHeight = 900;
		}
		
		GUI.BeginGroup(new Rect (Screen.width/2 - groupWidth/2, Screen.height/2 - groupHeight/2, groupWidth, groupHeight));
		
		// Offsets scale by uiSF but the group size does not: the small layout puts the box at 8.9
		// with width 350 - 17.8 = 332.2.
		GUI.Box(new Rect ( 10*uiSF, 10*uiSF, groupWidth - 20*uiSF, groupHeight - 20*uiSF), "About Breakspace");
		GUI.TextArea(new Rect ( 20*uiSF, 40*uiSF, groupWidth - 40*uiSF, groupHeight - 160*uiSF), "Thank you for downloading Breakspace! This was my first complete game, originally completed in November 2012 and released to the Android app store. I updated and cleaned it up in April 2016. If you've found a bug, feel free to send an email to support@calrazo.example. \n\nCredits:\n\nProgramming and Art: Christian Syvinia\n\nMenu Music: Sam Weller\n\nLevel Music: Affordable Audio 4 Everyone\n\n");
		
		if (GUI.Button(new Rect (20*uiSF, groupHeight - 60*uiSF, groupWidth - 40*uiSF, 40*uiSF), "Visit Calrazo.example")){
			Application.OpenURL("http://calrazo.example");
		}
		
		// The two link buttons share one row, and the widths that split it differ per layout.
		if(Screen.width <= 575){
		
			if (GUI.Button(new Rect (200*uiSF, groupHeight - 110*uiSF, groupWidth - 220*uiSF, 40*uiSF), "Listen to Sam's Music")){
				Application.OpenURL("https://soundcloud.com/example-artist/");
			}
			
			if (GUI.Button(new Rect (20*uiSF, groupHeight - 110*uiSF, groupWidth - 220*uiSF, 40*uiSF), "Visit Audio 4 Everyone")){
				Application.OpenURL("http://u3d.as/publisher/affordable-audio-4-everyone/2BB");
			}
		}else{
			
			if (GUI.Button(new Rect (165*uiSF, groupHeight - 110*uiSF, groupWidth - 185*uiSF, 40*uiSF), "Listen to Sam's Music")){
				Application.OpenURL("https://soundcloud.com/example-artist/");
			}
			
			if (GUI.Button(new Rect (20*uiSF, groupHeight - 110*uiSF, groupWidth - 185*uiSF, 40*uiSF), "Visit Audio 4 Everyone")){
				Application.OpenURL("http://u3d.as/publisher/affordable-audio-4-everyone/2BB");
			}
		}
		if (Input.GetKey(KeyCode.Escape)){
			Application.LoadLevel(1);
		}
		
		GUI.EndGroup();
		
	}
}
