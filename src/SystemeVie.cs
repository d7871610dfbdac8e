/*
 * Tracks health in pv, where each collision with a Monstre-tagged object removes one. At zero, it
 * shows a red Game Over image, stops Deplacement and reloads scene 0 after two seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SystemeVie : MonoBehaviour
{
    public Image imageDeFin;
    public int pv = 3;
    float chrono = 2f;
    bool estMort = false;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Monstre")
        {
            pv--;
            if (pv <= 0)
            {
                imageDeFin.gameObject.SetActive(true);
                imageDeFin.color = Color.red;
                imageDeFin.gameObject.GetComponentInChildren<Text>().text = "Game Over!";
                estMort = true;
                GetComponent<Deplacement>().enabled = false;
            }
        }
    }

    void Update()
    {
        if (estMort)
        {
            chrono -= Time.deltaTime;
        }

        // chrono starts at 2 and only decreases once estMort is set, so the reload waits about two
        // seconds after death.
        if (chrono <= 0)
        {
            SceneManager.LoadScene(0);
        }

    }
}
