/*
 * Destroys each Recoltable-tagged object it collides with, adding 100 to point, and rewrites the
 * score label from point every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollisionCollectable : MonoBehaviour {

    public Text score;
    public int point;

    // Use this for initialization
    void Start () {

    }

    void Update()
    { 
        score.text = "Score : " + point;
    }

    void OnCollisionEnter2D(Collision2D collision) {
        if (collision.gameObject.tag == "Recoltable") {
            Destroy(collision.gameObject);
            point+=100;
       }
    }
}
