/*
 * Marks this object's position with a yellow radius-4 editor sphere.
 */
using UnityEngine;

public class DrawGizmozz : MonoBehaviour
{
	void OnDrawGizmos( ){
	Gizmos.color = Color.yellow;
	Gizmos.DrawSphere (transform.position, 4);			 
	}
}
