// Stand-in for SunBurn's game program base (BraveTo.SunBurn.Framework.Core): what
// Platform.RunAsGameLoop.Run<T>() creates and drives. Every hook does nothing unless overridden.
using BraveTo.SunBurn.Framework.Graphics;

namespace BraveTo.SunBurn.Framework.Core
{
    public class GameProgram
    {
        /// <summary>
        /// Called once before the window and device exist, to choose the back buffer size.
        /// </summary>
        public virtual void OnPreparePresentationParameters(PresentationParameters parameters)
        {
        }

        /// <summary>
        /// Called once the graphics device exists, before the first Update.
        /// </summary>
        public virtual void OnPlatformInitializationComplete()
        {
        }

        public virtual void Update(GameTime gameTime)
        {
        }

        public virtual void Draw(GameTime gameTime)
        {
        }
    }
}
