/*
 * Tests the game audio through its public calls: a queue that gives out each sound once per pass
 * in a shuffled order, 3D playback whose volume and pan follow the emitter's distance and side
 * from the listener, and played sounds expiring after their length. Loaded makes sounds with their
 * content loaded, and the playback tests use it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveTo.SunBurn.Framework.Audio;
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Primitives;
using GameLibrary.Axe.Audio;
using Xunit;

namespace GameTests
{
    public class AudioTests
    {
        /// <summary>
        /// Loads the sound's content from a fresh database. The last test sets this against a sound
        /// that was never loaded.
        /// </summary>
        static Audio Loaded(string name, int length)
        {
            Audio audio = new Audio(name, length);
            audio.LoadContent(new ContentDatabase());
            return audio;
        }

        [Fact]
        public void QueuePlaysEverySoundOncePerPassInAShuffledOrder()
        {
            Audio[] sounds = { new Audio("a", 1), new Audio("b", 1), new Audio("c", 1), new Audio("d", 1) };
            AudioQueue queue = new AudioQueue(sounds);
            HashSet<string> orders = new HashSet<string>();

            for (int pass = 0; pass < 50; pass++)
            {
                // Four picks make one pass over the four sounds, and Distinct checks that none
                // repeats within the pass.
                Audio[] picked = Enumerable.Range(0, 4).Select(i => queue.GetAudio()).ToArray();
                Assert.Equal(4, picked.Distinct().Count());
                // Each order is kept as indexes into sounds, such as "2,0,3,1". More than one
                // distinct order over 50 passes shows the queue shuffles.
                orders.Add(string.Join(",", picked.Select(a => Array.IndexOf(sounds, a))));
            }
            Assert.True(orders.Count > 1);
        }

        [Fact]
        public void ThreeDimensionalSoundFadesWithDistanceAndPansToTheEmittersSide()
        {
            Audio grunt = Loaded("Audio\\Grunt1", 250);
            Vector3 listener = new Vector3(10, 0, 10);

            // The expected values fit a linear falloff over 60 units: 30 units to the right gives
            // volume 1-30/60=0.5 and pan 30/60=0.5, and 15 units to the left gives 0.75 and -0.25.
            SoundEffectSource right = AudioManager.Play3d(listener, new Vector3(40, 0, 10), grunt).Effect;
            Assert.Equal(0.5f, right.Volume, 3);
            Assert.Equal(0.5f, right.Pan, 3);

            SoundEffectSource left = AudioManager.Play3d(listener, new Vector3(-5, 0, 10), grunt, GameLibrary.GameAudio.Zombie, true).Effect;
            Assert.Equal(0.75f, left.Volume, 3);
            Assert.Equal(-0.25f, left.Pan, 3);
            Assert.True(left.Looped);

            // At 90 units the emitter is past that range, so the volume is 0, yet the sound still
            // reports Playing.
            SoundEffectSource far = AudioManager.Play3d(listener, new Vector3(10, 0, 100), grunt).Effect;
            Assert.Equal(0f, far.Volume, 3);
            Assert.Equal(SoundState.Playing, far.State);
        }

        [Fact]
        public void PlayedSoundStopsAfterItsLength()
        {
            AudioManager manager = new AudioManager();
            AudioInstance shot = AudioManager.Play(Loaded("Audio\\pistol-shot", 250), GameLibrary.GameAudio.Player);

            // 200 ms is short of the 250 ms length. The 300 ms total passes it, and expiry is
            // asserted only after one more 16 ms update.
            manager.Update(new GameTime(TimeSpan.FromMilliseconds(200)));
            Assert.Equal(SoundState.Playing, shot.State);
            manager.Update(new GameTime(TimeSpan.FromMilliseconds(100)));
            manager.Update(new GameTime(TimeSpan.FromMilliseconds(16)));
            Assert.True(shot.HasExpired);

            // a sound never loaded has nothing to play
            AudioInstance unloaded = new Audio("Audio\\pistol-shot", 250).NewInstance(2);
            unloaded.Update(new GameTime(TimeSpan.FromMilliseconds(16)));
            Assert.True(unloaded.HasExpired);
        }
    }
}
