/*
 * Loads a fixed set of sound clips from the Resources Audio folder into static fields and gives
 * small helpers to play them. Clip overloads play a one-shot at the main camera's position, while
 * the AudioSource overloads start or stop a source that already exists in the scene, using that
 * source's own settings.
 */
using UnityEngine;

public static class s_AudioManager
{
    /// <summary>
    /// Every clip is loaded once when the class is initialized, before any of its members is first
    /// used. A missing asset leaves its field null. An asset of another type makes the cast throw
    /// during that initialization.
    /// </summary>
    public static AudioClip se_ambience01       = (AudioClip)Resources.Load("Audio/se_ambience01");

    public static AudioClip se_backpack01       = (AudioClip)Resources.Load("Audio/se_backpack01");

    public static AudioClip se_breathing01      = (AudioClip)Resources.Load("Audio/se_breathing01");
    public static AudioClip se_breathing02      = (AudioClip)Resources.Load("Audio/se_breathing02");

    public static AudioClip se_cabinet_open     = (AudioClip)Resources.Load("Audio/se_cabinet_open");

    public static AudioClip se_door_open01      = (AudioClip)Resources.Load("Audio/se_door_open01");
    public static AudioClip se_door_open02      = (AudioClip)Resources.Load("Audio/se_door_open02");

    public static AudioClip se_footsteps01      = (AudioClip)Resources.Load("Audio/se_footsteps01");
    public static AudioClip se_footsteps02      = (AudioClip)Resources.Load("Audio/se_footsteps02");
    public static AudioClip se_footsteps03      = (AudioClip)Resources.Load("Audio/se_footsteps03");

    public static AudioClip se_static01         = (AudioClip)Resources.Load("Audio/se_static01");
    public static AudioClip se_static02         = (AudioClip)Resources.Load("Audio/se_static02");
	public static AudioClip se_static03			= (AudioClip)Resources.Load("Audio/se_static03");
	public static AudioClip se_static04			= (AudioClip)Resources.Load("Audio/se_static04");
	public static AudioClip se_static05			= (AudioClip)Resources.Load("Audio/se_static05");
	public static AudioClip se_static06			= (AudioClip)Resources.Load("Audio/se_static06");
	public static AudioClip se_static07			= (AudioClip)Resources.Load("Audio/se_static07");
	public static AudioClip se_static08			= (AudioClip)Resources.Load("Audio/se_static08");

	public static AudioClip se_paper_rip01		= (AudioClip)Resources.Load("Audio/se_paper_rip01");

	public static AudioClip se_electric_lose	= (AudioClip)Resources.Load("Audio/se_electric_lose");
	public static AudioClip se_electric_zap		= (AudioClip)Resources.Load("Audio/se_electric_zap");
	public static AudioClip se_shock			= (AudioClip) Resources.Load ("Audio/se_shock");
	public static AudioClip se_combo_turn		= (AudioClip) Resources.Load ("Audio/se_combo_turn");
	public static AudioClip se_combo_win		= (AudioClip) Resources.Load ("Audio/se_combo_win");
	public static AudioClip se_stone_grind		= (AudioClip) Resources.Load ("Audio/se_stone_grind");
	public static AudioClip se_turn_lose		= (AudioClip) Resources.Load ("Audio/se_turn_lose");
	public static AudioClip se_light_switch		= (AudioClip) Resources.Load ("Audio/se_light_switch");

	public static AudioClip se_buttonBack		= (AudioClip) Resources.Load ("Audio/se_buttonBack");
	public static AudioClip se_buttonForward	= (AudioClip) Resources.Load ("Audio/se_buttonForward");

	public static AudioClip se_wrong		 	= (AudioClip)Resources.Load("Audio/se_wrong");
	public static AudioClip se_debrisBreak 		= (AudioClip)Resources.Load("Audio/se_debrisBreak");
	public static AudioClip se_slopInBox 		= (AudioClip)Resources.Load("Audio/se_slopInBox");
	public static AudioClip se_sloppyEating 	= (AudioClip)Resources.Load("Audio/se_sloppyEating");
	public static AudioClip se_puzzleCompleteBad  = (AudioClip)Resources.Load("Audio/se_puzzleCompleteBad");

	public static AudioClip se_puzzleCompleteGood = (AudioClip)Resources.Load("Audio/se_puzzleCompleteGood");
	public static AudioClip se_electricPuzzleComplete = (AudioClip)Resources.Load("Audio/se_electricPuzzleComplete");

    /// <summary>
    /// PlayClipAtPoint creates a temporary source at the camera's position and removes it when the
    /// clip ends. A camera tagged MainCamera must exist, since Camera.main is dereferenced without
    /// a check.
    /// </summary>
    public static void PlaySound(AudioClip aSound)
    {
        AudioSource.PlayClipAtPoint( aSound, Camera.main.transform.position );
    }

	/// <summary>
	/// Same as above, but the volume is passed through unchanged; the single-argument overload
	/// leaves volume at PlayClipAtPoint's default of 1.
	/// </summary>
	public static void PlaySound(AudioClip aSound, float volume)
	{
		AudioSource.PlayClipAtPoint( aSound, Camera.main.transform.position, volume );
	}

    /// <summary>
    /// Plays the source's own assigned clip at the source's position, not the camera's, with its
    /// own volume and looping settings.
    /// </summary>
    public static void PlaySound(AudioSource aSound)
    {
        aSound.Play();
    }

    /// <summary>
    /// Stops only this source; one-shots started by the clip overloads are not tracked here and
    /// cannot be stopped through this class.
    /// </summary>
    public static void StopSound(AudioSource aSound)
    {
        aSound.Stop();
    }
}
