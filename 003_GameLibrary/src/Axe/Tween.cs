using BraveTo.SunBurn.Framework.Core;

namespace GameLibrary.Axe
{
    /// <summary>
    /// Moves a value from Start to End over Duration seconds, shaped by an optional easing
    /// Function. Update keeps advancing after completion, so a repeating shape such as PingPong
    /// keeps moving while the value of any other shape rests at End.
    /// </summary>
    public class Tween
    {
        private float start;
        private float end;
        private float duration;
        private float elapsed;
        private Function easingFunction;

        public Tween(float from, float to, float time, Function easingFunction = null, bool start = true)
        {
            this.start = from;
            this.end = to;
            this.duration = time;
            this.easingFunction = easingFunction;

            // A tween created stopped reports complete until its first Reset.
            if (!start)
                MakeComplete();
        }

        public Tween(float from, float to, float time, bool start)
            : this(from, to, time, null, start)
        {
        }

        public float Start
        {
            get { return start; }
            set { start = value; }
        }

        public float End
        {
            get { return end; }
            set { end = value; }
        }

        public float Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        public float Value
        {
            get
            {
                // A zero duration is over at once.
                float progress = duration > 0 ? elapsed / duration : 1;
                float shaped = easingFunction == null ? System.Math.Min(progress, 1) : easingFunction.Apply(progress);
                return start + (end - start) * shaped;
            }
        }

        public bool IsComplete()
        {
            return elapsed >= duration;
        }

        public void MakeComplete()
        {
            elapsed = duration;
        }

        public void Reset()
        {
            elapsed = 0;
        }

        public void Update(GameTime gameTime)
        {
            elapsed += (float)gameTime.ElapsedGameTime.TotalSeconds;
        }
    }
}
