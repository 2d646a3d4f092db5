/*
 * Holds the battle sound clips and plays them through a static Instance that other scripts call.
 * Each public method plays one clip.
 */
using UnityEngine;

public class BattleSounds : MonoBehaviour
{

    public static BattleSounds Instance;
    public AudioClip blast, blast2, explosion, hitSound, asteroid;

    void Awake()
    {
        // A second instance only logs an error and then replaces the first as Instance.
        if (Instance != null)
        {
            Debug.LogError("Multiple instances of SoundEffectsHelper!");
        }

        Instance = this;
    }

    public void MakeBlastSound()
    {
        MakeSound(blast);
    }

    public void MakeBlastSound2()
    {
        MakeSound(blast2);
    }

    public void MakeExplosionSound()
    {
        MakeSound(explosion);
    }

    public void MakeHitSound()
    {
        MakeSound(hitSound);
    }

    public void MakeAsteroidSound()
    {
        MakeSound(asteroid);
    }

    private void MakeSound(AudioClip originalClip)
    {
        // Plays a one-shot clip at this object's position without needing an AudioSource on it.
        AudioSource.PlayClipAtPoint(originalClip, transform.position);
    }
}
