using UnityEngine;

public class SimBallGroundColider : MonoBehaviour {
    private Vector3 acc;
    private float accData;

    public Transform goal;
    public bool trigger = true;

    /// <summary>
    /// 3 units/s² of deceleration against the horizontal velocity while in contact, or less when
    /// one physics step of it would turn the ball back. At zero velocity the normalized vector is
    /// zero, so no force is added.
    /// </summary>
    private void OnCollisionStay(Collision collision) {
        accData = 3;
        acc = -rigidbody.velocity;
        acc.y = 0;
        if (acc.magnitude < accData * Time.fixedDeltaTime) {
            accData = acc.magnitude / Time.fixedDeltaTime;
        }
        acc = acc.normalized * accData;
        rigidbody.AddForce(acc, ForceMode.Acceleration);
    }

    private void OnTriggerEnter(Collider other) {
        if (other.collider.sharedMaterial != null && other.collider.sharedMaterial.name.Equals("goal") && !rigidbody.isKinematic && trigger) {
            // The trigger flag makes capture happen only once. The ball is made kinematic, then
            // deactivated.
            trigger = false;
            rigidbody.isKinematic = true;
            gameObject.active = false;
        }
    }

    private void OnTriggerStay(Collider other) {
        // Catches a ball that is already inside the goal trigger when its entry was missed.
        if (other.sharedMaterial != null && other.collider.sharedMaterial.name.Equals("goal") && !rigidbody.isKinematic && trigger) {
            trigger = false;
            rigidbody.isKinematic = true;
            gameObject.active = false;
        }
    }
}
