// Stand-in for SunBurn's render manager (BraveTo.SunBurn.Engine.Core). SunBurn's 3D renderer is not
// rebuilt: rendering the scene draws nothing.
namespace BraveTo.SunBurn.Engine.Core
{
    public class RenderManager
    {
        internal RenderManager()
        {
        }

        public void Render()
        {
        }
    }
}
