/*
 * Cycles a vein between a normal and a poison color. After one delay it lerps to the other color,
 * then waits the other delay and lerps back, and it repeats until StopChanging. The collider is on
 * only while the vein is fully poisoned, and it turns off as soon as the fade back starts.
 */
using UnityEngine;
using System.Collections;

public class s_PoisonVein : MonoBehaviour {

	public float mLerpSpeed;
	public float mToPosionDelay;
	public float mToNormalDelay;
	public Color mNormalColor;
	public Color mPosionColor;

	public void InitChanging()
	{
		StartCoroutine(WaitForChange(mNormalColor,mPosionColor,mToPosionDelay,mToNormalDelay));
		collider.enabled = false;
	}

	public void StopChanging()
	{
		renderer.material.color = mNormalColor;
		collider.enabled = false;
		StopAllCoroutines();
	}


	private IEnumerator WaitForChange(Color aFromColor,Color aToColor,float aDelay,float aNextDelay)
	{
		yield return new WaitForSeconds(aDelay);
		StartCoroutine(LerpLightColor(aFromColor,aToColor,aDelay,aNextDelay));
	}

	private IEnumerator LerpLightColor(Color aFromCol,Color aToCol,float aDelay,float aNextDelay)
	{
		float t = 0;
		if(aToCol == mNormalColor)
		{
			collider.enabled = false;
		}
		while(t < 1)
		{
			// The fade takes about 1/mLerpSpeed seconds, for example half a second at a speed of
			// 2. A speed of zero never finishes the fade.
			t += Time.deltaTime*mLerpSpeed;
			renderer.material.color = Color.Lerp(aFromCol,aToCol,t);
			yield return null;
		}
		if(aToCol == mPosionColor)
		{
			collider.enabled = true;
		}

		// Colors and delays are swapped for the next leg, so mToPosionDelay always precedes the
		// turn to poison and mToNormalDelay precedes the turn back.
		StartCoroutine(WaitForChange(aToCol,aFromCol,aNextDelay,aDelay));
	}

}
