// Stand-in for SunBurn's DefaultEffect reader (BraveTo.SunBurn.Framework.Content): lets a model
// part in an .xnb file carry a DefaultEffect as a shared resource. It reads nothing from the
// stream: the effect starts with its default settings.
using BraveTo.SunBurn.Framework.Graphics.Effects;

namespace BraveTo.SunBurn.Framework.Content
{
    public class DefaultEffectReader : ContentTypeReader<DefaultEffect>
    {
        public override object Read(ContentBinaryReader reader)
        {
            return new DefaultEffect();
        }
    }
}
