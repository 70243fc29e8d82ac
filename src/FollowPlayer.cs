/*
 * Copies the yaw of the object named FPSmain each frame, keeping own pitch and roll.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
	
	
	public GameObject target;
	
	void  Update (){
	 target = GameObject.Find ("FPSmain");		

		transform.eulerAngles = new Vector3 (transform.eulerAngles.x,target.transform.eulerAngles.y , transform.eulerAngles.z);
		
	}
}
