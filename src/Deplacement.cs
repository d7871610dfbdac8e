/*
 * Moves the object sideways at vitesse units per second while an arrow key is held, and flips the
 * sprite to face the direction of travel.
 */
using UnityEngine;

public class Deplacement : MonoBehaviour
{
    public float vitesse;

    void FixedUpdate()
    {
        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.position = new Vector3(transform.position.x + vitesse * Time.deltaTime, transform.position.y, 0);
            GetComponent<SpriteRenderer>().flipX = false;
        }
        // With both arrows held, the two moves cancel out and the sprite ends up facing left.
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.position = new Vector3(transform.position.x - vitesse * Time.deltaTime, transform.position.y, 0);
            GetComponent<SpriteRenderer>().flipX = true;
        }
    }
}
