// Stand-in for SunBurn's XNAPlatform (BraveTo.SunBurn.Framework.Driver.Xna): the platform that
// runs on MonoGame here. Creating it sets Platform.Instance.
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics;

namespace BraveTo.SunBurn.Framework.Driver.Xna
{
    public class XNAPlatform : Platform
    {
        /// <summary>
        /// The profile is not used: MonoGame picks its own device profile.
        /// </summary>
        public XNAPlatform(GraphicsProfile profile)
        {
        }
    }
}
