using BraveTo.SunBurn.Framework.Content;

namespace SkinnedModel
{
    /// <summary>
    /// Reads a SkinningData from an xnb content stream.
    /// </summary>
    public class SkinningDataReader : ContentTypeReader<SkinningData>
    {
        public override object Read(ContentBinaryReader reader)
        {
            return SkinningData.Read(reader);
        }
    }
}
