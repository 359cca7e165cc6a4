/*
 * When Fire1 is pressed, casts rays 3 units ahead of and behind the car and pushes it away from
 * whatever is hit, along its own forward axis. Rotation is frozen while the car touches a
 * ThugCar-tagged object and released when that contact ends.
 */
using UnityEngine;

public class PlayerCarBlockRotate : MonoBehaviour
{

    Vector3 toOther;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            Vector3 forwardRay = transform.TransformDirection(Vector3.forward);
            // The ray starts at the transform's pivot, so the 3.0 range is measured from there.
            if (Physics.Raycast(transform.position, forwardRay, 3.0f))
            {
                print("There is something in front of the object!");
                // AddRelativeForce takes a direction in the car's own space.
                rigidbody.AddRelativeForce(Vector3.forward * -500000);
            }

            Vector3 backRay = transform.TransformDirection(Vector3.back);
            if (Physics.Raycast(transform.position, backRay, 3.0f))
            {
                print("There is something in the back!");
                // If both rays hit, the two equal and opposite forces cancel out in the same
                // frame.
                rigidbody.AddRelativeForce(Vector3.forward * 500000);
            }
        }

    }
	
	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "ThugCar"){
			gameObject.rigidbody.freezeRotation = true;
			Debug.Log ("Enter Player-thug collision");
		}
	}
	
	void OnCollisionExit(Collision collision){
		if (collision.gameObject.tag == "ThugCar"){
			gameObject.rigidbody.freezeRotation = false;
			Debug.Log ("Enter Player-thug collision");
		}
	}
}
