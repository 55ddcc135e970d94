using System;
using System.Collections.Generic;

namespace AvatarAnimationCore
{
    /// <summary>
    /// A custom avatar animation as loaded from content: its name, length and keyframes in time
    /// order.
    /// </summary>
    public class CustomAvatarAnimationData
    {
        public string Name { get; set; }

        public TimeSpan Length { get; set; }

        public List<AvatarKeyFrame> Keyframes { get; set; }
    }
}
