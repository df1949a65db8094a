/*
 * Serializable volume settings for BGM, voice and SE, with a mute switch.
 */
using System;

[Serializable]
public class SoundVolume
{
	public float BGM = 1.0f;
	public float Voice = 1.0f;
	public float SE = 1.0f;
	public bool Mute = false;

	/// <summary>
	/// Restores the field defaults: full volume and unmuted.
	/// </summary>
	public void Init()
	{
		this.BGM = 1.0f;
		this.Voice = 1.0f;
		this.SE = 1.0f;
		this.Mute = false;
	}
}
