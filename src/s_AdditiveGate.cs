/*
 * Hides mResultObject when the gate starts and shows it when Action is invoked.
 */
using UnityEngine;

public class s_AdditiveGate : s_Gate {

	void Start() 
	{
		if(mResultObject != null)mResultObject.SetActive(false);
		base.Start();
	}
	
	protected override void Action()
	{
		if(mResultObject != null) mResultObject.SetActive(true);
	}
}
