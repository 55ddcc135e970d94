using System;
using BraveTo.SunBurn.Framework.Audio;
using BraveTo.SunBurn.Framework.Core;

namespace GameLibrary.Axe.Audio
{
    /// <summary>
    ///   A wrapper around a BraveTo.SunBurn.Framework.Audio.SoundEffectSource object that stores additional meta data
    ///   about an active, playing sound.
    /// </summary>
    public class AudioInstance {
        /// <summary>
        /// Bit flags, tested through HasFlags and MatchTypeUtility.
        /// </summary>
        private int flags;

        // the source audio definition that the instance was created from
        private readonly Audio audio;

        // the state of the sound effect instance on the last frame.
        // used to compare the current state to catch toggle events.
        private SoundState state;

        // the underlying, low-level SunBurn sound effect object
        private readonly SoundEffectSource instance;

        private int length;     // the length of the playback, if done manually
        private int time;       // the time that the sound has been active, relative to length


        /// <summary>Event fires when the underlying SoundEffectInstance state changes.</summary>
        public event AudioStateEvent OnStateEvent;


        /// <summary>
        ///   Constructs an AudioInstance wrapper object
        /// </summary>
        /// <param name="audio">The source audio object</param>
        /// <param name="flags">Audio flags to associate with the instance.</param>
        public AudioInstance(Audio audio, int flags)
            : this(audio, flags, 0)
        {
        }


        /// <summary>
        ///   Constructs an AudioInstance wrapper object
        /// </summary>
        /// <param name="audio">The source audio object</param>
        /// <param name="flags">Audio flags to associate with the instance.</param>
        /// <param name="length">
        ///   For sound effect instances that do not report their duration, specify a non-zero length
        ///   in milliseconds to make the sound automatically stop after the specified amount of time.
        /// </param>
        public AudioInstance(Audio audio, int flags, int length) {
            this.audio = audio;
            this.flags = flags;
            this.length = length;
            // Starts as Stopped, so HasExpired is true until the first Update sees playback. The
            // first Update after playing starts raises a Stopped to Playing event.
            state = SoundState.Stopped;

            if (audio.Effect != null) {
                // attempt to create a strongly-referenced playback instance
                instance = audio.Effect.CreateSource(true);
            }
        }


        #region Properties

        /// <summary>
        ///   The axe audio definition this instance was created from.
        /// </summary>
        public Audio Audio
        {
            get
            {
                return audio;
            }
        }


        /// <summary>
        ///   The underlying, SunBurn SoundEffectInstance of this AudioInstance object.
        /// </summary>
        public SoundEffectSource Effect
        {
            get
            {
                return instance;
            }
        }


        /// <summary>
        ///   The latest state of the AudioInstance.
        /// </summary>
        public SoundState State
        {
            get
            {
                return state;
            }
        }


        /// <summary>
        ///   Determines if the AudioInstance ha sexpired and is no longer playing.
        /// </summary>
        public bool HasExpired
        {
            get
            {
                // A paused sound does not count as expired.
                return state == SoundState.Stopped;
            }
        }


        /// <summary>
        ///   The manual playback length in milliseconds.
        /// </summary>
        public int Length {
            get {
                return length;
            }
            set {
                length = value;
            }
        }


        /// <summary>
        ///   Returns the time the sound has been actively playing, relative to length.
        /// </summary>
        public int Time
        {
            get
            {
                return time;
            }
        }


        /// <summary>
        ///   Returns the flags of the Audio instance.
        /// </summary>
        public int Flags {
            get { return flags; }
        }


        /// <summary>
        ///   Determines if the AudioInstance contains any of the specified audio type flags.
        /// </summary>
        /// <param name="inputFlags">The flags to check for.</param>
        public bool HasFlags(int inputFlags)
        {
            // The single-argument form matches when any one of the given flags is set.
            return HasFlags(inputFlags, MatchType.AnyOf);
        }


        /// <summary>
        ///   Determines if the AudioInstance contains the specified audio type flags.
        /// </summary>
        /// <param name="inputFlags">The flags to check for.</param>
        /// <param name="match">The match type criteria that the flag must fulfill.</param>
        public bool HasFlags(int inputFlags, MatchType match)
        {
            return MatchTypeUtility.IsMatch(flags, inputFlags, match);
        }

        #endregion


        /// <summary>
        ///   Updates the internal state and tween of the State value
        /// </summary>
        /// <param name="gameTime">The current game time object.</param>
        public void Update(GameTime gameTime) {
            // without a sound effect there is nothing to play, so the instance stays stopped
            if (instance == null)
                return;

            // only advance the playback time of sounds that are playing
            if (instance.State == SoundState.Playing) {
                // A length of 0 leaves stopping to the sound itself. Time only grows while
                // Playing, so paused frames don't count. With length 1500 and 16 ms frames, the
                // sound stops on the 94th playing frame, at 1504 ms.
                if (length > 0) {
                    // add the current frame time
                    time += gameTime.ElapsedGameTime.Milliseconds;
                    if (time >= length)
                        instance.Stop(true);
                }
            }


            // process toggle even on sound effect instances
            SoundState playbackState = instance.State;
            // Fires only when the state differs from the one seen on the last Update. Handlers get
            // the new state first, then the previous one.
            if (playbackState != state && OnStateEvent != null)
                OnStateEvent(this, playbackState, state);
            
            // Stored even with no handlers, so State and HasExpired always reflect this frame's
            // playback.
            state = playbackState;
        }

    }
}
