// Part of the SunBurn stand-in (BraveTo.SunBurn.Engine.Lights): the light manager that
// SceneInterface.CreateDefaultManagers makes. Lighting is computed from the ambient lights it
// holds; they reach everywhere, so the bounds and lighting type asked for do not change the result.
using System.Collections.Generic;
using BraveTo.SunBurn.Framework.Primitives;

namespace BraveTo.SunBurn.Engine.Lights
{
    internal class SceneLightManager : ILightManager
    {
        private readonly List<BaseLight> lights = new List<BaseLight>();

        public void Submit(BaseLight light)
        {
            if (!lights.Contains(light))
                lights.Add(light);
        }

        public T Find<T>(string name, bool searchInherited) where T : class
        {
            foreach (BaseLight light in lights)
            {
                if (light.Name == name && (searchInherited ? light is T : light.GetType() == typeof(T)))
                    return (T)(object)light;
            }
            return null;
        }

        /// <summary>
        /// AmbientColor: the sum of the ambient lights' colour x intensity. There is no directional
        /// light, so DiffuseColor is zero and Direction is straight down.
        /// </summary>
        public CompositeLighting GetCompositeLighting(BoundingBox worldBounds, float ambientBlend, LightingType lightingType)
        {
            Vector3 ambient = Vector3.Zero;
            foreach (BaseLight light in lights)
            {
                if (light is AmbientLight)
                    ambient = ambient + light.DiffuseColor * light.Intensity;
            }

            CompositeLighting lighting = new CompositeLighting();
            lighting.AmbientColor = ambient;
            lighting.DiffuseColor = Vector3.Zero;
            lighting.Direction = new Vector3(0, -1, 0);
            return lighting;
        }
    }
}
