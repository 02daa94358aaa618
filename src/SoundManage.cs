using UnityEngine;

/// <summary>
/// Plays the game's sounds, by resource name, on the AudioSource beside it.
/// </summary>
public class SoundManage : MonoBehaviour
{
	AudioSource source;

	void Awake()
	{
		UserManage.GetInstance().mSoundManage = this;
		source = GetComponent<AudioSource>();
	}

	public void PlaySound(float volume, string name)
	{
		source.PlayOneShot((AudioClip)Resources.Load(name), volume);
	}

	public void SoundOn(bool on)
	{
		source.mute = !on;
	}
}
