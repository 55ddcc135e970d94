#region Using Statements
using BraveTo.SunBurn.Framework.Primitives;


#endregion

namespace BraveTo.SunBurn.Framework.Models
{
    /// <summary>
    /// Bones are a hierarchical set of coordinate transforms that are
    /// used for vertex skinning and mesh positioning. All transformations
    /// are represented relative to the parent bone.
    /// </summary>
    public class ModelBone
    {
        /// <summary>
        /// Holds the transform relative to the parent, which the Transform property exposes. It
        /// starts as identity.
        /// </summary>
        internal Matrix transform = Matrix.Identity;

        private ModelBoneCollection children;

        /// <summary>
        /// Must equal this bone's position in the model's Bones list. CopyAbsoluteBoneTransformsTo
        /// uses it to find the parent's result.
        /// </summary>
        private int index;

        private string name;

        /// <summary>
        /// Null marks a bone with no parent. Setting Parent does not update the parent's Children
        /// list.
        /// </summary>
        private ModelBone parent;

        /// <summary>
        /// Gets a collection of child ModelBones.
        /// </summary>
        public ModelBoneCollection Children
        {
            get { return children; }
            private set { children = value; }
        }

        /// <summary>
        /// Gets or sets the index of this ModelBone in the Bones collection of the Model.
        /// </summary>
        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// Gets or sets the name of this ModelBone.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the parent ModelBone of this ModelBone.
        /// </summary>
        public ModelBone Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// Gets or sets the transform of this ModelBone relative to its parent.
        /// </summary>
        public Matrix Transform
        {
            // Matrix is copied on get and set, so changing the returned value does not change the
            // bone.
            get { return transform; }
            set { transform = value; }
        }

        #region Utilities

        /// <summary>
        /// Instantiates a new ModelBone.
        /// </summary>
        public ModelBone()
        {
            Children = new ModelBoneCollection();
        }
        #endregion
    }
}
