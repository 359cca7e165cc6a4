/*
 * A timed prompt: Update measures time since Start, and if the prompt may disappear, its wait time
 * has passed and it was not pressed, it plays an optional animation object and deactivates itself.
 */
using UnityEngine;

public class QTE : MonoBehaviour {
	public float _waitTime;
	public bool _isDisappear;
	public GameObject _animation;
	float _startTime;
	float _currentTime;
	float _elapsedTime;
	bool _isPress;
	
	// Use this for initialization
	void Start () {
		_startTime = Time.time;		
	}

	// Update is called once per frame
	void Update () {
		
		_currentTime = Time.time;
		_elapsedTime = _currentTime-_startTime;
		
		if(_isDisappear && (_elapsedTime >= _waitTime) && (!_isPress)){
			if(_animation){
			StartCoroutine("PlayAnimation");
			}
			gameObject.SetActiveRecursively(false);
			Debug.Log("After Play Anim");
		}
		
	}
	
	 public float ElaspsedTime{
        get{return _elapsedTime;}
	        set{_elapsedTime = value;}
    	}
		
	public bool IsPress{
        get{return _isPress;}
	        set{_isPress = value;}
    	}
	
	public float WaitTime{
        get{return _waitTime;}
	        set{_waitTime = value;}
    	}
	
	public float GetElapsed()
	{
		return _elapsedTime;
	}
	
	void PlayAnimation()
	{
		_animation.SetActiveRecursively(true);
		// Animation.Play returns false when there is no default clip to play, in which case the
		// object is hidden again.
		if(!_animation.animation.Play())
		{
			_animation.SetActiveRecursively(false);
		}
	}
}
