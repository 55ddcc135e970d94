// Stand-in for SunBurn's FrameBuffers (BraveTo.SunBurn.Engine.Core): the renderer's off-screen
// buffers. SunBurn's renderer is not rebuilt, so none are made.
namespace BraveTo.SunBurn.Engine.Core
{
    public class FrameBuffers
    {
        public FrameBuffers(DetailPreference precisionMode, DetailPreference storageMode)
        {
        }
    }
}
