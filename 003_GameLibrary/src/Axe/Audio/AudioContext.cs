/*
 * Builds one flat list of Audio objects from a mixed argument array. Each Audio argument is added
 * directly, and each AudioBank or AudioQueue argument adds every entry of its Audio collection, in
 * order. Arguments of any other type, including null, are skipped without error.
 */
using Microsoft.Xna.Framework.Audio;
using System.Collections.Generic;

namespace GameLibrary.Axe.Audio
{
    public class AudioContext
    {
        private List<Audio> audioList = new List<Audio>();
        public AudioContext(params object[] audioArray)
        {
            foreach (var item in audioArray)
            {
                if (item is Audio)
                {
                    Audio audio = (Audio)item;
                    audioList.Add(audio);
                }

                else if (item is AudioBank)
                {
                    AudioBank audioBank = (AudioBank)item;
                    foreach (var audio in audioBank.Audio)
                    {
                        audioList.Add(audio);
                    }
                }

                else if (item is AudioQueue)
                {
                    AudioQueue audioQueue = (AudioQueue)item;
                    foreach (var audio in audioQueue.Audio)
                    {
                        audioList.Add(audio);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the internal list itself, not a copy, so anything a caller adds or removes
        /// changes this context.
        /// </summary>
        public List<Audio> Audio
        {
            get
            {
                return audioList;
            }
        }
    }
}
