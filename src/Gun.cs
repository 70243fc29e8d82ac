using UnityEngine;

/// <summary>
/// The M24 gun: a left click shoots along the gun's forward, and a bird hit starts to fall.
/// </summary>
public class Gun : MonoBehaviour 
{
	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			if(Physics.Raycast(transform.position, transform.forward, out hit))
			{
				BirdScript bird = hit.collider.gameObject.GetComponent<BirdScript>();
				if(bird)
				{
					bird.isCollidedWithBody = true;
				}
			}
		}
	}
}
