/*
 * On hitting an object tagged "PoliceCar", this character switches from its run animation to
 * death, and two seconds later a coroutine freezes the rotation of RB.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharAnimation : MonoBehaviour
{
    public float MaleHealth;
    public Rigidbody RB; 

    private string male;
    private string MyName;
    private bool CarInAir;
    public bool IsFight = true; 

    void Start()
    {
    }

    void Update()
    {
    }

    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == ("PoliceCar")) // This just checks to see if the player is actually colliding with the right object
        {
                GetComponent<Animation>().Play("death");
                GetComponent<Animation>().Stop("run");
            // Started by name, so renaming CharacterFreeze breaks this without a compile error;
            // each further PoliceCar hit replays death and starts another coroutine.
            StartCoroutine("CharacterFreeze");
        }
    }

    IEnumerator CharacterFreeze()
    {
        yield return new WaitForSeconds(2);
        // Assigning replaces any earlier constraints, leaving position free.
        RB.constraints = RigidbodyConstraints.FreezeRotation; 

    }
}
