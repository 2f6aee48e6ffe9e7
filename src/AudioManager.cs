/*
 * Builds two audio sources in Awake, a looping one for music and one for one-shot sounds, and
 * keeps both on one shared mute flag and one shared volume. Clips are fetched from
 * ResourcesManager by the name of the AudioSoundType member, and None plays nothing. Every change
 * of mute or volume rewrites the whole JSON config at once.
 */
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// 声音管理: one source loops the music, the other plays sounds once. Mute and volume are saved at
/// UtilPath.audioConfigPath and read back at the next start.
/// </summary>
public class AudioManager : MonoSingleton<AudioManager>
{
    private AudioSource music;
    private AudioSource sound;

    void Awake()
    {
        music = gameObject.AddComponent<AudioSource>();
        music.loop = true;
        sound = gameObject.AddComponent<AudioSource>();
        // Without a saved config, both sources keep Unity's defaults: unmuted, at volume 1.
        if (File.Exists(UtilPath.audioConfigPath))
        {
            JObject config = JObject.Parse(File.ReadAllText(UtilPath.audioConfigPath));
            music.mute = sound.mute = (bool)config["mute"];
            music.volume = sound.volume = (float)config["volume"];
        }
    }

    public bool MusicMute
    {
        get { return music.mute; }
    }

    public void MuteAllSound(bool isMute)
    {
        music.mute = sound.mute = isMute;
        Save();
    }

    public float SoundValue
    {
        get { return music.volume; }
        set
        {
            music.volume = sound.volume = value;
            Save();
        }
    }

    public void PlayMusic(AudioSoundType type)
    {
        if (type == AudioSoundType.None)
        {
            return;
        }
        // Setting a new clip and calling Play restarts the music from its start, even when the
        // same type is already playing.
        music.clip = ResourcesManager.Instance.GetAudio(type.ToString());
        music.Play();
    }

    public void PlayTempSound(AudioSoundType type)
    {
        if (type == AudioSoundType.None)
        {
            return;
        }
        sound.PlayOneShot(ResourcesManager.Instance.GetAudio(type.ToString()));
    }

    private void Save()
    {
        Directory.CreateDirectory(UtilPath.ConfigFolderPath);
        JObject config = new JObject { { "mute", music.mute }, { "volume", music.volume } };
        File.WriteAllText(UtilPath.audioConfigPath, config.ToString());
    }
}
