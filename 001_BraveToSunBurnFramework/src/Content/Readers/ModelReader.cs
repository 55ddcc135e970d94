/*
 * Builds a Model from a binary XNB stream by reading fields in a fixed order: bone names and
 * transforms, then each bone's parent and child references, then meshes and their parts, and
 * finally the root bone and tag. Bone references go through ReadBoneReference, which stores them
 * shifted by one so that zero means no bone. Each part's vertex buffer, index buffer and effect
 * are requested as shared resources, and callbacks assign them to the part when they resolve.
 */
#region Using Statements
using BraveTo.SunBurn.Framework.Graphics.Buffers;
using BraveTo.SunBurn.Framework.Graphics.Effects;
using BraveTo.SunBurn.Framework.Models;
using System;

#endregion

namespace BraveTo.SunBurn.Framework.Content.Readers
{
    /// <summary>
    /// Used to handle reading any Model object from a binary XNB build.
    /// </summary>
    public class ModelReader : ContentTypeReader<Model>
    {
        /// <summary>
        /// We always support background loading.
        /// </summary>
        public override bool SupportsBackgroundLoading
        {
            get { return true; }
        }

        /// <summary>
        /// Instantiates a new ModelReader.
        /// </summary>
        public ModelReader()
            : base()
        {
        }

        /// <summary>
        /// Read a boneIndex based on count size
        /// </summary>
        private static int ReadBoneReference(XnbFormatReader reader, uint count)
        {
            uint boneIndex = 0;

            // The width of a reference depends on the bone count: under 255 bones it is one byte,
            // otherwise four bytes.
            if (count < 255)
                boneIndex = reader.ReadByte();
            else
                boneIndex = reader.ReadUInt32();

            // Stored values are one-based. For example, a stored 0 gives -1 (no bone) and a stored
            // 3 gives index 2.
            return (int)boneIndex - 1;
        }

        /// <summary>
        /// Reads the binary resource
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        public override object Read(ContentBinaryReader reader)
        {
            XnbFormatReader xfr = reader as XnbFormatReader;

            // The typed reads used below (ReadMatrix, ReadBoundingSphere, ReadObject) exist only
            // on XnbFormatReader.
            if (xfr == null)
                throw new Exception("Model reader requires an XnbFormatReader.");

            //Read skeleton bones
            uint boneCount = xfr.ReadUInt32();

            Model model = new Model();

            // All bones are created before any references are read, so a parent or child reference
            // can point to a bone later in the list.
            for (uint boneIndex = 0; boneIndex < boneCount; boneIndex++)
            {
                ModelBone bone = new ModelBone();

                bone.Name = xfr.ReadObject<string>();

                bone.Transform = xfr.ReadMatrix();

                bone.Index = (int)boneIndex;

                model.Bones.Add(bone);
            }

            foreach (ModelBone boneInfo in model.Bones)
            {
                int parentBoneIndex = ReadBoneReference(xfr, boneCount);

                // A result of -1 leaves Parent null, and CopyAbsoluteBoneTransformsTo then uses
                // the bone's own transform as absolute.
                if (parentBoneIndex != -1)
                    boneInfo.Parent = model.Bones[parentBoneIndex];

                uint childBoneCount = xfr.ReadUInt32();

                for (uint j = 0; j < childBoneCount; j++)
                {
                    int index = ReadBoneReference(xfr, boneCount);

                    if (index != -1)
                        boneInfo.Children.Add(model.Bones[index]);
                }
            }

            int meshCount = xfr.ReadInt32();

            for (int i = 0; i < meshCount; i++)
            {
                ModelMesh mesh = new ModelMesh();

                mesh.Name = xfr.ReadObject<string>();

                // A mesh reference is not checked for -1, so it must name a real bone.
                mesh.ParentBone = model.Bones[ReadBoneReference(xfr, boneCount)];

                mesh.BoundingSphere = xfr.ReadBoundingSphere();

                mesh.Tag = xfr.ReadObject<object>();

                model.Meshes.Add(mesh);

                int meshPartCount = xfr.ReadInt32();

                for (uint j = 0; j < meshPartCount; j++)
                {
                    ModelMeshPart part = new ModelMeshPart();

                    part.VertexOffset = xfr.ReadInt32();
                    part.NumVertices = xfr.ReadInt32();
                    part.StartIndex = xfr.ReadInt32();
                    part.PrimitiveCount = xfr.ReadInt32();

                    // Reads a per-part object and discards it, which keeps the stream position
                    // aligned for the shared-resource reads.
                    xfr.ReadObject<object>();

                    mesh.MeshParts.Add(part);

                    // The vertex buffer, index buffer and effect are read in this order, and that
                    // order must match the stream.
                    reader.ReadSharedResource<VertexBuffer>(
                        delegate(VertexBuffer vb) { part.VertexBuffer = vb; });

                    reader.ReadSharedResource<IndexBuffer>(
                        delegate(IndexBuffer ib) { part.IndexBuffer = ib; });

                    reader.ReadSharedResource<Effect>(
                       delegate(Effect e) { part.Effect = e; });
                }
            }

            // The root reference comes after all meshes in the stream.
            model.Root = model.Bones[ReadBoneReference(xfr, boneCount)];

            model.Tag = xfr.ReadObject<object>();

            return model;
        }
    }
}
