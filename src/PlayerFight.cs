/*
 * Player side of the fight: entering an EnemyInteractionZone damages its EnemyFight, and losing
 * all life freezes time.
 */
using UnityEngine;

public class PlayerFight : MonoBehaviour
{
    public int life;
    public int damage;
    public void OnTriggerEnter(Collider other)
    {
        if(other.tag == "EnemyInteractionZone")
        {
            other.GetComponent<EnemyFight>().RestarLife(damage);
        }
    }
    public void RestarLife(int cantidad)
    {
        life -= cantidad;
        if (life <= 0)
        {
            Time.timeScale = 0;
        }
    }

}
