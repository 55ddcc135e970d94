// Stand-in for SunBurn's AmbientLight (BraveTo.SunBurn.Engine.Lights): light that reaches
// everything equally, from no direction.
namespace BraveTo.SunBurn.Engine.Lights
{
    public class AmbientLight : BaseLight
    {
        public AmbientLight(string name)
        {
            Name = name;
        }
    }
}
