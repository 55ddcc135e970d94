// Stand-in for SunBurn's XnbFormatReader (BraveTo.SunBurn.Framework.Content). Reads XNA's .xnb
// layout: "XNB", platform, version, flags, file size; the type readers (7-bit count, then name and
// version each); the shared resource count (7-bit); the primary object; the shared resources.
// Objects start with a 7-bit reader index, 0 meaning null. Each reader is found by the type name
// that the file gives, among the loaded assemblies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BraveTo.SunBurn.Framework.Primitives;

namespace BraveTo.SunBurn.Framework.Content
{
    public class XnbFormatReader : ContentBinaryReader
    {
        /// <summary>
        /// The built-in readers of the value types that lists hold.
        /// </summary>
        private static readonly Dictionary<Type, ContentTypeReader> valueReaders = new Dictionary<Type, ContentTypeReader>
        {
            { typeof(int), new Int32Reader() },
            { typeof(Matrix), new MatrixReader() },
            { typeof(TimeSpan), new TimeSpanReader() },
        };

        private ContentTypeReader[] readers;
        private List<KeyValuePair<int, Action<object>>> fixups = new List<KeyValuePair<int, Action<object>>>();

        public XnbFormatReader(Stream input)
            : base(input)
        {
        }

        internal T ReadAsset<T>()
        {
            if (ReadByte() != 'X' || ReadByte() != 'N' || ReadByte() != 'B')
                throw new InvalidDataException("Not an xnb file.");
            ReadByte();
            ReadByte();
            if ((ReadByte() & 0x80) != 0)
                throw new InvalidDataException("Compressed xnb files are not supported.");
            ReadUInt32();

            readers = new ContentTypeReader[Read7BitEncodedInt()];
            for (int i = 0; i < readers.Length; i++)
            {
                readers[i] = (ContentTypeReader)Activator.CreateInstance(FindType(ReadString()));
                ReadInt32();
            }

            int sharedCount = Read7BitEncodedInt();
            T asset = ReadObject<T>();

            object[] shared = new object[sharedCount];
            for (int i = 0; i < sharedCount; i++)
                shared[i] = ReadObject<object>();
            foreach (KeyValuePair<int, Action<object>> fixup in fixups)
                fixup.Value(shared[fixup.Key]);

            return asset;
        }

        public T ReadObject<T>()
        {
            int index = Read7BitEncodedInt();
            if (index == 0)
                return default(T);
            return (T)readers[index - 1].Read(this);
        }

        public override void ReadSharedResource<T>(Action<T> fixup)
        {
            int id = Read7BitEncodedInt();
            if (id != 0)
                fixups.Add(new KeyValuePair<int, Action<object>>(id - 1, delegate(object value) { fixup((T)value); }));
        }

        public Matrix ReadMatrix()
        {
            Matrix m = new Matrix();
            m.M11 = ReadSingle(); m.M12 = ReadSingle(); m.M13 = ReadSingle(); m.M14 = ReadSingle();
            m.M21 = ReadSingle(); m.M22 = ReadSingle(); m.M23 = ReadSingle(); m.M24 = ReadSingle();
            m.M31 = ReadSingle(); m.M32 = ReadSingle(); m.M33 = ReadSingle(); m.M34 = ReadSingle();
            m.M41 = ReadSingle(); m.M42 = ReadSingle(); m.M43 = ReadSingle(); m.M44 = ReadSingle();
            return m;
        }

        public BoundingSphere ReadBoundingSphere()
        {
            Vector3 center = new Vector3(ReadSingle(), ReadSingle(), ReadSingle());
            return new BoundingSphere(center, ReadSingle());
        }

        /// <summary>
        /// A value read without a reader index, as list elements of a value type are stored.
        /// </summary>
        internal T ReadRaw<T>()
        {
            ContentTypeReader reader;
            if (!valueReaders.TryGetValue(typeof(T), out reader))
                return ReadObject<T>();
            return (T)reader.Read(this);
        }

        /// <summary>
        /// "Name`1[[Argument, Assembly]], Assembly": the assembly parts are ignored.
        /// </summary>
        private static Type FindType(string name)
        {
            string[] arguments = new string[0];
            int open = name.IndexOf('[');
            if (open >= 0)
            {
                string inner = name.Substring(open + 1, name.LastIndexOf(']') - open - 1);
                arguments = inner.Split(new[] { "],[" }, StringSplitOptions.None)
                    .Select(a => a.Trim('[', ']').Split(',')[0].Trim()).ToArray();
                name = name.Substring(0, open);
            }
            name = name.Split(',')[0].Trim();

            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(name, false))
                .FirstOrDefault(t => t != null) ?? Type.GetType(name, false);
            if (type == null)
                throw new InvalidDataException("Content type reader not found: " + name);
            if (arguments.Length > 0)
                type = type.MakeGenericType(arguments.Select(FindType).ToArray());
            return type;
        }
    }
}
