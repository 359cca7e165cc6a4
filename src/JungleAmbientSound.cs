/*
 * Caches the object's AudioSource in Start; the other callbacks are empty.
 */
using UnityEngine;

public class JungleAmbientSound : MonoBehaviour {

	AudioSource m_audioSource;

	void Start () {
		m_audioSource = gameObject.GetComponent<AudioSource>();
	}

	void Awake () {

	}

	void Update () {

	}

	void LateUpdate () {

	}
}
