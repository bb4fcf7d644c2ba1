/*
 * Flattens a ball's motion after it touches this object. For 5 seconds after contact by a Ball,
 * each frame clears the ball's vertical velocity unless it is kinematic. Any collision exit ends
 * this early.
 */
using UnityEngine;

public class holeColider : MonoBehaviour {
    GameObject colider;
    public BallGroundColider ball;
    bool coliderStart;
    Vector3 vel;
    float startTime;
	// Use this for initialization
	void Start () {
        coliderStart = false;
        startTime = 0;
	}
	
	// Update is called once per frame
	void Update () {
        if (coliderStart && Time.time - startTime < 5f && !colider.gameObject.rigidbody.isKinematic) {
            colider.gameObject.rigidbody.velocity = new Vector3(colider.gameObject.rigidbody.velocity.x, 0, colider.gameObject.rigidbody.velocity.z);
        } 
	}

    void FixedUpdate() {
        if (coliderStart && Time.time - startTime < 5f) {
        }
    }

    private void OnCollisionEnter(Collision collision) {
        if (collision.gameObject.GetComponent<Ball>() != null) {
            colider = collision.gameObject;
            coliderStart = true;
            startTime = Time.time;
            // Reads the ball field, which must be assigned; only the direction of its oldVel is
            // kept.
            vel = ball.oldVel.normalized;
        }
    }

    private void OnCollisionStay(Collision collision) {
    }
    private void OnCollisionExit(Collision collision) {
        coliderStart = false;

    }
}
