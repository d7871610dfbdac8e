/*
 * Shows this heart image while SystemeVie's pv is at least numeroCoeur; for example, heart 3 hides
 * once pv drops to 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class AfficherCoeur : MonoBehaviour
{
    public int numeroCoeur;
    public Image imageDuCoeur;

    // Update is called once per frame
    void Update()
    {
        if (FindObjectOfType<SystemeVie>().pv >= numeroCoeur)
        {
            imageDuCoeur.enabled = true;
        }
        else
        {
            imageDuCoeur.enabled = false;
        }
    }
}
