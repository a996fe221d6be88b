/*
 * Init must run before any play call, because it creates one AudioSource per ACollectionGroup
 * value on this game object. One-shot sounds and music reuse those shared sources. Each looped
 * sound instead gets its own new source, filed in _loops under a numeric handle and later faded to
 * silence by a coroutine that then removes the component. Clips are loaded by name from Resources
 * on every call. Group volume goes through the mixer's exposed float named after the group.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RensaVia.CentrilizedManager;
using UnityEngine;
using UnityEngine.Audio;

namespace RensaVia.AudioManagement
{
    /// <summary>
    /// Plays the collections' clips through one AudioSource per ACollectionGroup, each routed to
    /// that group's mixer group, and keeps the looped sounds by handle.
    /// </summary>
    public class ToolAudioManager : HyperToolManager
    {
        /// <summary>
        /// ACollectionType.X is loaded from "AudioClips/X", so clip files must carry the enum
        /// member names exactly.
        /// </summary>
        private const string ClipsPath = "AudioClips/";

        public AudioMixer mixer;
        /// <summary>
        /// Indexed by ACollectionGroup.
        /// </summary>
        public AudioMixerGroup[] groups;

        /// <summary>
        /// Init indexes this array with (int)ACollectionGroup and casts each index back to a group,
        /// so the group members must be numbered from 0 without gaps for each one to get its own
        /// source.
        /// </summary>
        private AudioSource[] _sources;
        private readonly Dictionary<ulong, AudioSource> _loops = new Dictionary<ulong, AudioSource>();
        /// <summary>
        /// Pre-incremented before use, so the first handle is 1 and 0 is never issued.
        /// </summary>
        private ulong _lastLoop;

        public override void Init()
        {
            _sources = new AudioSource[Enum.GetValues(typeof(ACollectionGroup)).Length];
            for (int i = 0; i < _sources.Length; i++)
                _sources[i] = NewSource((ACollectionGroup)i);
        }

        private AudioSource NewSource(ACollectionGroup group)
        {
            AudioSource source = gameObject.AddComponent<AudioSource>();
            source.playOnAwake = false;
            // A group with no matching groups entry keeps the source's default output instead of a
            // mixer route.
            if (groups != null && (int)group < groups.Length)
                source.outputAudioMixerGroup = groups[(int)group];
            return source;
        }

        private AudioClip GetClip(string clipName)
        {
            return Resources.Load<AudioClip>(ClipsPath + clipName);
        }

        public void PlaySoundFromCollection(ACollectionType type)
        {
            // One-shots share the SFX source and overlap on it rather than cutting each other off.
            _sources[(int)ACollectionGroup.SFX].PlayOneShot(GetClip(type.ToString()));
        }

        /// <summary>
        /// Plays a character voice by its CharACollectionType name; an unknown name plays nothing.
        /// </summary>
        public void PlaySoundFromCollectionByString(string typeName)
        {
            CharACollectionType type;
            // Matching is case-sensitive, and the clip is loaded under the parsed member's own
            // name.
            if (Enum.TryParse(typeName, out type))
                _sources[(int)ACollectionGroup.SFX].PlayOneShot(GetClip(type.ToString()));
        }

        public ulong PlayLoopedSound(ACollectionType type)
        {
            // A separate source for each loop lets several loops play at once and each stop alone.
            AudioSource source = NewSource(ACollectionGroup.SFX);
            source.clip = GetClip(type.ToString());
            source.loop = true;
            source.Play();
            _loops[++_lastLoop] = source;
            return _lastLoop;
        }

        public void StopLoopedSound(ulong id, float fade)
        {
            AudioSource source;
            if (!_loops.TryGetValue(id, out source))
                return;
            // The entry is removed before fading starts, so a second stop with the same handle
            // does nothing.
            _loops.Remove(id);
            StartCoroutine(FadeOut(source, fade));
        }

        private IEnumerator FadeOut(AudioSource source, float fade)
        {
            float start = Time.time;
            float volume = source.volume;
            // With fade = 2 and a start volume of 1, the volume is about 0.5 after one second. A
            // fade of 0 or less skips the loop and stops at once.
            while (Time.time - start < fade)
            {
                source.volume = Mathf.Lerp(volume, 0f, (Time.time - start) / fade);
                yield return null;
            }
            source.Stop();
            // Only the AudioSource component is removed; the game object stays.
            Destroy(source);
        }

        public void PlayMusic(string musicName)
        {
            // Swapping the clip on the single MUSIC source restarts playback, so only one track
            // plays at a time.
            AudioSource music = _sources[(int)ACollectionGroup.MUSIC];
            music.clip = GetClip(musicName);
            music.loop = true;
            music.Play();
        }

        /// <summary>
        /// Sets the group's exposed mixer float from a 0..1 level, in decibels, over fade seconds.
        /// </summary>
        public void SetVolumeLevelForTrack(ACollectionGroup group, float level, float fade)
        {
            // Level 1 gives 0 dB and 0.5 gives 20 * log10(0.5) ≈ -6.02 dB. Levels above 1 clamp to
            // 0 dB, and levels at or below 0.0001 map straight to -80 dB, the same value 20 *
            // log10(0.0001) gives, which avoids log10(0).
            StartCoroutine(FadeTrack(group.ToFString(), Mathf.Clamp01(level) <= 0.0001f ? -80f : 20f * (float)Math.Log10(Mathf.Clamp01(level)), fade));
        }

        private IEnumerator FadeTrack(string track, float decibels, float fade)
        {
            float start = Time.time;
            float from;
            // The fade starts from the parameter's current value, so the group name from ToFString
            // must match an exposed parameter on the mixer.
            mixer.GetFloat(track, out from);
            while (Time.time - start < fade)
            {
                mixer.SetFloat(track, Mathf.Lerp(from, decibels, (Time.time - start) / fade));
                yield return null;
            }
            // Setting the exact target after the loop makes the fade land on it even when the last
            // frame stops short, and it applies the value at once when fade is 0.
            mixer.SetFloat(track, decibels);
        }
    }

    public static class ACollectionGroupExtensions
    {
        /// <summary>
        /// Names cached per member, so ToString runs once for each.
        /// </summary>
        static readonly Dictionary<ACollectionGroup, string> names = new Dictionary<ACollectionGroup, string>();

        public static string ToFString(this ACollectionGroup group)
        {
            string name;
            // Later calls for the same member reuse the stored string instead of building a new
            // one.
            if (!names.TryGetValue(group, out name))
                names[group] = name = group.ToString();
            return name;
        }
    }
}
