using UnityEngine;

public class CreditText : MonoBehaviour {

	public string text;
	public Font font;

	void OnGUI(){ // draws the credits while enabled; the credits button enables it

		GUIStyle style = new GUIStyle();
		style.font = font;
		style.fontSize = Screen.width/42;

		GUI.Label (new Rect (Screen.width/4, Screen.height/3, Screen.width/2, Screen.height/2), text, style);
	}
}
