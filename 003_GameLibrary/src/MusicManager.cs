/*
 * Plays one looping music track whose volume is set in eleven steps. LoadContent must run first,
 * since Play, Pause, Stop and Update use the source it creates. AdjustVolume changes only the
 * static musicVolume; Update copies it to the source.
 */
using GameLibrary.Axe.Audio;
using BraveTo.SunBurn.Framework.Audio;
using BraveTo.SunBurn.Framework.Content;

namespace GameLibrary
{
    /// <summary>
    /// Pairs a trigger time with a song type.
    /// </summary>
    public class MusicTrigger
    {
        public float TriggerTime;
        public SongType songType;

        public MusicTrigger(float triggerTime, SongType songType)
        {
            this.TriggerTime = triggerTime;
            this.songType = songType;
        }
    }

    public class MusicManager
    {
        static public int STEP_MAX = 10;
        static public float MUSIC_VOLUME_SCALAR = 0.05f;

        static public SoundEffect LLSMusic;
        static public SoundEffectSource LLSMusicInstance;
        static public float musicVolume = 0.4f;
        /// <summary>
        /// Step 8 times 0.05 gives 0.4, matching the initial musicVolume.
        /// </summary>
        public int Step = 8;
        int currentSong = 0;

        public MusicManager()
        {

        }

        public void LoadContent(ContentDatabase content)
        {
            LLSMusic = content.Load<SoundEffect>("Audio\\Music\\" + "LLS-Blackwood");
            LLSMusicInstance = LLSMusic.CreateSource(false);
            LLSMusicInstance.Volume = musicVolume;
            LLSMusicInstance.Looped = true;
        }

        public void AdjustVolume()
        {
            Step++;
            if (Step > STEP_MAX)
            {
                Step = 0;
            }

            // Each step adds 0.05, so step 10 gives 0.5; one more press wraps Step to 0, which
            // mutes the music.
            musicVolume = MUSIC_VOLUME_SCALAR * Step;
        }

        public void Stop()
        {
            LLSMusicInstance.Stop();
        }

        public void Play()
        {
            LLSMusicInstance.Play();
        }

        public void Pause()
        {
            LLSMusicInstance.Pause();
        }

        public void StopAll()
        {
        }

        public void Update()
        {
            // music
            LLSMusicInstance.Volume = musicVolume;
        }
    }
}
