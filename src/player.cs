/*
 * Passes the hero's contacts to gamelogic: any collision calls Grounded, and a trigger from an
 * object in g.m kills it for 10 gold while attacking, or else calls Damage.
 */
using UnityEngine;

public class player : MonoBehaviour
{
    public gamelogic g;

    void OnCollisionEnter(Collision collision)
    {
        g.Grounded();
    }

    void OnTriggerEnter(Collider other)
    {
        if (!g.m.Contains(other.gameObject) || g.chStateDead)
        {
            return;
        }
        if (g.chStateAttacking)
        {
            g.Kill(other.gameObject);
            g.collectedGold += 10;
        }
        else
        {
            g.Damage();
        }
    }
}
