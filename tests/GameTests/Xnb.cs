/*
 * Assembles an .xnb in memory: the body is written first through W, then Save puts the header and
 * reader table in front of it and writes the file under Content/Tests. The three test readers
 * return empty buffers and effects without reading any bytes, so a file that names them carries no
 * data for them.
 */
using System.IO;
using System.Text;
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Graphics.Buffers;
using BraveTo.SunBurn.Framework.Graphics.Effects;

namespace GameTests
{
    /// <summary>
    /// Writes an .xnb file in XNA's layout under the test's Content folder: the caller writes the
    /// primary object and the shared resources through W, naming readers by their 1-based index.
    /// </summary>
    class Xnb
    {
        private readonly string[] readers;
        private readonly MemoryStream body = new MemoryStream();
        public readonly BinaryWriter W;

        public Xnb(params string[] readers)
        {
            this.readers = readers;
            W = new BinaryWriter(body, Encoding.UTF8);
        }

        public void Object(int reader)
        {
            // Reader indices are written as 7-bit encoded ints, the same encoding Save uses for
            // its counts.
            W.Write7BitEncodedInt(reader);
        }

        public void Matrix(params float[] m)
        {
            for (int i = 0; i < 16; i++)
                W.Write(m.Length == 16 ? m[i] : (i % 5 == 0 ? 1f : 0f));
        }

        public string Save(string name, int sharedResources)
        {
            MemoryStream file = new MemoryStream();
            BinaryWriter w = new BinaryWriter(file, Encoding.UTF8);
            // The signature comes first, then two single bytes, then a 4-byte size that starts at
            // 0 and is filled in at the end.
            w.Write(Encoding.ASCII.GetBytes("XNBw"));
            w.Write((byte)5);
            w.Write((byte)0);
            w.Write(0u);
            w.Write7BitEncodedInt(readers.Length);
            foreach (string reader in readers)
            {
                w.Write(reader);
                // Each reader name is followed by a 32-bit version of 0.
                w.Write(0);
            }
            // The shared resource count comes before the body, so the caller must already have
            // written that many resources through W.
            w.Write7BitEncodedInt(sharedResources);
            w.Write(body.ToArray());
            // Offset 6 is past the 4 signature bytes and the two single bytes, and the total file
            // length goes there.
            w.Seek(6, SeekOrigin.Begin);
            w.Write((uint)file.Length);
            string path = Path.Combine(System.AppContext.BaseDirectory, "Content", "Tests", name + ".xnb");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, file.ToArray());
            // The returned name is relative to the Content folder and has no extension, the form
            // passed to ContentDatabase.Load.
            return "Tests/" + name;
        }
    }

    public class TestVertexBufferReader : ContentTypeReader<VertexBuffer>
    {
        public override object Read(ContentBinaryReader reader) { return new VertexBuffer(); }
    }

    public class TestIndexBufferReader : ContentTypeReader<IndexBuffer>
    {
        public override object Read(ContentBinaryReader reader) { return new IndexBuffer(); }
    }

    public class TestEffectReader : ContentTypeReader<Effect>
    {
        public override object Read(ContentBinaryReader reader) { return new Effect(); }
    }
}
