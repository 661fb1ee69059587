/*
 * Holds the music and sound volumes. Awake reads both from PlayerPrefs, defaulting to 1, and needs
 * an AudioSource on the same object for the music. ChangeMusicVolume keeps the field and the
 * source together, and SaveVolumeOptions writes both keys and flushes them.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    private const string MUSIC_KEY = "music_volume";
    private const string SOUND_KEY = "sound_volume";
    public float musicVolume;
    public float soundVolume;
    private AudioSource music;

    private void Awake()
    {
        this.music = base.GetComponent<AudioSource>();
        this.ChangeMusicVolume(PlayerPrefs.GetFloat(AudioManager.MUSIC_KEY, 1f));
        this.soundVolume = PlayerPrefs.GetFloat(AudioManager.SOUND_KEY, 1f);
    }

    public void ChangeMusicVolume(float value)
    {
        this.musicVolume = value;
        this.music.volume = value;
    }

    public void SaveVolumeOptions()
    {
        PlayerPrefs.SetFloat(AudioManager.MUSIC_KEY, this.musicVolume);
        PlayerPrefs.SetFloat(AudioManager.SOUND_KEY, this.soundVolume);
        PlayerPrefs.Save();
    }
}
