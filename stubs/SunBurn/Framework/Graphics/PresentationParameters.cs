// Stand-in for SunBurn's PresentationParameters (BraveTo.SunBurn.Framework.Graphics): the back
// buffer size that GameLoop.Run gives MonoGame. XNA's default is 800x480.
namespace BraveTo.SunBurn.Framework.Graphics
{
    public class PresentationParameters
    {
        public PresentationParameters()
        {
            BackBufferWidth = 800;
            BackBufferHeight = 480;
        }

        public int BackBufferWidth { get; set; }

        public int BackBufferHeight { get; set; }
    }
}
