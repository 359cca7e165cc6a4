/*
 * Swaps the texture on the second material of this object's renderer between two textures on a
 * repeating timer.
 */
using UnityEngine;

public class ChangeColor : MonoBehaviour {
    private float Changetime;
    private float resetTime = 1f;
    public Texture texture1;
    public Texture texture2;
    // Use this for initialization
    void Start() {
       
    }

    // Update is called once per frame
    void Update() {
        // Each cycle shows texture1 for 0.5 s and then texture2 for 1 s. For example, a reset at
        // t=1.01 sets Changetime to 1.51 and resetTime to 2.51.
        if (Time.time > Changetime)
        {
            renderer.materials[1].SetTexture("_MainTex", texture2);
            if (Time.time > resetTime)
            {
                Changetime = Time.time + 0.5f;
                resetTime = Changetime + 1f;
            }
        }
        else            
            renderer.materials[1].SetTexture("_MainTex", texture1);
    }
}
