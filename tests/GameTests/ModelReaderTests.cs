/*
 * Builds XNB model files by hand with the Xnb writer, loads them through ContentDatabase, and
 * checks how the model reader rebuilds bones, parent links, meshes, parts, shared resources, root
 * and tag. Readers fixes the order of the type readers in the header. So a number given to Object
 * before an object is the one-based position of its reader there, with 0 meaning null: 1 is the
 * model, 2 a string, and 3 to 5 the test vertex buffer, index buffer and effect. Inside a mesh
 * part the same call writes a one-based shared-resource index instead, and the count passed to
 * Save is how many shared resources follow the main object.
 */
using System;
using System.IO;
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Content.Readers;
using BraveTo.SunBurn.Framework.Models;
using BraveTo.SunBurn.Framework.Primitives;
using Xunit;

namespace GameTests
{
    public class ModelReaderTests
    {
        static readonly string[] Readers =
        {
            "BraveTo.SunBurn.Framework.Content.Readers.ModelReader",
            "BraveTo.SunBurn.Framework.Content.StringReader",
            "GameTests.TestVertexBufferReader",
            "GameTests.TestIndexBufferReader",
            "GameTests.TestEffectReader",
        };

        /// <summary>
        /// A bone is its name, written as a string object, followed by its transform matrix.
        /// </summary>
        static void Bone(Xnb x, string name)
        {
            x.Object(2);
            x.W.Write(name);
            x.Matrix();
        }

        /// <summary>
        /// Writes the four integers that load as VertexOffset, NumVertices, StartIndex and
        /// PrimitiveCount, then a null tag. It ends with shared-resource references to the vertex
        /// buffer, index buffer and effect.
        /// </summary>
        static void Part(Xnb x, int vertexBuffer, int indexBuffer, int effect)
        {
            x.W.Write(1); x.W.Write(2); x.W.Write(3); x.W.Write(4);
            x.Object(0);
            x.Object(vertexBuffer); x.Object(indexBuffer); x.Object(effect);
        }

        [Fact]
        public void ModelFileGivesBackItsBonesMeshesSharedBuffersRootAndTag()
        {
            Xnb x = new Xnb(Readers);
            x.Object(1);
            // There are three bones, fewer than 255, so every bone reference below is one byte.
            x.W.Write(3u);
            Bone(x, "child"); Bone(x, "other"); Bone(x, "root");
            // bone references are one-based; the parent of the first bone comes later in the list
            x.W.Write((byte)3); x.W.Write(0u);
            x.W.Write((byte)3); x.W.Write(0u);
            // The root has no parent (0) and two children, references 1 and 2, which are child and
            // other.
            x.W.Write((byte)0); x.W.Write(2u); x.W.Write((byte)1); x.W.Write((byte)2);
            // Two meshes follow, each written as name, parent bone reference, bounding sphere
            // (center then radius), null tag and part count.
            x.W.Write(2);
            x.Object(2); x.W.Write("a"); x.W.Write((byte)1);
            x.W.Write(1f); x.W.Write(2f); x.W.Write(3f); x.W.Write(4f);
            // Mesh a uses shared vertex buffer 1, index buffer 2 and effect 3.
            x.Object(0); x.W.Write(1); Part(x, 1, 2, 3);
            x.Object(2); x.W.Write("b"); x.W.Write((byte)2);
            x.W.Write(0f); x.W.Write(0f); x.W.Write(0f); x.W.Write(1f);
            // Mesh b shares vertex buffer 1 and effect 3 with mesh a but passes 0 for its index
            // buffer, so it loads with none.
            x.Object(0); x.W.Write(1); Part(x, 1, 0, 3);
            // Root reference 3 is the bone named root. The model tag follows, then the three
            // shared resources in the order their references number them.
            x.W.Write((byte)3);
            x.Object(2); x.W.Write("tag");
            x.Object(3); x.Object(4); x.Object(5);

            // The 3 passed to Save matches the three shared resources written last.
            Model model = new ContentDatabase().Load<Model>(x.Save("hierarchy", 3));

            ModelBone child = model.Bones[0], other = model.Bones[1], root = model.Bones[2];
            Assert.Equal(new[] { "child", "other", "root" }, model.Bones.ConvertAll(b => b.Name));
            Assert.Equal(2, root.Index);
            Assert.Same(root, child.Parent);
            Assert.Same(root, other.Parent);
            Assert.Null(root.Parent);
            Assert.Equal(new[] { child, other }, root.Children);
            Assert.Same(root, model.Root);
            Assert.Equal("tag", model.Tag);

            ModelMesh a = model.Meshes["a"], b = model.Meshes["b"];
            Assert.Same(child, a.ParentBone);
            Assert.Same(other, b.ParentBone);
            Assert.Equal(4f, a.BoundingSphere.Radius);
            ModelMeshPart pa = Assert.Single(a.MeshParts), pb = Assert.Single(b.MeshParts);
            Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { pa.VertexOffset, pa.NumVertices, pa.StartIndex, pa.PrimitiveCount });
            Assert.NotNull(pa.VertexBuffer);
            // Both parts hold the one loaded instance of each shared resource, so the buffers
            // compare as the same object.
            Assert.Same(pa.VertexBuffer, pb.VertexBuffer);
            Assert.NotNull(pa.IndexBuffer);
            Assert.Null(pb.IndexBuffer);
            Assert.Same(pa.Effect, pb.Effect);
        }

