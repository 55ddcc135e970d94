using System.Collections.Generic;
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Primitives;

namespace GameLibrary.Axe.Audio
{
    /// <summary>
    /// Starts sounds and keeps the playing instances until they expire. 3D sounds fade out with
    /// distance from the listener and pan toward the emitter's side.
    /// </summary>
    public class AudioManager
    {
        /// <summary>
        /// Past this distance a 3D sound is silent.
        /// </summary>
        public const float HEARING_DISTANCE = 60f;

        private static List<AudioInstance> instances = new List<AudioInstance>();
        private List<AudioInstance> expired = new List<AudioInstance>();

        /// <summary>
        /// Loads the sound of every audio in the given contexts.
        /// </summary>
        public void LoadContent(ContentDatabase content, params AudioContext[] contexts)
        {
            foreach (AudioContext context in contexts)
            {
                foreach (Audio audio in context.Audio)
                {
                    audio.LoadContent(content);
                }
            }
        }

        public static AudioInstance Play(Audio audio, int flags = 0)
        {
            AudioInstance instance = audio.NewInstance(flags);
            instance.Effect.Play();
            instances.Add(instance);
            return instance;
        }

        /// <summary>
        /// Volume falls linearly from 1 at the listener to 0 at HEARING_DISTANCE; pan follows the
        /// emitter's X offset over the same distance.
        /// </summary>
        public static AudioInstance Play3d(Vector3 listenerPosition, Vector3 emitterPosition, Audio audio, int flags = 0, bool loop = false)
        {
            AudioInstance instance = Play(audio, flags);
            float distance = (emitterPosition - listenerPosition).Length();
            instance.Effect.Volume = MathHelper.Clamp(1 - distance / HEARING_DISTANCE, 0, 1);
            instance.Effect.Pan = MathHelper.Clamp((emitterPosition.X - listenerPosition.X) / HEARING_DISTANCE, -1, 1);
            instance.Effect.Looped = loop;
            return instance;
        }

        public void Update(GameTime gameTime)
        {
            foreach (AudioInstance instance in instances)
            {
                instance.Update(gameTime);
                if (instance.HasExpired)
                {
                    expired.Add(instance);
                }
            }
            foreach (AudioInstance instance in expired)
            {
                instances.Remove(instance);
            }
            expired.Clear();
        }
    }
}
