/*
 * Wanders by picking random points within ±200 on x and z, turning smoothly toward each and moving
 * at Speed units per second while playing Run.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
	 
	
	public Transform Myself;
	public float Speed = 3.0f;
	public AudioClip[] footstepSound;
	public Vector3 targetPosition;
	public int timethink;
	
	void  Start (){
		Myself.GetComponent<Animation>().CrossFade("Run", 0.3f);

	}
	void  Update (){
		Myself.GetComponent<Animation>().CrossFade("Run", 0.3f);

		// timethink counts frames, so a new target comes every 100 to 499 frames.
		if(timethink <= 0 )
		{
		targetPosition = new Vector3(Random.Range(-200,200),0,Random.Range(-200,200));
		timethink = Random.Range(100,500);

		}
		else
		{
		timethink --;
		}



		// Matching y keeps the rotation level and movement horizontal.
		targetPosition.y = transform.position.y;
    	Quaternion targetRotation = Quaternion.LookRotation((targetPosition - transform.position).normalized);
    	transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, Time.deltaTime * 5.0f);

    	// Walk towards the destination
    	transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime*Speed);
		
	}
}
