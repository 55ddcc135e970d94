// Stand-in for XNA 4.0's AvatarAnimation (Microsoft.Xna.Framework.GamerServices): a built-in
// animation without keyframe data, so every bone transform is the identity. Update moves the
// position on by the elapsed time, wrapping at Length when looping and stopping at either end
// otherwise.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class AvatarAnimation : IAvatarAnimation
    {
        public AvatarAnimation(AvatarAnimationPreset animationPreset)
        {
            // Stand1, the only preset, lasts four seconds.
            Length = TimeSpan.FromSeconds(4);
        }

        public IList<Matrix> BoneTransforms { get; } = Enumerable.Repeat(Matrix.Identity, 71).ToArray();

        public TimeSpan Length { get; }

        public TimeSpan CurrentPosition { get; set; }

        public void Update(TimeSpan elapsedAnimationTime, bool loop)
        {
            long ticks = CurrentPosition.Ticks + elapsedAnimationTime.Ticks;
            if (loop)
            {
                ticks = (ticks % Length.Ticks + Length.Ticks) % Length.Ticks;
            }
            else
            {
                ticks = Math.Clamp(ticks, 0, Length.Ticks);
            }
            CurrentPosition = new TimeSpan(ticks);
        }
    }
}
