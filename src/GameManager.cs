using UnityEngine;

public class GameManager : MonoBehaviour {

	public bool UPbutton1;	// speed-up power-up owned
	public bool UPbutton2;	// fishing power-up owned
	public bool UPbutton3;	// N-power power-up owned
}
