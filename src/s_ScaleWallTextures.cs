using UnityEngine;

/// <summary>
/// You are going to want to have this script disabled in the game
/// </summary>

public class s_ScaleWallTextures : MonoBehaviour 
{

    //Division amount based on your scale
    public float mXTilingDivider;
    public float mYTilingDivider;

	// Use this for initialization
	void Start () 
    {
        // Only direct children are tiled. The texture's Y tiling uses the child's Z scale, which
        // suits flat planes scaled on X and Z. A divider of 0 gives an infinite scale.
        foreach(Transform child in transform)
        {
            //Texture you need to tile is child.renderer.material
            child.renderer.material.mainTextureScale = new Vector2((child.localScale.x / mXTilingDivider),
                (child.localScale.z / mYTilingDivider));
        }
	}


}
