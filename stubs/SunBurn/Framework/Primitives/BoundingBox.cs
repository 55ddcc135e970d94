// Stand-in for SunBurn's BoundingBox (BraveTo.SunBurn.Framework.Primitives); the test is MonoGame's.
namespace BraveTo.SunBurn.Framework.Primitives
{
    public struct BoundingBox
    {
        public Vector3 Min;
        public Vector3 Max;

        public BoundingBox(Vector3 min, Vector3 max)
        {
            Min = min;
            Max = max;
        }

        public bool Intersects(BoundingBox box)
        {
            return new Microsoft.Xna.Framework.BoundingBox(Min.ToXna(), Max.ToXna())
                .Intersects(new Microsoft.Xna.Framework.BoundingBox(box.Min.ToXna(), box.Max.ToXna()));
        }
    }
}
