/*
 * Holds the data needed to animate a skinned model: named animation clips, bind pose and inverse
 * bind pose matrices, and the skeleton hierarchy as a list of ints. It can be built through the
 * public constructor, or loaded by Read from a content stream using the private empty constructor.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using BraveTo.SunBurn.Framework.Primitives;
using BraveTo.SunBurn.Framework.Content;
using Microsoft.Xna.Framework.Content;
#endregion

namespace SkinnedModel
{
    public class SkinningData
    {
        #region Properties

        public Dictionary<string, AnimationClip> AnimationClips { get; set; }

        public List<Matrix> BindPose { get; set; }

        public List<Matrix> InverseBindPose { get; set; }

        public List<int> SkeletonHierarchy { get; set; }

        #region Constructors

        public SkinningData(Dictionary<string, AnimationClip> animationClips, List<Matrix> bindPose, List<Matrix> inverseBindPose, List<int> skeletonHierarchy)
        {
            AnimationClips = animationClips;
            BindPose = bindPose;
            InverseBindPose = inverseBindPose;
            SkeletonHierarchy = skeletonHierarchy;
        }

        #endregion

        #endregion

        private SkinningData()
        {
        }

        public static SkinningData Read(ContentBinaryReader input)
        {
            XnbFormatReader reader = input as XnbFormatReader;
            // ReadObject exists only on XnbFormatReader, so any other ContentBinaryReader is
            // rejected here.
            if (reader == null) throw new Exception("Reader requires an xnb file stream.");

            SkinningData skinningData = new SkinningData();

            // Fields are read in a fixed order: bind pose, inverse bind pose, hierarchy, then a
            // clip count followed by that many name and clip pairs. Reordering these calls would
            // misread the stream.
            skinningData.BindPose = reader.ReadObject<List<Matrix>>();
            skinningData.InverseBindPose = reader.ReadObject<List<Matrix>>();
            skinningData.SkeletonHierarchy = reader.ReadObject<List<int>>();

            int count = reader.ReadInt32();
            // The count only sizes the dictionary up front; a count of zero leaves an empty clip
            // dictionary.
            skinningData.AnimationClips = new Dictionary<string, AnimationClip>(count);

            for (int i = 0; i < count; i++)
            {
                string key = reader.ReadString();
                // Assigning through the indexer means a repeated name replaces the earlier clip
                // instead of throwing.
                skinningData.AnimationClips[key] = reader.ReadObject<AnimationClip>();
            }

            return skinningData;
        }
    }
}
