using UnityEngine;

/// <summary>
/// Singleton to play sound clips
/// </summary>
public class SoundEffectsHelper : MonoBehaviour
{
	public static SoundEffectsHelper Instance;
	public AudioClip hitSound, throwSound, buySound, tingSound, woodSound;


	/// <summary>
	/// The last instance to wake replaces any earlier one; the duplicate is only logged.
	/// </summary>
	void Awake()
	{
		// Register the singleton
		if (Instance != null)
		{
			Debug.LogError("Multiple instances of SoundEffectsHelper!");
		}

		Instance = this;
	}

	public void MakeHitSound()
	{
		MakeSound(hitSound);
	}
	public void MakeThrowSound()
	{
		MakeSound(throwSound);
	}
	public void MakeBuySound()
	{
		MakeSound(buySound);
	}
	public void MakeTingSound()
	{
		MakeSound(tingSound);
	}
	public void MakeWoodSound()
	{
		MakeSound(woodSound);
	}


	/// <summary>
	/// Plays a sound at the position of this object
	/// </summary>
	private void MakeSound(AudioClip originalClip)
	{
		AudioSource.PlayClipAtPoint(originalClip, transform.position);
	}
}
