/*
 * Ends the game at once on touching any object tagged mort: it shows a red Game Over image,
 * disables movement and reloads scene 0 after two seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class collisionmort : MonoBehaviour
{
    public Image imageDeFin;
    bool estMort = false;

    float chrono = 2f;

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "mort")
        {
            imageDeFin.gameObject.SetActive(true);
            imageDeFin.color = Color.red;
            imageDeFin.gameObject.GetComponentInChildren<Text>().text = "Game Over!";
            estMort = true;
            // Disabling Deplacement stops arrow-key movement while the banner shows.
            GetComponent<Deplacement>().enabled = false;
        }
    }

    private void Update()
    {
        if (estMort)
        {
            chrono -= Time.deltaTime;
        }

        if (chrono <= 0)
        {
            SceneManager.LoadScene(0);
        }

    }
}
