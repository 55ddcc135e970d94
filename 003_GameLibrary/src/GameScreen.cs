using BraveTo.SunBurn.Framework.Core;

namespace GameLibrary
{
    /// <summary>
    /// A screen the program runs as a whole: it loads its content and is updated and drawn each
    /// frame while it is current.
    /// </summary>
    public abstract class GameScreen
    {
        public virtual void LoadContent() { }

        public virtual void UnloadContent() { }

        public virtual void Update(GameTime gameTime) { }

        public virtual void Draw(GameTime gameTime) { }
    }
}
