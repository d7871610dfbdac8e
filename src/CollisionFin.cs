/*
 * Touching an object tagged Fin shows the end image as a green Win banner and disables
 * Deplacement, then reloads scene 0 after a two-second countdown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class CollisionFin : MonoBehaviour
{
    public Image imageDeFin;
    bool aGagne = false;

    float chrono = 2f;

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Fin")
        {
            imageDeFin.gameObject.SetActive(true) ;
            imageDeFin.color = Color.green ;
            imageDeFin.gameObject.GetComponentInChildren<Text>().text = "Win !";
            aGagne = true;
            GetComponent<Deplacement>().enabled = false;
        }
    }

    private void Update()
    {
        if (aGagne)
        {
            chrono -= Time.deltaTime;
        }

        // chrono only falls once aGagne is set, so this reload fires about 2 seconds after the
        // win.
        if(chrono <= 0)
        {
            SceneManager.LoadScene(0);
        }
        
    }
}
