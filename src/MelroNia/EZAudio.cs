/*
 * Plays clips loaded from Resources on AudioSource components that all sit on one root object kept
 * across scene loads, split into a music list and a sound list. PlayBGM reuses one dedicated
 * source; other plays take the first idle source of their list or add a new one. The lists only
 * shrink when the root has been destroyed: they are emptied then, and a fresh root is made the
 * next time a source is needed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MelroNia
{
    /// <summary>
    /// 音频：背景音乐和音效都播放在自己创建的 AudioSource 上
    /// </summary>
    public static class EZAudio
    {
        private static GameObject root;
        private static AudioSource bgmSource;
        private static List<AudioSource> musicSources = new List<AudioSource>();
        private static List<AudioSource> soundSources = new List<AudioSource>();

        /// <summary>
        /// 播放背景音乐，loop 为 -1 时无限循环
        /// </summary>
        public static void PlayBGM(string path, float volume, int loop)
        {
            if (bgmSource == null || root == null) bgmSource = NewSource(musicSources);
            // A new PlayBGM call replaces the clip on the same source.
            PlayOn(bgmSource, path, loop, volume);
        }

        /// <summary>
        /// 播放一个短音效
        /// </summary>
        public static void PlayOnShortSound(string path, float volume = 1f)
        {
            PlayOn(FreeSource(soundSources), path, 1, volume);
        }

        /// <summary>
        /// 按类型播放，loop 为 -1 时无限循环
        /// </summary>
        public static void Play(string path, int loop, EZAudioEnum type, float volume)
        {
            PlayOn(FreeSource(type == EZAudioEnum.MUSIC ? musicSources : soundSources), path, loop, volume);
        }

        public static void PauseAllMusics()
        {
            foreach (AudioSource source in Sources(musicSources)) source.Pause();
        }

        public static void ResumeAllMusics()
        {
            foreach (AudioSource source in Sources(musicSources)) source.UnPause();
        }

        private static void PlayOn(AudioSource source, string path, int loop, float volume)
        {
            source.clip = Resources.Load<AudioClip>(path);
            // Only -1 loops; any other count, such as 3, plays the clip once.
            source.loop = loop == -1;
            source.volume = volume;
            source.Play();
        }

        // 找一个没在播放的，没有就新建
        private static AudioSource FreeSource(List<AudioSource> list)
        {
            foreach (AudioSource source in Sources(list))
            {
                // The BGM source is skipped so it stays reserved for PlayBGM.
                if (!source.isPlaying && source != bgmSource) return source;
            }
            return NewSource(list);
        }

        private static AudioSource NewSource(List<AudioSource> list)
        {
            if (root == null)
            {
                root = new GameObject("EZAudio");
                Object.DontDestroyOnLoad(root);
                // The old lists held components of the destroyed root, so they are emptied first.
                musicSources.Clear();
                soundSources.Clear();
                bgmSource = null;
            }
            AudioSource source = root.AddComponent<AudioSource>();
            source.playOnAwake = false;
            list.Add(source);
            return source;
        }

        private static List<AudioSource> Sources(List<AudioSource> list)
        {
            // Prunes the same way for callers that only iterate.
            if (root == null) list.Clear();
            return list;
        }
    }
}
