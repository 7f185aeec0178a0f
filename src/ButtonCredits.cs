/*
 * Swaps the sprite on mouse hover, and on click moves the object named Main_Camera to (-20, 0,
 * -10) and enables the CreditText component on the object named GUI Text.
 */
using UnityEngine;

public class ButtonCredits : MonoBehaviour {

	public Sprite textureOrg;
	public Sprite textureHov;

	void Start () {
	
	}
	
	void FixedUpdate () {
	
	}
	
	void OnMouseEnter(){
		
		GetComponent<SpriteRenderer>().sprite = textureHov;
	}
	
	void OnMouseExit(){
		
		GetComponent<SpriteRenderer>().sprite = textureOrg;
	}
	
	void OnMouseDown()
	{
		GameObject.Find("Main_Camera").transform.position = new Vector3(-20,0,-10);
		GameObject.Find("GUI Text").GetComponent<CreditText>().enabled = true;
	}
}
