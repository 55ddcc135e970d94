/*
 * Base for easing curves: subclasses implement motion to map progress d to an eased value, and
 * Name returns the constructor's name.
 */
using System;

namespace GameLibrary.Axe
{

    public abstract class AbstractEasingMethod : EasingMethod
    {

        private string name;

        public abstract float motion(float d);

        public AbstractEasingMethod(String name)
        {
            this.name = name;
        }

        public string Name()
        {
            return name;
        }

    }
}
