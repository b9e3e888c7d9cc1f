/*
 * A platform that may slide sideways, lets the player through while rising, and removes itself
 * once far below the camera. RoadManager sets isMove after instantiating but before Start runs,
 * and Start then keeps it only sometimes.
 */
using UnityEngine;

public class RoadItem : MonoBehaviour {

    public bool isMove;
    public int dir;
    public float moveSpeed;
	// Use this for initialization
	void Start () 
    {
        moveSpeed = 1f;
        // Integer Range excludes the maximum, so this is 0 or 1 and dir is +1 or -1 evenly.
        if (Random.Range(0, 2) > 0)
        {
            dir = 1;
        }
        else
        { 
            dir = -1;
        }
        if (isMove)
        {
            // Only 8 and 9 of 0..9 pass, so a requested mover moves about 20% of the time.
            if (Random.Range(0, 10) > 7)
            {
                isMove = true;
            }
            else
            { 
                isMove = false;
            }
        }
	}

    void Update()
    {
        if (isMove)
        {
            // Reverses at local x beyond 240 or below -240, then heads for world x = dir*240 at
            // moveSpeed units per second.
            if (transform.localPosition.x > 240)
            {
                dir = -1;
            }
            else if (transform.localPosition.x < -240)
            {
                dir = 1;
            }
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(dir * 240, transform.position.y, transform.position.z), Time.deltaTime * moveSpeed);
        }
        // Trigger while rising means no collision, so the bird jumps through and lands when
        // falling.
        if (PlayerBird.isUp)
        {
            collider.isTrigger = true;
        }
        else
        { 
            collider.isTrigger = false;
        }
        // Destroyed once more than 700 below CameraMove.cameraY.
        if (CameraMove.cameraY - transform.localPosition.y > 700)
        {
            Destroy(gameObject);
        }
    }
}
