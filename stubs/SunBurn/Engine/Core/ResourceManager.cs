// Stand-in for SunBurn's resource manager (BraveTo.SunBurn.Engine.Core): holds the resources whose
// lifetime follows the scene interface.
using System.Collections.Generic;

namespace BraveTo.SunBurn.Engine.Core
{
    public class ResourceManager
    {
        private readonly List<object> owned = new List<object>();

        internal ResourceManager()
        {
        }

        public void AssignOwnership(object resource)
        {
            if (!owned.Contains(resource))
                owned.Add(resource);
        }
    }
}