        [Fact]
        public void ModelWith255BonesTakesFourByteBoneReferences()
        {
            Xnb x = new Xnb(Readers);
            x.Object(1);
            // With 255 bones the reader takes four-byte bone references, written here as uint.
            x.W.Write(255u);
            for (int i = 0; i < 255; i++)
                Bone(x, "bone" + i);
            for (int i = 0; i < 255; i++)
            {
                // Parent reference i is one-based, so bone 0 gets none and each later bone i gets
                // bone i - 1; every bone lists zero children.
                x.W.Write((uint)i);
                x.W.Write(0u);
            }
            // No meshes, then root reference 1 (bone 0), then a null tag. There are no shared
            // resources, hence the 0 passed to Save.
            x.W.Write(0);
            x.W.Write(1u);
            x.Object(0);

            Model model = new ContentDatabase().Load<Model>(x.Save("manybones", 0));

            Assert.Equal(255, model.Bones.Count);
            Assert.Null(model.Bones[0].Parent);
            Assert.Same(model.Bones[253], model.Bones[254].Parent);
            Assert.Same(model.Bones[0], model.Root);
        }

        [Fact]
        public void AbsoluteTransformsComposeChildTimesParentAndNeedRoomForEveryBone()
        {
            Model model = new Model();
            ModelBone root = new ModelBone { Index = 0, Transform = Matrix.CreateTranslation(1, 2, 3) };
            ModelBone child = new ModelBone { Index = 1, Parent = root, Transform = Matrix.CreateScale(2) };
            model.Bones.Add(root);
            model.Bones.Add(child);

            Matrix[] transforms = new Matrix[2];
            // A bone's absolute transform is its own transform times its parent's absolute one.
            // For the child, (1, 2, 3) scaled by 2 is (2, 4, 6), and the root's translation by (1,
            // 2, 3) gives (3, 6, 9). The root alone moves (1, 0, 0) to (2, 2, 3).
            model.CopyAbsoluteBoneTransformsTo(transforms);

            Assert.Equal(new Vector3(3, 6, 9), Vector3.Transform(new Vector3(1, 2, 3), transforms[1]));
            Assert.Equal(new Vector3(2, 2, 3), Vector3.Transform(new Vector3(1, 0, 0), transforms[0]));
            // The target array needs one slot per bone; one slot for two bones throws
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => model.CopyAbsoluteBoneTransformsTo(new Matrix[1]));
        }

        [Fact]
        public void ReaderThatIsNotAnXnbFormatReaderIsRefused()
        {
            // A plain ContentBinaryReader over a memory stream is not the XNB format reader, and
            // ModelReader.Read throws Exception for it.
            ContentBinaryReader plain = new ContentBinaryReader(new MemoryStream(new byte[16]));

            Assert.Throws<Exception>(() => new ModelReader().Read(plain));
        }
    }
}
