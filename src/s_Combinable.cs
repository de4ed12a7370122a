/*
 * On start, adds a second s_Takable to this object that carries the result's image, name and
 * description plus this item's style. It also fetches the s_Takable on mObjectWithOther as the
 * partner to combine with.
 */
using UnityEngine;

public class s_Combinable : s_Takable 
{
	public Texture2D	mResultImage;
	
	public s_Takable	mResult;

	[System.NonSerialized]
	public s_Takable	mCombineWith;
	
	public GameObject 	mObjectWithOther;

	public string		mResultName			= "TEMP COMBINABLE NAME";
	public string		mResultDescription 	= "TEMP DESCRIPTION";	

	void Start()
	{
		mCombineWith = mObjectWithOther.GetComponent<s_Takable>();
		
		//creates result takable, which will be added to inventory
		//but not printed
		mResult = gameObject.AddComponent<s_Takable>();
		mResult.mInventoryImage  = mResultImage;
		mResult.mItemName		 = mResultName;
		mResult.mStyle			 = mStyle;
		mResult.mItemDescription = mResultDescription;
		
		mDisplay				 = true;
		
		// base.Start runs last, so it sees mDisplay already set to true.
		base.Start();
	}
}
