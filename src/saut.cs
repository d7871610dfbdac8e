/*
 * Applies an upward force of Saut when Space is pressed and plays the jump sound, then blocks
 * further jumps until the object collides with something tagged Sol.
 */
using UnityEngine;

public class saut : MonoBehaviour
{
    public float Saut;
    public AudioClip sonSaut;
    bool peutSauter = true;

    void Update()
    {
        if (Input.GetKey(KeyCode.Space) && peutSauter == true)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector3.up * Saut);
            // Clearing peutSauter stops a held Space key from adding force every frame.
            peutSauter = false;
            GetComponent<AudioSource>().PlayOneShot(sonSaut);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Sol")
        {
            peutSauter = true;
        }
    }
}
