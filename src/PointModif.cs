/*
 * Changes the score on the assigned damageTake when something collides with this object: Astronot
 * costs 50, Meteor adds 25 and Sboule adds 100.
 */
using UnityEngine;

public class PointModif : MonoBehaviour
{
    public damageTake scriptDT;

    void Start()
    {
        
    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag == "Astronot"){
            
            // TakePoint clamps the result at zero.
            scriptDT.TakePoint(-50);
        }
        if (coll.gameObject.tag == "Meteor")
        {
            
            scriptDT.TakePoint(25);
        }
        if(coll.gameObject.tag == "Sboule")
        {
            
            scriptDT.TakePoint(100);
        }
    }
}
