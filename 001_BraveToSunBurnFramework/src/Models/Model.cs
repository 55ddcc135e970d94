#region Using Statements
using BraveTo.SunBurn.Framework.Graphics.Effects;
using BraveTo.SunBurn.Framework.Primitives;
using System;


#endregion

namespace BraveTo.SunBurn.Framework.Models
{
    /// <summary>
    /// A Model is a collection of meshes, each with its own position, orientation,
    /// and scale relative to the overall Model. This class contains all the
    /// meshes, textures, effects, and animation information for a complex,
    /// animated object.
    /// </summary>
    public class Model
    {
        private ModelBoneCollection bones;

        private ModelMeshCollection meshes;

        private ModelBone root;

        private object tag;

        /// <summary>
        /// Gets a collection of the ModelBones in the Model.
        /// </summary>
        public ModelBoneCollection Bones
        {
            get { return bones; }
            private set { bones = value; }
        }

        /// <summary>
        /// Gets a collection of the ModelMeshs in the Model.
        /// </summary>
        public ModelMeshCollection Meshes
        {
            get { return meshes; }
            private set { meshes = value; }
        }

        /// <summary>
        /// Gets or sets the root ModelBone of the Model.
        /// </summary>
        public ModelBone Root
        {
            get { return root; }
            set { root = value; }
        }

        /// <summary>
        /// Allows users to attach custom information to this Model.
        /// </summary>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// Instantiates a new Model.
        /// </summary>
        public Model()
        {
            Bones = new ModelBoneCollection();
            Meshes = new ModelMeshCollection();
        }

        /// <summary>
        /// Copies the final world transforms of bones to an array in absolute coordinates.
        /// </summary>
        public void CopyAbsoluteBoneTransformsTo(Matrix[] destinationBoneTransforms)
        {
            // The array may be longer than Bones.Count; extra entries are left untouched.
            if (destinationBoneTransforms.Length < Bones.Count)
                throw new ArgumentOutOfRangeException("Destination transforms array does not contain enough elements.");

            int count = Bones.Count;

            // Each parent's result must already be written before its children read it. So this
            // single pass needs every parent to come before its children in Bones. For example, a
            // bone at index 2 whose parent is at index 5 would read a stale entry.
            for (int i = 0; i < count; i++)
            {
                ModelBone bone = Bones[i];

                // A bone without a parent gets its own transform unchanged.
                if (bone.Parent == null)
                    destinationBoneTransforms[i] = bone.transform;
                else
                {
                    int parentIndex = bone.Parent.Index;
                    // Computes child local times parent absolute, the row-vector convention where
                    // the local transform is applied first.
                    Matrix.Multiply(ref bone.transform, ref destinationBoneTransforms[parentIndex],
                        out destinationBoneTransforms[i]);
                }
            }
        }
    }
}
