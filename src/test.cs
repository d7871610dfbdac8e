/*
 * Logs a greeting once at start, then logs message every frame.
 */
using UnityEngine;

public class test : MonoBehaviour
{
    string message = "Spaghetti";

    void Start()
    {
        Debug.Log("Coucou tout le monde");
    }
    void Update()
    {
        Debug.Log(message);
    }
}
