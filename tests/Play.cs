using UnityEngine;
using Xunit;

// The stand-in engine is one static world: tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game started in the example host, driven by its commands.
/// </summary>
public class Play
{
	public Host mHost;

	public Play(string aLevel)
	{
		mHost = new Host(aLevel);
		Do("frames 2");
	}

	/// <summary>
	/// Runs the commands and returns all that they printed.
	/// </summary>
	public string Do(params string[] aCommands)
	{
		string tempOut = string.Empty;
		foreach (string tempCommand in aCommands) tempOut += mHost.Run(tempCommand);
		return tempOut;
	}

	public GameObject Find(string aName)
	{
		return mHost.mScene.Find(aName);
	}

	public T Get<T>(string aName) where T : Component
	{
		return Find(aName).GetComponent<T>();
	}

	public static string Slot(int aIndex)
	{
		return "cursor " + (82 + 84 * aIndex) + " 82";
	}

	public void Take(params string[] aItems)
	{
		foreach (string tempItem in aItems) Do("aim " + tempItem, "click");
	}

	/// <summary>
	/// Holds the item of a slot from the inventory, then clicks the object with it.
	/// </summary>
	public string Use(int aSlot, string aTarget)
	{
		return Do("rclick", Slot(aSlot), "click", "rclick", "aim " + aTarget, "click");
	}

	/// <summary>
	/// Clicks the puzzle and waits until the camera has flown to it.
	/// </summary>
	public void Focus(string aPuzzle)
	{
		Do("aim " + aPuzzle, "click", "wait 1.2");
	}
}
