/*
 * Builds a skinning-data .xnb by hand through Xnb, loads it with ContentDatabase and plays its
 * only clip with AnimationPlayer, checking the skin transforms against values worked out from the
 * keyframes. The constants are 1-based indices into the reader list given to the Xnb constructor,
 * so their order must match that list. Keyframe writes a tagged keyframe object, then a raw bone
 * index, then a tagged time in ticks and a tagged transform.
 */
using System;
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Primitives;
using SkinnedModel;
using Xunit;

namespace GameTests
{
    public class SkinnedModelTests
    {
        const int Skinning = 1, Matrices = 2, Ints = 3, Clip = 4, Time = 5, Frame = 6, Transform = 7;

        /// <summary>
        /// Writes a row-major matrix whose only movement is along Y, with y in the fourth row as
        /// the translation.
        /// </summary>
        static void Translation(Xnb x, float y)
        {
            x.Matrix(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, y, 0, 1);
        }

        static void Keyframe(Xnb x, int bone, double seconds, float y)
        {
            x.Object(Frame);
            x.W.Write(bone);
            x.Object(Time); x.W.Write(TimeSpan.FromSeconds(seconds).Ticks);
            x.Object(Transform); Translation(x, y);
        }

        [Fact]
        public void SkinningDataFileDrivesSkinTransformsOfATwoBoneClip()
        {
            Xnb x = new Xnb(
                "SkinnedModel.SkinningDataReader",
                "BraveTo.SunBurn.Framework.Content.ListReader`1[[BraveTo.SunBurn.Framework.Primitives.Matrix, SunBurn]]",
                "BraveTo.SunBurn.Framework.Content.ListReader`1[[System.Int32, System.Private.CoreLib]]",
                "SkinnedModel.AnimationClipReader",
                "BraveTo.SunBurn.Framework.Content.TimeSpanReader",
                "SkinnedModel.KeyframeReader",
                "BraveTo.SunBurn.Framework.Content.MatrixReader");
            x.Object(Skinning);
            // bind pose: the second bone sits one unit above the first
            x.Object(Matrices); x.W.Write(2); Translation(x, 0); Translation(x, 1);
            // The second list is the inverse of the bind pose, so its translations are the negated
            // bind translations, 0 and -1.
            x.Object(Matrices); x.W.Write(2); Translation(x, 0); Translation(x, -1);
            // Parent indices: bone 0 has no parent (-1) and bone 1 hangs from bone 0.
            x.Object(Ints); x.W.Write(2); x.W.Write(-1); x.W.Write(0);
            // One clip follows, written as its key and then the clip object.
            x.W.Write(1);
            x.W.Write("raise");
            x.Object(Clip);
            x.Object(Time); x.W.Write(TimeSpan.FromSeconds(1).Ticks);
            // Three keyframes follow: bone 0 at y 0 from the start, and bone 1 at y 1 at 0 s and
            // at y 2 at 0.5 s.
            x.W.Write(3);
            Keyframe(x, 0, 0, 0);
            Keyframe(x, 1, 0, 1);
            Keyframe(x, 1, 0.5, 2);

            SkinningData data = new ContentDatabase().Load<SkinningData>(x.Save("skinning", 0));
            AnimationPlayer player = new AnimationPlayer(data);
            player.StartClip(data.AnimationClips["raise"]);
            Matrix root = Matrix.CreateTranslation(10, 0, 0);

            player.Update(TimeSpan.FromSeconds(0.6), true, root);
            Assert.Equal(TimeSpan.FromSeconds(0.6), player.CurrentTime);
            // At 0.6 s bone 1 uses its 0.5 s keyframe (y 2), and its inverse bind of -1 with the
            // root's x of 10 gives (10, 1, 0), while bone 0 keeps the root's (10, 0, 0).
            Assert.Equal(new Vector3(10, 0, 0), player.GetSkinTransforms()[0].Translation);
            Assert.Equal(new Vector3(10, 1, 0), player.GetSkinTransforms()[1].Translation);

            // past the end the clip loops and replays from its first keyframes
            player.Update(TimeSpan.FromSeconds(0.5), true, root);
            // Adding 0.5 s to 0.6 s gives 1.1 s, which wraps over the 1 s duration to 0.1 s, where
            // bone 1 is back on its y 1 keyframe, so its skin transform is 1 - 1 = 0.
            Assert.Equal(TimeSpan.FromSeconds(0.1), player.CurrentTime);
            Assert.Equal(new Vector3(10, 0, 0), player.GetSkinTransforms()[1].Translation);
        }
    }
}
