/*
 * Plays music on looping channels, one AudioSource per AudioLayersEnum value, and plays effects on
 * one more source, with volume and mute read from CalvotoConfig. _init builds the sources lazily
 * and runs from Awake and from each public entry point, so calls made before Awake still work.
 * Fades are coroutines kept per channel, and every music action stops a channel's running fade
 * first, so two fades never write one volume.
 */
using System;
using System.Collections;
using Menu.constant;
using Menu.model.xml;
using UnityEngine;

public class MusicManager : Singleton<MusicManager>
{
    private const string SoundsPath = "Sounds/";
    private const float StopFadeTime = 1f;

    private readonly CalvotoConfig _config = new CalvotoConfig();
    private AudioSource[] _channels;
    private AudioSource _sounds;
    private string[] _musics;
    private bool[] _muted;
    private Coroutine[] _fades;

    private void Awake()
    {
        _init();
    }

    private void _init()
    {
        if (_channels != null)
            return;

        // A channel number indexes the four parallel arrays below, and _isChannel rejects numbers
        // outside them.
        var count = Enum.GetValues(typeof(AudioLayersEnum)).Length;
        _channels = new AudioSource[count];
        _musics = new string[count];
        _muted = new bool[count];
        _fades = new Coroutine[count];
        for (int i = 0; i < count; i++)
        {
            _channels[i] = gameObject.AddComponent<AudioSource>();
            _channels[i].loop = true;
        }
        _sounds = gameObject.AddComponent<AudioSource>();
    }

    #region music

    public void LaunchMusic(string music, int channel = (int)AudioLayersEnum.Default, float fadeTime = 0f, bool restart = true)
    {
        if (!_isChannel(channel))
            return;

        var source = _channels[channel];
        // With restart false, the same music already on the channel keeps playing; with restart
        // true, it starts again from the beginning.
        if (!restart && music == _musics[channel])
        {
            Debug.Log("Music " + music + " already playing on channel " + channel);
            return;
        }

        Debug.Log("Launching music " + music + " on channel " + channel);
        var clip = Resources.Load<AudioClip>(music);
        if (clip == null)
            Debug.LogWarning("Music not found : " + music);

        _stopFade(channel);
        _musics[channel] = music;
        source.clip = clip;
        source.mute = _isMuted(channel);
        source.volume = fadeTime > 0 ? 0f : _musicVolume();
        source.Play();
        if (fadeTime > 0)
            _fades[channel] = StartCoroutine(_fade(channel, _musicVolume(), fadeTime, null));
    }

    public void StopMusic(bool fadeOut, Action onStopped)
    {
        _init();
        Debug.Log("Stopping music");
        var last = -1;
        for (int channel = 0; channel < _channels.Length; channel++)
        {
            _stopFade(channel);
            if (fadeOut && _channels[channel].isPlaying)
                last = channel;
            else
                _stop(channel);
        }

        // Each fade lasts StopFadeTime and starts in this frame, and the one on last calls
        // onStopped. Example with fadeOut and channels 0 and 2 playing: channel 1 is stopped at
        // once, 0 and 2 fade to zero and are stopped, and the end of 2 fires the callback.
        for (int channel = 0; channel <= last; channel++)
        {
            if (!_channels[channel].isPlaying)
                continue;
            // A for loop has one shared variable, so each delegate captures this per-iteration
            // copy; capturing channel would see its final value.
            var faded = channel;
            _fades[channel] = StartCoroutine(_fade(channel, 0f, StopFadeTime, delegate
            {
                _stop(faded);
                if (faded == last && onStopped != null)
                    onStopped();
            }));
        }

        if (last == -1 && onStopped != null)
            onStopped();
    }

    public void Mute(bool mute, int channel, float fadeTime)
    {
        if (!_isChannel(channel))
            return;

        Debug.Log((mute ? "Muting" : "Unmuting") + " channel " + channel);
        _muted[channel] = mute;
        _stopFade(channel);

        var source = _channels[channel];
        if (fadeTime <= 0)
        {
            source.volume = _musicVolume();
            source.mute = _isMuted(channel);
        }
        else if (mute)
        {
            // Fades to zero, then restores the music volume under mute, so a later unmute without
            // a fade comes back at full level.
            _fades[channel] = StartCoroutine(_fade(channel, 0f, fadeTime, delegate
            {
                source.volume = _musicVolume();
                source.mute = true;
            }));
        }
        else
        {
            // An unmute fade starts from silence only if the source was muted; a source caught
            // mid-fade starts from its current volume.
            if (source.mute)
                source.volume = 0f;
            source.mute = _isMuted(channel);
            _fades[channel] = StartCoroutine(_fade(channel, _musicVolume(), fadeTime, null));
        }
    }

    public void SetNormalMaxVolume()
    {
        _init();
        for (int channel = 0; channel < _channels.Length; channel++)
        {
            _stopFade(channel);
            _channels[channel].volume = _musicVolume();
            _channels[channel].mute = _isMuted(channel);
        }
    }

    #endregion

    #region sounds

    public void LaunchSound(SoundsEnum sound)
    {
        LaunchSound(SoundsPath + sound);
    }

    public void LaunchSound(string sound)
    {
        _init();
        if (_config.GetMute(VolumeType.SFX))
            return;

        var clip = Resources.Load<AudioClip>(sound);
        if (clip == null)
        {
            Debug.LogWarning("Sound not found : " + sound);
            return;
        }

        _sounds.PlayOneShot(clip, _config.GetVolume(VolumeType.SFX));
    }

    #endregion

    private bool _isChannel(int channel)
    {
        _init();
        if (channel >= 0 && channel < _channels.Length)
            return true;

        Debug.LogError("No audio channel " + channel);
        return false;
    }

    private float _musicVolume()
    {
        return _config.GetVolume(VolumeType.Music);
    }

    private bool _isMuted(int channel)
    {
        return _muted[channel] || _config.GetMute(VolumeType.Music);
    }

    private void _stop(int channel)
    {
        _channels[channel].Stop();
        // Clearing the name lets a later LaunchMusic with restart false start this music again.
        _channels[channel].clip = null;
        _musics[channel] = null;
    }

    private void _stopFade(int channel)
    {
        // A stopped fade never reaches its atEnd callback, so a fade-out cut short here neither
        // stops its channel nor calls onStopped.
        if (_fades[channel] != null)
            StopCoroutine(_fades[channel]);
        _fades[channel] = null;
    }

    private IEnumerator _fade(int channel, float to, float time, Action atEnd)
    {
        var source = _channels[channel];
        // Starting from the source's current volume lets a cut-short fade continue smoothly.
        // Example: 0.2 to 1 over 2 s gives 0.4 at 0.5 s.
        var from = source.volume;
        for (float elapsed = 0f; elapsed < time; elapsed += Time.deltaTime)
        {
            source.volume = Mathf.Lerp(from, to, elapsed / time);
            yield return null;
        }

        // The loop ends before reaching the target, so the target is set here; a time of zero or
        // less skips the loop and sets it at once.
        source.volume = to;
        _fades[channel] = null;
        if (atEnd != null)
            atEnd();
    }
}
