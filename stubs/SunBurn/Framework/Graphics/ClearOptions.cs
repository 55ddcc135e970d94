// Stand-in for SunBurn's ClearOptions (BraveTo.SunBurn.Framework.Graphics); values as MonoGame's.
using System;

namespace BraveTo.SunBurn.Framework.Graphics
{
    [Flags]
    public enum ClearOptions
    {
        Target = 1,
        DepthBuffer = 2,
        Stencil = 4
    }
}
