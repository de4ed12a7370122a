using UnityEngine;

public class s_Radio : MonoBehaviour
{
    public AudioClip mClipToPlay;
    public bool mStartMuted;
    private AudioSource mSource;

    // Use this for initialization
    void Start()
    {
        //Gets the clip and plays it on a loop
        if (mClipToPlay != null)
        {
            // No AudioSource is added when there is no clip, and then ToggleAudio would fail on a
            // null source.
            mSource = this.gameObject.AddComponent<AudioSource>();
            mSource.clip = mClipToPlay;
            mSource.loop = true;
            mSource.mute = mStartMuted;
            // playOnAwake has no effect here because the source is added after Awake; Play is
            // called explicitly instead.
            mSource.playOnAwake = true;
            mSource.Play();
        }
    }


    public void ToggleAudio()
    {
        mSource.mute = !mSource.mute;
    }

}
