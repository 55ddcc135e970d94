// Stand-in for SunBurn's ContentBinaryReader (BraveTo.SunBurn.Framework.Content): a binary reader
// over an asset stream. Shared resources exist only in .xnb files, which XnbFormatReader reads.
using System;
using System.IO;

namespace BraveTo.SunBurn.Framework.Content
{
    public class ContentBinaryReader : BinaryReader
    {
        public ContentBinaryReader(Stream input)
            : base(input)
        {
        }

        public virtual void ReadSharedResource<T>(Action<T> fixup)
        {
            throw new NotSupportedException("Shared resources need an xnb file stream.");
        }
    }
}
