// Stand-in for SunBurn's game loop (BraveTo.SunBurn.Framework.Core), reached as
// Platform.RunAsGameLoop. Run<T>() opens a MonoGame window and drives the program until Exit().
using BraveTo.SunBurn.Framework.Graphics;

namespace BraveTo.SunBurn.Framework.Core
{
    public class GameLoop
    {
        private readonly Platform platform;
        private GameLoopHost host;

        internal GameLoop(Platform platform)
        {
            this.platform = platform;
        }

        /// <summary>
        /// Whether the window has focus while the loop runs; true when no loop runs (tests).
        /// </summary>
        public bool IsActive
        {
            get { return host == null || host.IsActive; }
        }

        /// <summary>
        /// Creates the program, lets it choose the back buffer size, then runs it in a window.
        /// Blocks until Exit() is called or the window is closed.
        /// </summary>
        public void Run<T>() where T : GameProgram, new()
        {
            T program = new T();
            PresentationParameters parameters = new PresentationParameters();
            program.OnPreparePresentationParameters(parameters);
            try
            {
                using (host = new GameLoopHost(platform, program, parameters))
                    host.Run();
            }
            finally
            {
                host = null;
                platform.GraphicsDevice.Attach(null);
            }
        }

        /// <summary>
        /// True once Exit has been called.
        /// </summary>
        public bool IsExiting { get; private set; }

        /// <summary>
        /// Ends the running loop after the current frame. Without a running loop (tests) it only
        /// marks the loop as exiting.
        /// </summary>
        public void Exit()
        {
            IsExiting = true;
            if (host != null)
                host.Exit();
        }
    }
}
