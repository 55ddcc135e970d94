/*
 * Base for easing types: subclasses implement delta, which receives progress d and an
 * EasingMethod, and Name returns the constructor's name.
 */
using System;

namespace GameLibrary.Axe
{

    public abstract class AbstractEasingType : EasingType
    {

        private string name;

        public abstract float delta(float d, EasingMethod f);

        public AbstractEasingType(String name)
        {
            this.name = name;
        }

        public string Name()
        {
            return name;
        }
    }
}
