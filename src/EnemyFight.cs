/*
 * Enemy life and damage: touching a Player-tagged collider damages its PlayerFight, and taking
 * damage down to zero or below freezes time.
 */
using UnityEngine;

public class EnemyFight : MonoBehaviour
{
    public int life;
    public int damage;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("impacto");
            other.GetComponent<PlayerFight>().RestarLife(damage);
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
