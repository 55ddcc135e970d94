#region Using Statements
using BraveTo.SunBurn.Framework.Graphics.Buffers;
using BraveTo.SunBurn.Framework.Graphics.Effects;

#endregion

namespace BraveTo.SunBurn.Framework.Models
{
    /// <summary>
    /// Represents a portion of a ModelMesh that all share the same material.
    /// </summary>
    public sealed class ModelMeshPart
    {
        private Effect effect;

        private IndexBuffer indexBuffer;

        private int numVertices;

        private int primitiveCount;

        private int startIndex;

        private VertexBuffer vertexBuffer;

        /// <summary>
        /// Together with StartIndex, this locates the part inside buffers that several parts may
        /// share.
        /// </summary>
        private int vertexOffset;

        /// <summary>
        /// Gets or sets the Effect of this ModelMeshPart.
        /// </summary>
        public Effect Effect
        {
            // Set by the reader's shared resource callback, so it may still be null until that
            // resource is resolved.
            get { return effect; }
            set { effect = value; }
        }

        /// <summary>
        /// Gets or sets the index buffer of this ModelMeshPart.
        /// </summary>
        public IndexBuffer IndexBuffer
        {
            // Set by the reader's shared resource callback, and may be shared with other parts.
            get { return indexBuffer; }
            set { indexBuffer = value; }
        }

        /// <summary>
        /// Gets or sets the number of vertices in this ModelMeshPart.
        /// </summary>
        public int NumVertices
        {
            // Read from the file and not checked against the vertex buffer's size.
            get { return numVertices; }
            set { numVertices = value; }
        }

        /// <summary>
        /// Gets or sets the number of primitives in this ModelMeshPart.
        /// </summary>
        public int PrimitiveCount
        {
            // Read from the file and not checked against the index buffer's length.
            get { return primitiveCount; }
            set { primitiveCount = value; }
        }

        /// <summary>
        /// Gets or sets the starting index of this ModelMeshPart in the index buffer.
        /// </summary>
        public int StartIndex
        {
            get { return startIndex; }
            set { startIndex = value; }
        }

        /// <summary>
        /// Gets or sets the vertex buffer of this ModelMeshPart.
        /// </summary>
        public VertexBuffer VertexBuffer
        {
            // Set by the reader's shared resource callback, and may be shared with other parts.
            get { return vertexBuffer; }
            set { vertexBuffer = value; }
        }

        /// <summary>
        /// Gets or sets the starting vertex position of this ModelMeshPart in the vertex buffer.
        /// </summary>
        public int VertexOffset
        {
            get { return vertexOffset; }
            set { vertexOffset = value; }
        }
    }

    /// <summary>
    /// Stores a collection of ModelMeshPart instances.
    /// </summary>
    public class ModelMeshPartCollection : System.Collections.Generic.List<ModelMeshPart>
    {
    }
}
