/*
 * Pulls physics objects inside its trigger toward its own vertical axis. On entry it frees their
 * Rigidbody. While they stay, it overwrites their velocity on every physics step, with a strength
 * chosen by layer and game mode.
 */
using UnityEngine;

public class GravityField : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (GameConfig.Mode == GameMode.Bonus)
        {
            // In Bonus mode all four layers are freed and also lose any Rotate and ConstantForce
            // components, so they stop spinning or being pushed; otherwise only layers 9 and 12
            // are freed.
            if (other.gameObject.layer == 10 || other.gameObject.layer == 13 || other.gameObject.layer == 9 || other.gameObject.layer == 12)
            {
                Rigidbody r = other.GetComponent<Rigidbody>();
                r.isKinematic = false;
                r.constraints = RigidbodyConstraints.None;
                Destroy(other.transform.GetComponent<Rotate>());
                Destroy(other.transform.GetComponent<ConstantForce>());
            }
        }
        else
        {
            if (other.gameObject.layer == 9 || other.gameObject.layer == 12)
            {
                Rigidbody r = other.GetComponent<Rigidbody>();
                r.isKinematic = false;
                r.constraints = RigidbodyConstraints.None;
            }
        }
    }

    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.layer == 9 || other.gameObject.layer == 12)
        {
            Rigidbody r = other.GetComponent<Rigidbody>();
            calculateVelocity(r, 1);
        }
        else if (other.gameObject.layer == 10 || other.gameObject.layer == 13)
        {
            Rigidbody r = other.GetComponent<Rigidbody>();
            if (GameConfig.Mode == GameMode.Bonus)
                calculateVelocity(r, 3.4f);
            else
                calculateVelocity(r, 0.4f);
        }
    }

    private void calculateVelocity(Rigidbody rigidbody, float multiplier)
    {
        var force = rigidbody.position - transform.position;
        force.y = 0;

        var height = rigidbody.transform.position.y / (0.3f);
        var distSqr = force.sqrMagnitude / (0.03f);

        // Lerp clamps its factor to 0..1, so an object near the axis mostly drops straight down,
        // and one beyond a squared distance of 0.03 gets only the inward pull, which grows with
        // height. Example: a horizontal offset of 0.1 gives a factor of 0.01/0.03 ≈ 0.33, a third
        // of the way from (0,-5,0) toward the pull.
        force = Vector3.Lerp(Vector3.down * 5f, -1f * force *  (1 + height) * multiplier, distSqr);

        var velocity = force * 0.4f;
        rigidbody.velocity = velocity;
    }
}
