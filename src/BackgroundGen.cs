/*
 * Fills a NumX by NumY grid with copies of the first Bushs prefab at 2.32-unit spacing from (-9.4,
 * -4), parenting each copy to this object.
 */
using UnityEngine;

public class BackgroundGen : MonoBehaviour {

	public int NumX ;
	public int NumY ;
	
	public GameObject[] Bushs ;
	
	void Start () {
	
		for(int i =0; i < NumX; i++)
		{
			
			for(int j =0; j < NumY; j++)
			{
				
				Vector3 p = new Vector3(i*2.32f  -9.4f,j*2.32f -4,0);
				Transform t = ((GameObject)Instantiate(Bushs[0], p, Quaternion.identity)).transform;

					
				t.parent = transform;
			}
			
		}
	}
}
