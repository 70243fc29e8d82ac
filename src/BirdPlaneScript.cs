/*
 * Holds a public destroyBird integer; Start and Update are empty.
 */
using UnityEngine;

public class BirdPlaneScript : MonoBehaviour
{

 public int destroyBird;   


 
      
	void Start()
	{

	}



	void Update()
	{
		
	}
}
