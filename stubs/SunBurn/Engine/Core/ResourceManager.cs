// Stand-in for SunBurn's resource manager (BraveTo.SunBurn.Engine.Core): takes the resources whose
// lifetime follows the scene interface; it keeps none, since it frees nothing.
namespace BraveTo.SunBurn.Engine.Core
{
    public class ResourceManager
    {
        internal ResourceManager()
        {
        }

        public void AssignOwnership(object resource)
        {
        }
    }
}
