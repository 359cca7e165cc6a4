/*
 * Bobs and spins this object. Each frame yPos steps by 0.01 until it passes ±0.1, then resets to 0
 * and reverses, and a quarter of yPos is added to the local height.
 */
using UnityEngine;

public class SpawnWeaponBasics : MonoBehaviour 
{
    float yPos = 0;
    float limit = 0.1f;
    float increment = 0.01f;
    bool isMoveUp = true;

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (isMoveUp)
        {
            yPos += increment;

            if (yPos > limit)
            {
                isMoveUp = false;
                yPos = 0;
            }
        }
        else
        {
            yPos -= increment;

            if (yPos < -limit)
            {
                isMoveUp = true;
                yPos = 0;
            }
        }
        transform.Translate(0, yPos * 0.25f, 0);
        // Spins 80 degrees per second about world up, in place.
        transform.RotateAround(transform.position, Vector3.up , 80 * Time.deltaTime);

    }
}
