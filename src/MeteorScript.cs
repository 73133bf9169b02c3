/*
 * Pushes this body toward the first object tagged TargetEnnemy every frame, and reverses the push
 * after it hits the Player. On contact it also destroys any Astronot or Meteor object it touches.
 */
using UnityEngine;

public class MeteorScript : MonoBehaviour
{
    public Transform target;
    public float speed;
    bool retour;
    public Animator anim;
    public damageTake rmpoint;

    // Use this for initialization
    void Start()
    {
        
        retour = false;
        // Takes element zero of the tagged array, so at least one such object must exist when
        // Start runs.
        target = GameObject.FindGameObjectsWithTag("TargetEnnemy")[0].transform;
        anim = GetComponent<Animator>();
        rmpoint = target.GetComponent<damageTake>();
    }

    // Update is called once per frame
    void Update()
    {
        // Not normalized, so the force grows with distance to the target.
        Vector3 direction = target.transform.position - transform.position;
        if (!retour)
        {
            GetComponent<Rigidbody2D>().AddForceAtPosition(direction * speed, transform.position);
        }
        
        else if(retour)
        {
            GetComponent<Rigidbody2D>().AddForce(-direction * speed);
        }
    }
    void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag == "Astronot")
        {
            Destroy(other.gameObject);
        }
        if(other.gameObject.tag == "Meteor")
        {
            Destroy(other.gameObject);
        }
        if (other.gameObject.tag == "Player")
        {
            // Never cleared, so from here on the body keeps being pushed away from the target.
            retour = true;
            if(gameObject.tag == "Astronot")
            {
                anim.SetBool("Destroy", true);
            }
        }
    }
}
