/*
 * Eases each late update toward the object named Player plus an offset, turns that offset about
 * the world up axis by horizontal mouse motion, then faces the target.
 */
using UnityEngine;

public class Camara : MonoBehaviour
{
    public Vector3 offset;
    public Transform target;
    [Range(0, 1)] public float lerpValue;
    public float sensibilidad;

    void Start()
    {
        target = GameObject.Find("Player").transform;
    }

    void LateUpdate()
    {
        transform.position = Vector3.Lerp(transform.position, target.position + offset, lerpValue);
        offset = Quaternion.AngleAxis(Input.GetAxis("Mouse X") * sensibilidad, Vector3.up) * offset;
        transform.LookAt(target);
    }
}
