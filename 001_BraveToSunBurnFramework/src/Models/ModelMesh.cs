#region Using Statements
using BraveTo.SunBurn.Framework.Primitives;

#endregion

namespace BraveTo.SunBurn.Framework.Models
{
    /// <summary>
    /// Meshes are a visible part of the model, each with a single material applied.
    /// </summary>
    public class ModelMesh
    {
        private BoundingSphere boundingSphere;

        private ModelMeshPartCollection meshParts;

        private string name;

        private ModelBone parentBone;

        private object tag;

        /// <summary>
        /// Gets or sets the BoundingSphere of the ModelMesh.
        /// </summary>
        public BoundingSphere BoundingSphere
        {
            // The reader fills this from the file. Nothing here updates it when the bone
            // transforms change.
            get { return boundingSphere; }
            set { boundingSphere = value; }
        }

        /// <summary>
        /// Gets or sets the collection of mesh parts that make up this ModelMesh.
        /// </summary>
        public ModelMeshPartCollection MeshParts
        {
            get { return meshParts; }
            // Can be replaced. The constructor starts it as an empty collection, so it is never
            // null unless it is set to null.
            set { meshParts = value; }
        }

        /// <summary>
        /// Gets or sets the name of this ModelMesh.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the parent ModelBone of this ModelMesh.
        /// </summary>
        public ModelBone ParentBone
        {
            // The reader always sets this to a bone from the same model's Bones list.
            get { return parentBone; }
            set { parentBone = value; }
        }

        /// <summary>
        /// Gets or sets the user data of this ModelMesh.
        /// </summary>
        public object Tag
        {
            // Holds whatever object the content file stored for this mesh, which may be null.
            get { return tag; }
            set { tag = value; }
        }

        /// <summary>
        /// Instantiates a new ModelMesh.
        /// </summary>
        public ModelMesh()
        {
            MeshParts = new ModelMeshPartCollection();
        }
    }
}
