// Stand-in for SunBurn's SystemPreferences (BraveTo.SunBurn.Engine.Core): the renderer's quality
// settings, only kept (SceneInterface.ApplyPreferences has no renderer to tune).
namespace BraveTo.SunBurn.Engine.Core
{
    public class SystemPreferences
    {
        public DetailPreference EffectDetail { get; set; }

        public DetailPreference LightingDetail { get; set; }

        public DetailPreference ShadowDetail { get; set; }

        public float ShadowQuality { get; set; }

        public DetailPreference PostProcessingDetail { get; set; }

        public SamplingPreference TextureSampling { get; set; }

        public int MaxAnisotropy { get; set; }
    }
}
