// Stand-in for SunBurn's Scene (BraveTo.SunBurn.Engine.Core): entities and lights that
// SceneInterface.Submit places together. No scene file is shipped; ContentDatabase's placeholder
// scene is empty.
using System.Collections.Generic;
using BraveTo.SunBurn.Engine.Lights;

namespace BraveTo.SunBurn.Engine.Core
{
    public class Scene
    {
        private readonly List<ISceneEntity> entities = new List<ISceneEntity>();
        private readonly List<BaseLight> lights = new List<BaseLight>();

        public List<ISceneEntity> Entities
        {
            get { return entities; }
        }

        public List<BaseLight> Lights
        {
            get { return lights; }
        }
    }
}
