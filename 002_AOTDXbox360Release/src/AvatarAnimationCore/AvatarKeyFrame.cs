using System;
using Microsoft.Xna.Framework;

namespace AvatarAnimationCore
{
    /// <summary>
    /// The transform of one avatar bone from a point in time of a custom animation.
    /// </summary>
    public class AvatarKeyFrame
    {
        public int Bone { get; set; }

        public Matrix Transform { get; set; }

        public TimeSpan Time { get; set; }
    }
}
