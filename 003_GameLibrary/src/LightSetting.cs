/*
 * Cycles through five preset light levels paired with labels, starting at Dark; Next advances and
 * wraps back to Dark after Light +4, while Current reads the selection without moving it.
 */
namespace GameLibrary
{
    public class LightSetting
    {
        public const float Dark =   0.025f;
        public const float Light1 = 0.05f;
        public const float Light2 = 0.075f;
        public const float Light3 = 0.1f;
        public const float Light4 = 0.125f;

        private static LightSettingTag darkTag = new LightSettingTag(Dark, "Dark");
        private static LightSettingTag light1Tag = new LightSettingTag(Light1, "Light +1");
        private static LightSettingTag light2Tag = new LightSettingTag(Light2, "Light +2");
        private static LightSettingTag light3Tag = new LightSettingTag(Light3, "Light +3");
        private static LightSettingTag light4Tag = new LightSettingTag(Light4, "Light +4");

        int selected = 0;
        /// <summary>
        /// The array order is the cycle order; each instance keeps its own selection but shares the
        /// static tags.
        /// </summary>
        LightSettingTag[] settings = new LightSettingTag[] { darkTag,
                                                            light1Tag,
                                                            light2Tag,
                                                            light3Tag,
                                                            light4Tag};

        public LightSettingTag Next()
        {
            selected++;
            // From Light +4 (index 4) selected becomes 5, past the last index, so it resets to 0
            // and Dark is returned.
            if (selected > settings.Length - 1)
            {
                selected = 0;
            }

            return settings[selected];
        }

        public LightSettingTag Current()
        {
            return settings[selected];
        }
 
    }

    /// <summary>
    /// Pairs a light value with its display label.
    /// </summary>
    public class LightSettingTag
    {
        public float value;
        public string name;

        public LightSettingTag(float value, string name)
        {
            this.value = value;
            this.name = name;
        }
    }
}
