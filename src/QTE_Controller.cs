/*
 * Chains three QTE prompts: Start caches the QTE components of the first two, and each
 * PerformAction method marks its prompt pressed, then hides it and shows the next once its wait
 * time has passed.
 */
using UnityEngine;

public class QTE_Controller : MonoBehaviour {
	
	public GameObject QTE1;
	public GameObject QTE2;
	public GameObject QTE3;
	private float _sTime;
	private QTE qte;
	private QTE qte2;
	// Use this for initialization
	void Start () {
		qte = (QTE)QTE1.GetComponent(typeof(QTE));
		qte2 = (QTE)QTE2.GetComponent(typeof(QTE));
	}
	
	// Update is called once per frame
	void Update () {
		_sTime = qte.GetElapsed();
	}
	
	
	void PerformAction()
	{
		
		qte.IsPress = true;
		Debug.Log("QTE_ETime : "+qte.ElaspsedTime);
		// With WaitTime 2, a press at 2.5 seconds advances; a press at 1 second leaves IsPress
		// true, which also keeps QTE from hiding itself.
		if(qte.ElaspsedTime >= qte.WaitTime){
			QTE1.SetActiveRecursively(false);
			QTE2.SetActiveRecursively(true);
			qte.IsPress = false;
		}
		
		else{
			
			Debug.Log("UnPressName : " );
		}
	}
	
	
	
	void PerformAction_QTE2() 
	{
		
		qte2.IsPress = true;
		Debug.Log("QTE2_ETime : "+qte2.ElaspsedTime);
		if(qte2.ElaspsedTime >= qte2.WaitTime && qte2.IsPress){
		
			QTE2.SetActiveRecursively(false);
			QTE3.SetActiveRecursively(true);
			qte2.IsPress = false;
		}
		
		else{
			
			Debug.Log("UnPressName : " );
		}
		
	}
	
}
