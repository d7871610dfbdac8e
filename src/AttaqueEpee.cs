/*
 * Keeps the sword one unit beside the Player on the side it faces. The sword tilts while A is held
 * and resets on release, playing the sword sound, and it destroys monsters only during the tilt.
 */
using UnityEngine;

public class AttaqueEpee : MonoBehaviour
{
    int orientation = 1;
    bool peutAttaquer = false;
    public AudioClip sonEpee;

    void Update()
    {
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<SpriteRenderer>().flipX == true)
        {
            orientation = -1;
        }
        else
        {
            orientation = 1;

        }
        // orientation follows the player's flipX, so when facing left the sword sits at player x
        // minus 1; its own y is kept.
        transform.position = new Vector3(GameObject.FindGameObjectWithTag("Player").transform.position.x + orientation, transform.position.y, 0);

        if (Input.GetKeyDown(KeyCode.A))
        {
            transform.eulerAngles = new Vector3(0, 0, -90 * orientation);
            peutAttaquer = true;
        }

        if (Input.GetKeyUp(KeyCode.A))
        {
            transform.eulerAngles = new Vector3(0, 0, 0);
            GetComponent<AudioSource>().PlayOneShot(sonEpee);
            peutAttaquer = false;
        }
    }


    void OnTriggerEnter2D(Collider2D collision)
    {
        // Contact only kills between A key down and key up, while peutAttaquer is set.
        if (collision.gameObject.tag == "Monstre" && peutAttaquer == true)
        {
            Destroy(collision.gameObject);
        }
    }
}
