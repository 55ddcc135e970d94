// Stand-in for SunBurn's content type readers (BraveTo.SunBurn.Framework.Content). An .xnb file
// names its readers by type; XnbFormatReader creates them and calls Read.
namespace BraveTo.SunBurn.Framework.Content
{
    public abstract class ContentTypeReader
    {
        public virtual bool SupportsBackgroundLoading
        {
            get { return false; }
        }

        public abstract object Read(ContentBinaryReader reader);
    }

    public abstract class ContentTypeReader<T> : ContentTypeReader
    {
        protected ContentTypeReader()
        {
        }
    }
}
