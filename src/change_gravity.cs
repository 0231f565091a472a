using UnityEngine;

public class change_gravity : MonoBehaviour
{
    public float reducedGravity = -5f;
    private Rigidbody rb;
    private bool isInContactWithBox;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // Gravity is applied only by FixedUpdate, so built-in gravity must stay off or it would
        // add to it.
        rb.useGravity = false; // Disable built-in gravity
    }

    void FixedUpdate()
    {
        if (isInContactWithBox)
        {
            // Apply reduced gravity when in contact with the box
            rb.AddForce(new Vector3(0f, reducedGravity, 0f), ForceMode.Acceleration);
        }
        else
        {
            // Apply default gravity when not in contact with the box
            rb.AddForce(Physics.gravity, ForceMode.Acceleration);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("waterbox"))
        {
            isInContactWithBox = true;
        }
    }

    void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.CompareTag("waterbox"))
        {
            isInContactWithBox = false;
        }
    }

}
