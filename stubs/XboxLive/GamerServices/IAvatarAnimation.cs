// Stand-in for XNA 4.0's IAvatarAnimation (Microsoft.Xna.Framework.GamerServices): an animation
// that poses the 71 avatar bones at its current position.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.GamerServices
{
    public interface IAvatarAnimation
    {
        IList<Matrix> BoneTransforms { get; }

        TimeSpan CurrentPosition { get; set; }

        void Update(TimeSpan elapsedAnimationTime, bool loop);
    }
}
