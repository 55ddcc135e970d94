#region Using Statements
using System.Collections.Generic;

#endregion

namespace BraveTo.SunBurn.Framework.Models
{
    /// <summary>
    /// Stores a collection of ModelMesh instances.
    /// </summary>
    public class ModelMeshCollection : List<ModelMesh>
    {
        #region Properties

        /// <summary>
        /// Gets the ModelMesh from the ModelMeshCollection with the specified key.
        /// The key is the string value of the Name property of the ModelMesh.
        /// </summary>
        public ModelMesh this[string name]
        {
            // A linear search that returns the first mesh with an equal name, or null. With
            // duplicate names, only the first mesh can be found this way.
            get
            {
                foreach (ModelMesh mm in this)
                {
                    // An ordinal, case-sensitive comparison. A null key matches a mesh whose name
                    // is null.
                    if (mm.Name == name)
                        return mm;
                }
                return null;
            }
        }

        #endregion
    }
}
