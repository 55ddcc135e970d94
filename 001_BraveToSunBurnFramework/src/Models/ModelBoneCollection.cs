#region Using Statements
using System.Collections.Generic;

#endregion

namespace BraveTo.SunBurn.Framework.Models
{
    /// <summary>
    /// Stores a collection of ModelBone instances.
    /// </summary>
    public class ModelBoneCollection : List<ModelBone>
    {
        #region Properties

        /// <summary>
        /// Gets the ModelBone from the ModelBoneCollection with the specified key.
        /// The key is the string value of the Name property of the ModelBone.
        /// </summary>
        public ModelBone this[string name]
        {
            // A linear search that returns the first bone with an equal name, or null if none
            // matches. Duplicate names hide later bones.
            get
            {
                foreach (ModelBone mb in this)
                {
                    // An ordinal string comparison, so case matters. A null key matches a bone
                    // whose name is null.
                    if (mb.Name == name)
                        return mb;
                }
                return null;
            }
        }
        #endregion
    }
}
