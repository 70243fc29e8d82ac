using UnityEngine;

/// <summary>
/// Flies one bird toward the object tagged "Pos"; once hit, it tumbles under gravity until it hits
/// "Desert" and is removed.
/// </summary>
public class BirdScript : MonoBehaviour {
	public int animationOnlyOnce;
	public Vector3 targetPosition;
	public bool isCollidedWithBody;
	public bool isDead;
	public int randSpeed;
	public int deadInt;
	public float rotationAfterDeath;
	public bool isCollidedWithDesert;
	public int onceSound;

	// Use this for initialization
	void Start () {
		isCollidedWithDesert = false;
		rotationAfterDeath = 0;
		isCollidedWithBody = false;
		isDead = false;
		animationOnlyOnce = 1;
		deadInt = 1;
		onceSound = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if (isDead == false) {

			// The target is looked up every frame, so it may move; an object tagged "Pos" must
			// exist or this throws.
			GameObject target = GameObject.FindGameObjectWithTag ("Pos");
			targetPosition = target.transform.position;
			transform.LookAt (targetPosition);
			
			randSpeed = Random.Range (15, 20);
			
			// Moves at a fixed 30 units per second.
			transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * 30);
			if (Time.time < 0) {
				animation.CrossFade ("idle3");
			} else {
				if (animationOnlyOnce == 1) {
					animationOnlyOnce = 2;
					animation.CrossFade ("goToFly");
				}
				if (animation.IsPlaying ("idle3") == false && animation.IsPlaying ("goToFly") == false && animation.IsPlaying ("deathGoToFall") == false) {
					animation.CrossFade ("fly");
				}
			}

			//Pushing birds up while taking off below flight height
			if (transform.position.y < 1300) {
				if (animation.IsPlaying ("goToFly")) {
					rigidbody.AddForce (0, 1, 2);
				}
			}
		}

		//After Death - Bird Falls Down
		if (isCollidedWithBody == true) {
			isCollidedWithBody = false;
			isDead = true;
		}
		if (isDead == true && deadInt == 1) {
			rigidbody.useGravity = true;
			rigidbody.isKinematic = false;
			animation.CrossFade ("deathGoToFall", 1);
			// The tumble turns the bird one degree per frame about its own pitch axis, keeping its
			// heading, until ground contact, so spin speed follows frame rate.
			if(isCollidedWithDesert == false){
			rotationAfterDeath = rotationAfterDeath + 1;
			transform.rotation = transform.rotation * Quaternion.Euler (1, 0, 0);
			}
		}
	}

	void OnCollisionEnter(Collision col) {
		if (col.gameObject.tag == "Desert") {
			print ("hhsshhhhhhh");
			isCollidedWithDesert = true;
			// Removed one second after ground contact so the landing stays visible briefly.
			Destroy(gameObject, 1);
		}
	}

	void LateUpdate(){
		// Gravity on and kinematic off means the bird is dead; the child "Plane" is then shrunk to
		// zero to hide it.
		if (gameObject.rigidbody.isKinematic == false && gameObject.rigidbody.useGravity == true) {
			gameObject.transform.FindChild("Plane").localScale = new Vector3 (0,0,0);
		}
	}

	void Fly(){
	}
}
