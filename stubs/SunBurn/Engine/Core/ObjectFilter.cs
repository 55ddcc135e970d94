// Stand-in for SunBurn's ObjectFilter (BraveTo.SunBurn.Engine.Core). The stand-in's entities have
// no kinds to tell apart, so every entity belongs to every group of All; a filter with none of
// those bits finds nothing.
using System;

namespace BraveTo.SunBurn.Engine.Core
{
    [Flags]
    public enum ObjectFilter
    {
        All = 0xFFFF
    }
}
