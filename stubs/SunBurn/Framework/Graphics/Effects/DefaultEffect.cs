// Stand-in for SunBurn's DefaultEffect (BraveTo.SunBurn.Framework.Graphics.Effects): the basic
// textured effect of model parts. It keeps its settings; the renderer is not rebuilt, so it draws
// nothing.
using BraveTo.SunBurn.Framework.Graphics.Textures;
using BraveTo.SunBurn.Framework.Primitives;

namespace BraveTo.SunBurn.Framework.Graphics.Effects
{
    public class DefaultEffect : Effect
    {
        public DefaultEffect()
        {
            DiffuseColor = new Vector3(1, 1, 1);
            World = Matrix.Identity;
            View = Matrix.Identity;
            Projection = Matrix.Identity;
        }

        public Vector3 DiffuseColor { get; set; }

        public bool DirectionalLightEnabled { get; set; }

        public Matrix World { get; set; }

        public Matrix View { get; set; }

        public Matrix Projection { get; set; }

        public Texture2D Texture { get; set; }
    }
}
