/*
 * Plays one of the numbered button clips as a one-shot, at the volume saved under "volumnFX",
 * through the instance set in Awake.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour
{
    public static AudioControl Instance;
    public AudioSource source;
    // Button sounds by number.
    public AudioClip[] buttonClips;

    private void Awake()
    {
        Instance = this;
    }

    public void OnButton(int index)
    {
        source.PlayOneShot(buttonClips[index], PlayerPrefs.GetFloat("volumnFX"));
    }
}
