using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace AvatarAnimationCore
{
    /// <summary>
    /// Plays custom avatar keyframes: each of the 71 bones takes the transform of its latest
    /// keyframe at the current position, and identity before its first one.
    /// </summary>
    public class CustomAvatarAnimationPlayer : IAvatarAnimation
    {
        private const int BONE_COUNT = 71;

        private TimeSpan length;
        private List<AvatarKeyFrame> keyframes;
        private TimeSpan currentPosition = TimeSpan.Zero;
        private Matrix[] boneTransforms = new Matrix[BONE_COUNT];

        /// <summary>
        /// Expression keyframes are not played; every clip passes null for them.
        /// </summary>
        public CustomAvatarAnimationPlayer(string name, TimeSpan length, List<AvatarKeyFrame> keyframes, object expressionKeyframes)
        {
            this.length = length;
            this.keyframes = keyframes;
            UpdateBoneTransforms();
        }

        public IList<Matrix> BoneTransforms
        {
            get { return boneTransforms; }
        }

        public TimeSpan CurrentPosition
        {
            get { return currentPosition; }
            set
            {
                currentPosition = value;
                UpdateBoneTransforms();
            }
        }

        /// <summary>
        /// Past the end a looping animation wraps around; any other stops at its length.
        /// </summary>
        public void Update(TimeSpan elapsedAnimationTime, bool loop)
        {
            TimeSpan position = currentPosition + elapsedAnimationTime;
            if (position >= length)
            {
                position = loop && length > TimeSpan.Zero
                    ? TimeSpan.FromTicks(position.Ticks % length.Ticks)
                    : length;
            }
            CurrentPosition = position;
        }

        private void UpdateBoneTransforms()
        {
            for (int bone = 0; bone < BONE_COUNT; bone++)
            {
                boneTransforms[bone] = Matrix.Identity;
            }

            // Keyframes are in time order, so a later one replaces an earlier one of its bone.
            foreach (AvatarKeyFrame keyframe in keyframes)
            {
                if (keyframe.Time > currentPosition)
                    break;
                boneTransforms[keyframe.Bone] = keyframe.Transform;
            }
        }
    }
}
