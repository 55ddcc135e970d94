using BraveTo.SunBurn.Framework.Content;

namespace SkinnedModel
{
    /// <summary>
    /// Reads a Keyframe from an xnb content stream.
    /// </summary>
    public class KeyframeReader : ContentTypeReader<Keyframe>
    {
        public override object Read(ContentBinaryReader reader)
        {
            return Keyframe.Read(reader);
        }
    }
}
