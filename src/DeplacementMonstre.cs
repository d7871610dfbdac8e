/*
 * Patrols between depart.x plus and minus distanceDeplacement at vitesse, reversing direction once
 * within 0.2 units of the current target.
 */
using UnityEngine;

public class DeplacementMonstre : MonoBehaviour
{
    public float vitesse;
    public float distanceDeplacement;

    int orientation = 1;
    Vector3 depart;

    void Start()
    {
        // depart is captured once, so the patrol stays centred on the spawn point.
        depart = transform.position;
    }

    void Update()
    {
        Vector3 positionCible = new Vector3(depart.x + (distanceDeplacement * orientation), transform.position.y, 0);

        transform.position = Vector3.MoveTowards(transform.position, positionCible, vitesse * Time.deltaTime);

        if (Vector3.Distance(transform.position, positionCible) <= 0.2f)
        {
            orientation = orientation * (-1);
        }
    }

}
