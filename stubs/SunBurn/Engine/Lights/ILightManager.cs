// Stand-in for SunBurn's ILightManager (BraveTo.SunBurn.Engine.Lights): the lights of a scene.
namespace BraveTo.SunBurn.Engine.Lights
{
    public interface ILightManager : ILightQuery
    {
        /// <summary>
        /// The light with that name and exactly type T, or with searchInherited of T or a type
        /// derived from it; null when there is none.
        /// </summary>
        T Find<T>(string name, bool searchInherited) where T : class;

        void Submit(BaseLight light);
    }
}
