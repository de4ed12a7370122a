using UnityEngine;

/// <summary>
/// This Script is for moving Objects can be used for moving crates, chests, anything that can be pushed in the game
/// </summary>

public class s_Pushable : MonoBehaviour 
{
    public AudioClip mSound;

    private bool mEnabled;

    private float mPushPullForce = 400f;
    private float mDisToDisable = 5f;

	// Use this for initialization
	void Start ()
    {
        // The crate ignores collisions with its parent's collider so it can move without pushing
        // against the object it is attached to.
        if (transform.parent != null)
        {
        if (transform.parent.gameObject.collider != null)
        {
            Physics.IgnoreCollision(collider, transform.parent.gameObject.collider, true);
        }
        }
	}
	
	// Update is called once per frame
	void Update () 
    {

        if (s_InputManager.GetInstance.GetRayCastObject == this.gameObject && s_InputManager.GetInstance.GetClickOnce)
        {
            mEnabled = true;
            if (mSound != null)
            {
                s_AudioManager.PlaySound(mSound);
            }
            Camera.main.GetComponent<MouseLook>().enabled = false;
        }

        if (mEnabled)
        {
            // Releasing the button (it was down last frame and is up now) or moving more than 5
            // units away ends the grab and gives mouse look back.
            if ((s_InputManager.GetInstance.GetPrevousLeftButton && !s_InputManager.GetInstance.GetLeftMouseIsDown) ||
                (Vector3.Distance(Camera.main.transform.position, this.transform.position) > mDisToDisable))
            {
                Camera.main.GetComponent<MouseLook>().enabled = true;
                mEnabled = false;
            }
        }

        if (mEnabled && s_InputManager.GetInstance.GetLeftMouseIsDown)
        {
            PushObject();
        }

    }

    /// <summary>
    /// Mouse Y scaled by frame time and 400 is applied along the camera's forward vector, so moving
    /// the mouse up pushes and moving it down pulls.
    /// </summary>
    void PushObject()
    {
        float ver = Input.GetAxis("Mouse Y") * Time.deltaTime * mPushPullForce;
        Vector3 direction = Camera.main.transform.forward;
        direction *= ver;
        rigidbody.AddForce(direction);
    }
}
