/*
 * Content readers that turn binary XNB data into avatar animation types for the engine's content
 * loader. Each reader accepts only an XnbFormatReader, throws otherwise, and allows background
 * loading. The clip reader reads a header and then a counted run of keyframes, using the same
 * per-frame field order as the single-keyframe reader. Every matrix is converted to the XNA type
 * through XnaMathUtil.toXnaMatrix.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework;
using BraveTo.SunBurn.Framework.Content;
using AvatarAnimationCore;


namespace AOTD_Xbox360Release
{
    public class CustomAvatarAnimationDataReader: ContentTypeReader<CustomAvatarAnimationData>
    {
        public override bool SupportsBackgroundLoading
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// The reads must match the order in which the data was written: name string, length as a
        /// double in seconds, a 32-bit keyframe count, then per keyframe a bone index, a matrix and
        /// a time in seconds. A count of zero or less gives the clip an empty keyframe list, not
        /// null.
        /// </summary>
        public override object Read(ContentBinaryReader input)
        {
            XnbFormatReader xnbReader = input as XnbFormatReader;
            if (xnbReader == null)
                throw new Exception("Reader requires an xnb file stream.");


            CustomAvatarAnimationData animation = new CustomAvatarAnimationData();
            animation.Name = xnbReader.ReadString();
            animation.Length = TimeSpan.FromSeconds(xnbReader.ReadDouble());

            int trackKeyframeCount = xnbReader.ReadInt32();
            List<AvatarKeyFrame> frameList = new List<AvatarKeyFrame>();
            for (int i = 0; i < trackKeyframeCount; i++)
            {
                AvatarKeyFrame frame = new AvatarKeyFrame();
                frame.Bone = xnbReader.ReadInt32();
                frame.Transform = XnaMathUtil.toXnaMatrix(xnbReader.ReadMatrix());
                frame.Time = TimeSpan.FromSeconds(xnbReader.ReadDouble());


                frameList.Add(frame);
            }
            animation.Keyframes = frameList;

            return animation;

        }
    }

    public class AvatarKeyFrameDataReader : ContentTypeReader<AvatarKeyFrame>
    {
        public override bool SupportsBackgroundLoading
        {
            get
            {
                return true;
            }
        }

        public override object Read(ContentBinaryReader input)
        {
            XnbFormatReader xnbReader = input as XnbFormatReader;
            if (xnbReader == null)
                throw new Exception("Reader requires an xnb file stream.");
            AvatarKeyFrame frame = new AvatarKeyFrame();
            frame.Bone = xnbReader.ReadInt32();
            frame.Transform = XnaMathUtil.toXnaMatrix(xnbReader.ReadMatrix());
            // This reader treats the time double as milliseconds, so a stored 500 becomes half a
            // second.
            frame.Time = TimeSpan.FromMilliseconds(xnbReader.ReadDouble());

            
            return frame;
        }
    }

    public class AvatarBlendedAnimationDataReader : ContentTypeReader<AvatarBlendedAnimation>
    {
        public override bool SupportsBackgroundLoading
        {
            get
            {
                return true;
            }
        }

        public override object Read(ContentBinaryReader input)
        {
            XnbFormatReader xnbReader = input as XnbFormatReader;
            if (xnbReader == null)
                throw new Exception("Reader requires an xnb file stream.");
            // Only the type check runs; no fields are read from the stream, so the result is a
            // default-constructed animation.
            return new AvatarBlendedAnimation();
        }
    }
}
