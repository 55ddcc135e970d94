/*
 * Holds an animation's duration and its ordered keyframe list. A clip is built either directly
 * from both values or by Read, which deserializes one from a content stream. Read needs the
 * stream's reader to be an XnbFormatReader. It reads a TimeSpan duration, then an Int32 count,
 * then exactly that many keyframes in stored order.
 */
using System;
using System.Collections.Generic;
using BraveTo.SunBurn.Framework.Content;
namespace SkinnedModel
{
    public class AnimationClip
    {
        private TimeSpan _duration;
        private List<Keyframe> _keyframes;

        /// <summary>
        /// The list reference is stored as given, so later changes the caller makes to it show up
        /// in the clip.
        /// </summary>
        public AnimationClip(TimeSpan duration, List<Keyframe> keyframes)
        {
            Duration = duration;
            Keyframes = keyframes;
        }
        /// <summary>
        /// Used only by Read; both fields stay at their defaults until Read assigns them.
        /// </summary>
        private AnimationClip()
        { }

        public TimeSpan Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        /// <summary>
        /// The getter returns the live list itself, so callers can add or remove keyframes
        /// directly.
        /// </summary>
        public List<Keyframe> Keyframes
        {
            get { return _keyframes; }
            set { _keyframes = value; }
        }

        public static AnimationClip Read(ContentBinaryReader input)
        {
            // The as-cast yields null for any other reader type, which triggers the exception
            // below.
            var reader = input as XnbFormatReader;

            if (reader == null)
                throw new Exception("Reader requires an xnb file stream.");

            var clip = new AnimationClip();
            clip.Duration = reader.ReadObject<TimeSpan>();
            // The count prefix drives the loop; for example, a count of 3 reads three keyframes,
            // and a count of 0 leaves an empty list.
            int cnt = reader.ReadInt32();
            // The list is preallocated to the count, so adding the keyframes does not resize it.
            clip.Keyframes = new List<Keyframe>(cnt);

            for (int i = 0; i < cnt; i++)
            {
                 clip.Keyframes.Add(reader.ReadObject<Keyframe>());
            }
 
            return clip;
        }
    }
}
