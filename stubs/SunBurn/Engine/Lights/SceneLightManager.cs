// Part of the SunBurn stand-in (BraveTo.SunBurn.Engine.Lights): the light manager that
// SceneInterface.CreateDefaultManagers makes. Lighting is computed from the lights it holds; the
// ambient and directional lights here reach everywhere, so the bounds and lighting type asked for
// do not change the result.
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

        public void Remove(BaseLight light)
        {
            lights.Remove(light);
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
        /// AmbientColor: the sum of the ambient lights' colour x intensity, plus ambientBlend times
        /// that of each directional light other than the main one. The main light is the directional
        /// light of highest intensity: its colour x intensity is DiffuseColor and its normalized
        /// direction is Direction. With no directional light, DiffuseColor is zero and Direction is
        /// straight down.
        /// </summary>
        public CompositeLighting GetCompositeLighting(BoundingBox worldBounds, float ambientBlend, LightingType lightingType)
        {
            Vector3 ambient = Vector3.Zero;
            DirectionalLight main = null;
            foreach (BaseLight light in lights)
            {
                if (light is AmbientLight)
                    ambient = ambient + light.DiffuseColor * light.Intensity;
                else if (light is DirectionalLight directional && (main == null || directional.Intensity > main.Intensity))
                    main = directional;
            }
            foreach (BaseLight light in lights)
            {
                if (light is DirectionalLight && light != main)
                    ambient = ambient + light.DiffuseColor * (light.Intensity * ambientBlend);
            }

            CompositeLighting lighting = new CompositeLighting();
            lighting.AmbientColor = ambient;
            lighting.DiffuseColor = main == null ? Vector3.Zero : main.DiffuseColor * main.Intensity;
            lighting.Direction = new Vector3(0, -1, 0);
            if (main != null && main.Direction.Length() > 0)
                lighting.Direction = Vector3.Normalize(main.Direction);
            return lighting;
        }
    }
}
