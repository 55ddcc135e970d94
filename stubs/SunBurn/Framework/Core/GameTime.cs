// Stand-in for SunBurn's GameTime (BraveTo.SunBurn.Framework.Core): the time since the last frame.
// The game loop fills it from MonoGame's GameTime; tests build it themselves.
using System;

namespace BraveTo.SunBurn.Framework.Core
{
    public class GameTime
    {
        public GameTime(TimeSpan elapsedGameTime)
        {
            ElapsedGameTime = elapsedGameTime;
        }

        public TimeSpan ElapsedGameTime { get; private set; }
    }
}
