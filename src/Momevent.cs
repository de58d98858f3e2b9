/*
 * Pushes a rigidbody using the horizontal and vertical axes along the reference object's right and
 * forward, at most speedMax.
 */
using UnityEngine;

public class Momevent : MonoBehaviour
{
    Rigidbody rb;
    public float speed;
    public float speedMax;
    public GameObject referencia;
    void Start()
    {
        rb = GetComponent<Rigidbody>();    
    }
    void FixedUpdate()
    {
        var ejeX = Input.GetAxis("Horizontal");
        var ejeZ = Input.GetAxis("Vertical");
        // The cap runs before this step's forces, so speed can briefly exceed speedMax by one
        // step's force.
        if(rb.velocity.magnitude > speedMax)
        {
            rb.velocity = rb.velocity.normalized * speedMax;
        }
        rb.AddForce(ejeZ * referencia.transform.forward * speed);
        rb.AddForce(ejeX * referencia.transform.right * speed);
    }
}
