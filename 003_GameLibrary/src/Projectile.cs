using System;
using BraveTo.SunBurn.Framework.Primitives;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics;


namespace GameLibrary
{
    /// <summary>
    /// Bullet class
    /// </summary>
    public class Projectile
    {
        /// <summary>
        /// One shared generator for all bullets. A new one per bullet made in the same tick could
        /// repeat the same seed and therefore the same damage.
        /// </summary>
        static Random rnd = new Random();

        static Vector3 min = new Vector3(-3, -5, -3);
        static Vector3 max = new Vector3(3, 5, 3);
        /// <summary>
        /// A 6 by 10 by 6 box centred on the bullet. Update moves it every frame.
        /// </summary>
        public BoundingBox bounds = new BoundingBox(min, max);

        /// <summary>
        /// If bullet has completed its travel
        /// </summary>
        public bool IsCompleted = false;

        public Vector3 Position = new Vector3();
        public Vector3 Velocity = new Vector3();

        /// <summary>
        /// Speed of the bullet
        /// </summary>
        public float speed = 1.0f;

        /// <summary>
        /// Lifetime is 7 seconds from the last Reset, after which the bullet counts as completed.
        /// </summary>
        Axe.Tween lifeTween = new Axe.Tween(0, 1, 7.0f);

        /// <summary>
        /// Instantiates a new bullet on fire request.
        /// </summary>
        /// <param name="Px">Position X</param>
        /// <param name="Pz">Position Z</param>
        /// <param name="Vx">Velocity X</param>
        /// <param name="VZ">Velocity Z</param>
        public void Create(float Px, float Pz, float Vx, float VZ)
        {
            this.Position.X = Px;
            this.Position.Z = Pz;

            this.Velocity.X = Vx;
            this.Velocity.Z = VZ;
        }

        /// <summary>
        /// Roll damage for this projectile
        /// </summary>
        public int rollDamage()
        {
            // The upper bound is exclusive, so damage ranges from 40 to 74.
            return rnd.Next(40, 75);
        }

        /// <summary>
        /// Reset clears the completed flag and restarts the lifetime. Create must still be called
        /// to set the position and velocity.
        /// </summary>
        public void Reset()
        {
            IsCompleted = false;
            lifeTween.Reset();
        }

        /// <summary>
        /// Update phase of Bullet
        /// </summary>
        public void Update(GameTime gameTime)
        {
            // Movement is per frame rather than scaled by elapsed time. At speed 1 with a velocity
            // X of 2, the bullet moves 2 units each update.
            Position.X += speed * Velocity.X;
            Position.Z += speed * Velocity.Z;

            bounds.Min = Position + min;
            bounds.Max = Position + max;

            lifeTween.Update(gameTime);

            // An expired bullet still runs the hit checks below on this frame.
            if (lifeTween.IsComplete())
            {
                IsCompleted = true;
            }

            // Remote player collision check
            foreach (Player p in BaseGameProgram.Instance.players.Values)
            {
                // Only remote players are tested, so a bullet never hits the local players.
                if (p.isRemote)
                {
                    if (p.collisionBounds.Intersects(bounds))
                    {
                        p.Hit(rollDamage());
                        IsCompleted = true;
                        // The first remote hit spends the bullet, so no zombie is tested.
                        return;
                    }
                }
            }

            // Check with all zombies for collision
            for (int j = 0; j < BaseGameProgram.Instance.mainGameScreen.zombieManager.zombies.Count; j++)
            {
                Zombie z = BaseGameProgram.Instance.mainGameScreen.zombieManager.zombies[j];

                if (z.collisionBounds.Intersects(bounds))
                {
                    z.Hit(rollDamage());
                    IsCompleted = true;
                    // Only the first zombie hit takes damage.
                    return; 
                }

            }
        }
    }
}
