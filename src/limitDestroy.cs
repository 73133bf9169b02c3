/*
 * Destroys any PointBoost, LifeBoost, Sboule, Meteor or Astronot object that enters this trigger.
 * Only Astronot also costs 50 points, through the assigned damageTake.
 */
using UnityEngine;

public class limitDestroy : MonoBehaviour
{
    public damageTake scriptDT;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "PointBoost")
        {
            
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "LifeBoost")
        {
            
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "Sboule")
        {
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "Meteor")
        {
            
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "Astronot")
        {
            // The points are taken before the object is destroyed, and TakePoint keeps the score
            // from going below zero.
            scriptDT.TakePoint(-50);
            Destroy(other.gameObject);
        }
    }
}
