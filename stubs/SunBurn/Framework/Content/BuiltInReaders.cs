// Stand-in for SunBurn's readers of built-in types (BraveTo.SunBurn.Framework.Content), in XNA's
// layout. A list holds an Int32 count, then its elements: value types raw, others with a reader
// index.
using System;
using System.Collections.Generic;
using BraveTo.SunBurn.Framework.Primitives;

namespace BraveTo.SunBurn.Framework.Content
{
    public class StringReader : ContentTypeReader<string>
    {
        public override object Read(ContentBinaryReader reader)
        {
            return reader.ReadString();
        }
    }

    public class Int32Reader : ContentTypeReader<int>
    {
        public override object Read(ContentBinaryReader reader)
        {
            return reader.ReadInt32();
        }
    }

    public class TimeSpanReader : ContentTypeReader<TimeSpan>
    {
        public override object Read(ContentBinaryReader reader)
        {
            return new TimeSpan(reader.ReadInt64());
        }
    }

    public class MatrixReader : ContentTypeReader<Matrix>
    {
        public override object Read(ContentBinaryReader reader)
        {
            return ((XnbFormatReader)reader).ReadMatrix();
        }
    }

    public class ListReader<T> : ContentTypeReader<List<T>>
    {
        public override object Read(ContentBinaryReader reader)
        {
            XnbFormatReader xnb = (XnbFormatReader)reader;
            int count = reader.ReadInt32();
            List<T> list = new List<T>(count);
            // Only int, Matrix and TimeSpan are read raw here; other value-type elements expect a
            // reader index, whereas XNA stores every value type raw.
            for (int i = 0; i < count; i++)
                list.Add(xnb.ReadRaw<T>());
            return list;
        }
    }
}
