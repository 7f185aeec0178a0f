/*
 * Picks one of the fixed advisor messages at random on start and scrolls it leftward along the
 * bottom of the screen by lowering off in each OnGUI call.
 */
using UnityEngine;

public class Advisor : MonoBehaviour {

	private string advisorCurrent;	// the advisor string that currently is used
	public float off;				// offset (displace) showing up of the information panel
	public Font font;
	
	private string[] advisor = { 	// advisor string's array
		"2x4x4x4 =128 that's how many cats you could end up getting in one year if the first 2 cats are not altered",
		"Among all those 128 cats, only the luckiest 8 would be able to live long enough to reach age of two",
		"If you send a cat to a shelter, 70% of chance it will be euthanized, since most shelter are already overflowed with homeless cats.",
		"If you ever pay a visit to shelter, check all the innocent eyes of those homeless cats. They could be the next to be put to sleep if nobody comes to adopt them",
		"If you drop an un-altered cat to a place where you already know somebody is feeding homeless cats, you are increasing the risk of making it easier for them to find a mate thus reproduce more poor homeless kittens.",
		"Please be a responsible pet owner, spay and neuter your cats to help stop cat overpopulation."
		};
	public float speed = 10f;

		void Start () {
		// The int overload of Random.Range excludes the maximum, so every index from 0 to Length-1
		// can be chosen.
		advisorCurrent = advisor[Random.Range(0,advisor.Length)];
	}

	void OnGUI(){ // scrolls the current advisor text across the bottom of the screen
	
		GUIStyle style = new GUIStyle();
		style.font = font;
		style.normal.textColor = new Color32(0x47,0x67,0x24,0xE1);
		style.fontSize = Screen.width/42;
		
		// Each call subtracts deltaTime times width/42; at 840 pixels wide and 0.05 seconds that
		// is 1 pixel.
		off -= Time.deltaTime * Screen.width / 42f;

		// The x start is width*4/24 in integer math, 160 for 960 pixels, plus the accumulated
		// negative offset.
		GUI.Label (new Rect (Screen.width*4/24 + off, Screen.height*17/18, Screen.width, 1000), advisorCurrent, style);

		}

}
