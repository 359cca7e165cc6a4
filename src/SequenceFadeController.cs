/*
 * Forwards fade requests to the FadingLevel component on the same object. Each method passes a
 * fixed mode number, and GetFadeResult relays the component's result.
 */
using UnityEngine;

public class SequenceFadeController : MonoBehaviour {
	
	
	private FadingLevel fade;
	
	// Use this for initialization
	void Start () {
		// Calls made before Start has run find fade unset.
		fade=GetComponent<FadingLevel>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void FadeIn(Color color,float length){
		fade.FaderInGame(color,length,0);	
	}
	
	public void FadeOut(Color color,float length){
		fade.FaderInGame(color,length,1);	
	}
	
	public void FadeTotal(Color color, float length){
		fade.FaderInGame(color,length,2);	
	}
	
	public void FadeNothing(Color color, float length){
		fade.FaderInGame(color,length,3);	
	}
	
	public bool GetFadeResult(){
		return fade.GetFadeResult();	
	}
}
