// Stand-in for SunBurn's SceneInterface (BraveTo.SunBurn.Engine.Core): a scene's managers. Objects
// and lights are really held and queried; rendering is SunBurn's renderer, not rebuilt here, so the
// frame calls draw nothing. No scene file is shipped, so the AmbientLight named "AmbientLight" that
// the game's scene would have held (the options and pause menus look it up by that name) is made
// by CreateDefaultManagers: white, intensity 1.
using BraveTo.SunBurn.Engine.Lights;
using BraveTo.SunBurn.Framework.Core;

namespace BraveTo.SunBurn.Engine.Core
{
    public class SceneInterface
    {
        /// <summary>
        /// The managers are null until CreateDefaultManagers.
        /// </summary>
        public SceneInterface()
        {
        }

        public ObjectManager ObjectManager { get; private set; }

        public ILightManager LightManager { get; private set; }

        public RenderManager RenderManager { get; private set; }

        public ResourceManager ResourceManager { get; private set; }

        public void CreateDefaultManagers(RenderingSystemType renderingSystemType, bool useEditor)
        {
            ObjectManager = new ObjectManager();
            LightManager = new SceneLightManager();
            LightManager.Submit(new AmbientLight("AmbientLight"));
            RenderManager = new RenderManager();
            ResourceManager = new ResourceManager();
        }

        /// <summary>
        /// Places the scene's entities and lights.
        /// </summary>
        public void Submit(Scene scene)
        {
            foreach (ISceneEntity entity in scene.Entities)
                ObjectManager.Submit(entity);
            foreach (BaseLight light in scene.Lights)
                LightManager.Submit(light);
        }

        /// <summary>
        /// Runs OnUpdate of every component of every entity held.
        /// </summary>
        public void Update(GameTime gameTime)
        {
            foreach (ISceneEntity entity in ObjectManager.Entities)
                entity.Components.Update(gameTime);
        }

        public void BeginFrameRendering(ISceneState sceneState)
        {
        }

        public void EndFrameRendering()
        {
        }

        /// <summary>
        /// The preferences tune SunBurn's renderer, which is not rebuilt.
        /// </summary>
        public void ApplyPreferences(SystemPreferences preferences)
        {
        }
    }
}
