/*
 * Moves a rigidbody through the objPositions waypoints in a loop, starting at index 1, at velocity
 * units per second.
 */
using UnityEngine;

public class MovePiece : MonoBehaviour
{
    bool isMoving = true;
    public Rigidbody rbEnemy;
    int nextPos = 1;
    public float velocity;
    public Transform[] objPositions;
    Vector3 initialPos;

    void Start()
    {
        this.initialPos=this.rbEnemy.position;
        
    }
    void Update()
    {
        
        if(isMoving)
         Move();
       
    }
    public void Move()
    {
        if(isMoving)
        {
            rbEnemy.MovePosition(Vector3.MoveTowards(rbEnemy.position, objPositions[nextPos].position, velocity * Time.deltaTime));
        }

        // On reaching a waypoint the index advances and wraps; with three points it goes 1, 2, 0,
        // 1 and so on.
        if(Vector3.Distance(rbEnemy.position, objPositions[nextPos].position) <= 0)
        {
            nextPos++;
                if(nextPos > objPositions.Length - 1)
                {
                    nextPos = 0;
                    
                }
        }
    }

}
