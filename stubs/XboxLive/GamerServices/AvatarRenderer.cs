// Stand-in for XNA 4.0's AvatarRenderer (Microsoft.Xna.Framework.GamerServices). Nothing is drawn
// and the renderer is always Ready. The skeleton is the stand-in's own: 71 bones with an identity
// bind pose, the root (bone 0) without a parent (-1) and every other bone's parent at a lower
// index. The matrices and lights keep what the game sets.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class AvatarRenderer
    {
        private static readonly int[] parentBones =
        {
            -1,                             // 0 root
            0, 0, 0,                        // 1 lower back, 2-3 upper legs (left, right)
            1,                              // 4 upper back
            2, 3,                           // 5-6 lower legs
            4, 4, 4,                        // 7 neck, 8-9 collars
            5, 6,                           // 10-11 ankles
            8, 9,                           // 12-13 shoulders
            7,                              // 14 head
            10, 11,                         // 15-16 toes
            12, 13,                         // 17-18 elbows
            17, 18,                         // 19-20 wrists
            19, 20,                         // 21 left hand, 22 right hand
            21, 21, 21, 21, 21,             // 23-27 left finger roots
            22, 22, 22, 22, 22,             // 28-32 right finger roots
            23, 24, 25, 26, 27,             // 33-37 left finger middles
            28, 29, 30, 31, 32,             // 38-42 right finger middles
            33, 34, 35, 36, 37,             // 43-47 left finger tips
            21, 22,                         // 48 left hand prop, 49 right hand prop
            38, 39, 40, 41, 42,             // 50-54 right finger tips
            14, 14, 14, 56, 57,             // 55 jaw, 56-57 eyes, 58-59 eyelids
            14, 14, 14, 55,                 // 60-61 brows, 62 upper lip, 63 lower lip
            14, 64, 14, 14, 14,             // 64 hair, 65 back hair, 66-67 ears, 68 nose
            1, 1,                           // 69-70 front and back of clothing
        };

        private static readonly Matrix[] bindPose = Enumerable.Repeat(Matrix.Identity, 71).ToArray();

        public AvatarRenderer(AvatarDescription avatarDescription)
        {
            World = Matrix.Identity;
            View = Matrix.Identity;
            Projection = Matrix.Identity;
        }

        public IList<Matrix> BindPose
        {
            get { return bindPose; }
        }

        public IList<int> ParentBones
        {
            get { return parentBones; }
        }

        public AvatarRendererState State
        {
            get { return AvatarRendererState.Ready; }
        }

        public Matrix World { get; set; }

        public Matrix View { get; set; }

        public Matrix Projection { get; set; }

        public Vector3 AmbientLightColor { get; set; }

        public Vector3 LightColor { get; set; }

        public Vector3 LightDirection { get; set; }

        public void Draw(IAvatarAnimation animation)
        {
        }
    }
}
