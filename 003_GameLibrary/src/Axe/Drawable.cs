/*
 * Interface that groups content loading with Update and Draw calls, each of which takes a
 * GameTime.
 */
using BraveTo.SunBurn.Framework.Core;
namespace GameLibrary.Axe
{
    public interface Drawable
    {
        void LoadContent();
        void Update(GameTime gameTime);
        void Draw(GameTime gameTime);
    }

// end of namespace axe
}
