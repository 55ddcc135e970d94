/*
 * Base hook for zombie behaviour, whose virtual Update does nothing.
 */
namespace GameLibrary
{
    public class ZombieAi
    {
        public virtual void Update(BraveTo.SunBurn.Framework.Core.GameTime gameTime, BraveTo.SunBurn.Framework.Primitives.Matrix view)
        {
        }
    }
}
