/*
 * Patrols a rigidbody through objPositions in a loop from index 1, stepping in FixedUpdate;
 * PickUpPieces disables it when the piece is picked.
 */
using UnityEngine;

public class PruebaDeGolpe : MonoBehaviour
{
    public Rigidbody rbEnemy;
    public int nextPos = 1;
    public float velocity;
    public Transform[] objPositions;
    Vector3 initialPos;
    public bool isMoving = false;

    void Start()
    {
        this.initialPos = this.rbEnemy.position;
        isMoving = true;   
    }
    void FixedUpdate()
    {
        if (isMoving)
            Move();

    }
    public void Move()
    {
        if (isMoving)
        {
            rbEnemy.MovePosition(Vector3.MoveTowards(rbEnemy.position, objPositions[nextPos].position, velocity * Time.deltaTime));
        }

        // Distance reaches exactly 0 because MoveTowards stops on the target; the index then wraps
        // from the last point to 0.
        if (Vector3.Distance(rbEnemy.position, objPositions[nextPos].position) <= 0)
        {
            nextPos++;
            if (nextPos > objPositions.Length - 1)
            {
                nextPos = 0;
               
            }
        }
    }
}
