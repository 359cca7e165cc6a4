/*
 * Fades the first child Renderer's material out and then destroys the object: it waits m_fadeDelay
 * seconds, then alpha falls linearly over m_fadeTime.
 */
using UnityEngine;

public class FadeAndDie : MonoBehaviour {
    private Material m_ragdollMaterial;

    public float m_fadeDelay = 4.0f;
    public float m_fadeTime = 2.0f;

    private float m_currentFadeTime;


    void Start()
    {
        m_ragdollMaterial = GetComponentInChildren<Renderer>().material;

        m_currentFadeTime = m_fadeTime;
    }

	void Update () 
    {
        float deltaTime = Time.deltaTime;

        m_fadeDelay -= deltaTime;

        if (m_fadeDelay <= 0)
        {
            Color color = m_ragdollMaterial.color;
            m_currentFadeTime -= deltaTime;

            // Alpha is the fraction of fade time left; with m_fadeTime 2, one second into the fade
            // gives 1 / 2 = 0.5.
            color.a = m_currentFadeTime / m_fadeTime;

            m_ragdollMaterial.color = color;

            if (m_currentFadeTime <= 0)
            {
                Destroy(gameObject);
            }
        }
	}
}
