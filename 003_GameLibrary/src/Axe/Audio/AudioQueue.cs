using System;
using System.Linq;

namespace GameLibrary.Axe.Audio
{
    /// <summary>
    /// Helper class for queuing copies of Audio instances where
    /// the instances are returned in a shuffled order that is
    /// reshuffled each time the queue wraps around.
    /// </summary>
    public class AudioQueue : AudioInstanceFactory
    {
        /// <summary>
        /// An empty array makes GetAudio divide by zero.
        /// </summary>
        private Audio[] audio;
        /// <summary>
        /// Always a permutation of audio indices, so each sound plays once per pass through the
        /// queue.
        /// </summary>
        private int[] pointers;
        /// <summary>
        /// Starts at -1 so the first call lands on 0 and shuffles before the first pick.
        /// </summary>
        private int index;

        /// <summary>
        /// One shared Random avoids queues created at nearly the same time getting equal time-based
        /// seeds.
        /// </summary>
        static private Random random = new Random();

        /// <summary>
        /// Constructor for using an array of audio instances.
        /// </summary>
        /// <param name="audio">array of audio instances</param>
        public AudioQueue(params Audio[] audio)
        {
            // set audio array
            this.audio = audio;
            // set initial    index (limited to max over num of audio instances)
            index = -1;
            // create and initialize pointers
            pointers = new int[audio.Length];
            for (int x = 0; x < audio.Length; x++)
            {
                pointers[x] = x;
            }
        }

        /// <summary>
        /// Gets the next audio instance in the queue.
        /// </summary>
        /// <returns>audio instance</returns>
        public Audio GetAudio()
        {
            // increase index (and limit to max)
            index = ++index % audio.Length;
    
            // if 0  index shuffle pointer values
            if (index == 0)
            {
                // iterate forward from 0 to (MAX-1)
                for (int x = 0; x < audio.Length; x++)
                {
                    // select a random index within array limits
                    int r = random.Next(audio.Length);
                    // swap pointer values
                    int p = pointers[x];
                    // Swapping with any position keeps the array a permutation. The last sound of
                    // one pass can still be the first sound of the next.
                    pointers[x] = pointers[r];
                    pointers[r] = p;
                }
            }
            // return audio instance at index pointer's value
            return audio[pointers[index]];
        }

        /// <summary>
        /// Implementation of the AudioInstanceFactory 
        /// NewInstance() method that returns the 
        /// AudioInstance mapped by this queue.
        /// </summary>
        /// <param name="flags">flags</param>
        /// <returns>audio</returns>
        public AudioInstance NewInstance(int flags)
        {
            // Every call advances the queue by one.
            return GetAudio().NewInstance(flags);
        }

        /// <summary>
        /// Gets the array of audio instances.
        /// </summary>
        public Audio[] Audio
        {
            get
            {
                return audio;
            }
        }
    }
}
