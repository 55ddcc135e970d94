using BraveTo.SunBurn.Framework.Content;

namespace SkinnedModel
{
    /// <summary>
    /// Reads a AnimationClip from an xnb content stream.
    /// </summary>
    public class AnimationClipReader : ContentTypeReader<AnimationClip>
    {
        public override object Read(ContentBinaryReader reader)
        {
            return AnimationClip.Read(reader);
        }
    }
}
