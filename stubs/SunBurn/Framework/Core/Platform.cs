// Stand-in for SunBurn's Platform (BraveTo.SunBurn.Framework.Core): the current platform, its
// graphics and input devices and its game loop. Creating one makes it Platform.Instance; disposing
// it clears Instance. Until GameLoop.Run opens a window, the graphics device has no MonoGame device
// and draws nothing, and the input device holds what a test gives it.
using System;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Input;

namespace BraveTo.SunBurn.Framework.Core
{
    public class Platform : IDisposable
    {
        protected Platform()
        {
            GraphicsDevice = new GraphicsDevice();
            InputDevice = new InputDevice(GraphicsDevice);
            RunAsGameLoop = new GameLoop(this);
            Instance = this;
        }

        public static Platform Instance { get; private set; }

        public GraphicsDevice GraphicsDevice { get; private set; }

        public InputDevice InputDevice { get; private set; }

        public GameLoop RunAsGameLoop { get; private set; }

        public virtual void Dispose()
        {
            if (Instance == this)
                Instance = null;
        }
    }
}
