using System;
using BraveTo.SunBurn.Framework.Primitives;

namespace SkinnedModel
{
    /// <summary>
    /// Plays an animation clip on a skinned model: turns the clip's keyframes into bone
    /// transforms relative to each parent, then into world transforms through the skeleton
    /// hierarchy, then into skinning transforms with the inverse bind pose. Clips loop.
    /// </summary>
    public class AnimationPlayer
    {
        private AnimationClip currentClipValue;
        private TimeSpan currentTimeValue;
        private int currentKeyframe;

        private SkinningData skinningDataValue;

        private Matrix[] boneTransforms;
        private Matrix[] worldTransforms;
        private Matrix[] skinTransforms;

        public AnimationPlayer(SkinningData skinningData)
        {
            skinningDataValue = skinningData;

            boneTransforms = new Matrix[skinningData.BindPose.Count];
            worldTransforms = new Matrix[skinningData.BindPose.Count];
            skinTransforms = new Matrix[skinningData.BindPose.Count];
        }

        public TimeSpan CurrentTime
        {
            get { return currentTimeValue; }
        }

        /// <summary>
        /// Starts the clip from its beginning, with every bone in its bind pose.
        /// </summary>
        public void StartClip(AnimationClip clip)
        {
            currentClipValue = clip;
            currentTimeValue = TimeSpan.Zero;
            currentKeyframe = 0;

            skinningDataValue.BindPose.CopyTo(boneTransforms, 0);
        }

        public void Update(TimeSpan time, bool relativeToCurrentTime, Matrix rootTransform)
        {
            UpdateBoneTransforms(time, relativeToCurrentTime);
            UpdateWorldTransforms(rootTransform);
            UpdateSkinTransforms();
        }

        /// <summary>
        /// Applies every keyframe up to the new time. Going back in time replays the clip from its
        /// start.
        /// </summary>
        private void UpdateBoneTransforms(TimeSpan time, bool relativeToCurrentTime)
        {
            if (relativeToCurrentTime)
            {
                time += currentTimeValue;

                // Wrap past the end, so the clip loops.
                if (currentClipValue.Duration > TimeSpan.Zero)
                {
                    while (time >= currentClipValue.Duration)
                        time -= currentClipValue.Duration;
                }
            }

            if (time < currentTimeValue)
            {
                currentKeyframe = 0;
                skinningDataValue.BindPose.CopyTo(boneTransforms, 0);
            }

            currentTimeValue = time;

            while (currentKeyframe < currentClipValue.Keyframes.Count)
            {
                Keyframe keyframe = currentClipValue.Keyframes[currentKeyframe];

                // Keyframes are in time order; stop at the first one still ahead.
                if (keyframe.Time > currentTimeValue)
                    break;

                boneTransforms[keyframe.Bone] = keyframe.Transform;
                currentKeyframe++;
            }
        }

        private void UpdateWorldTransforms(Matrix rootTransform)
        {
            // The root bone hangs off the root transform, every other bone off its parent, which
            // the hierarchy lists before it.
            worldTransforms[0] = boneTransforms[0] * rootTransform;

            for (int bone = 1; bone < worldTransforms.Length; bone++)
            {
                int parentBone = skinningDataValue.SkeletonHierarchy[bone];
                worldTransforms[bone] = boneTransforms[bone] * worldTransforms[parentBone];
            }
        }

        private void UpdateSkinTransforms()
        {
            for (int bone = 0; bone < skinTransforms.Length; bone++)
            {
                skinTransforms[bone] = skinningDataValue.InverseBindPose[bone] * worldTransforms[bone];
            }
        }

        public Matrix[] GetSkinTransforms()
        {
            return skinTransforms;
        }
    }
}
