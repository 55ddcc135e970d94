// Stand-in for SunBurn's BoundingSphere (BraveTo.SunBurn.Framework.Primitives).
namespace BraveTo.SunBurn.Framework.Primitives
{
    public struct BoundingSphere
    {
        public Vector3 Center;
        public float Radius;

        public BoundingSphere(Vector3 center, float radius)
        {
            Center = center;
            Radius = radius;
        }
    }
}
