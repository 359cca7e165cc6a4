using UnityEngine;

/// <summary>
/// Volume slider knob of the sound pages. While enabled, a touch or held mouse button that comes
/// onto the knob (seen through m_camera) drags it along its parent's x between m_minX and m_maxX
/// until released; the knob's place sets the volume from 0 to its maximum and the level's sound
/// manager applies it.
/// </summary>
public abstract class DragObject : MonoBehaviour {
	public Camera m_camera;
	public float m_minX = -1f;
	public float m_maxX = 1f;
	
	private bool m_isEnabled = false;
	private bool m_isDragging = false;
	
	protected abstract float volume { get; set; }
	protected abstract float volumeMax { get; }
	
	/// <summary>
	/// Called by the sound page as it is shown and left; the knob is put at the current volume.
	/// </summary>
	public void Enable(bool a_enable) {
		m_isEnabled = a_enable;
		m_isDragging = false;
		
		Vector3 position = transform.localPosition;
		position.x = Mathf.Lerp(m_minX, m_maxX, volume / volumeMax);
		transform.localPosition = position;
	}
	
	void Update() {
		if(!m_isEnabled) return;
		
		Vector3 point;
		if(Input.touchCount > 0) {
			point = Input.GetTouch(0).position;
		} else if(Input.GetMouseButton(0)) {
			point = Input.mousePosition;
		} else {
			m_isDragging = false;
			return;
		}
		
		Ray ray = m_camera.ScreenPointToRay(point);
		if(!m_isDragging) {
			RaycastHit hit;
			m_isDragging = Physics.Raycast(ray, out hit, 100f) && hit.collider.gameObject == gameObject;
			if(!m_isDragging) return;
		}
		
		// Where the ray crosses the plane of the track (the parent's x-y plane through the knob).
		Transform track = transform.parent;
		float distance = Vector3.Dot(transform.position - ray.origin, track.forward) / Vector3.Dot(ray.direction, track.forward);
		Vector3 position = transform.localPosition;
		position.x = Mathf.Clamp(track.InverseTransformPoint(ray.origin + ray.direction * distance).x, m_minX, m_maxX);
		transform.localPosition = position;
		
		volume = Mathf.InverseLerp(m_minX, m_maxX, position.x) * volumeMax;
		GameManager.levelManager.soundManager.UpdateVolume();
	}
}
