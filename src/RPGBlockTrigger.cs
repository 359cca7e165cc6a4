/*
 * Sets isInFront on the shooting component when any collider enters and clears it on any exit.
 */
using UnityEngine;

public class RPGBlockTrigger : MonoBehaviour
{

    public  ThugCar_Shooting shooting;

    void OnTriggerEnter(Collider collision)
    {
        shooting.isInFront = true;
    }

    void OnTriggerExit(Collider collision)
    {
        shooting.isInFront = false;
    }
}
