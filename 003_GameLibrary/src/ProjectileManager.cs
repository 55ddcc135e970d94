/*
 * Owns the live projectiles. Add appends one, and Update advances each projectile, marks any that
 * are outside the world bounds as completed, and then removes every completed one. Removal happens
 * in a second pass so the index-based loop over projectileList is not disturbed by shrinking the
 * list.
 */
using System.Collections.Generic;

using BraveTo.SunBurn.Framework.Primitives;
using BraveTo.SunBurn.Framework;

namespace GameLibrary
{
    public class ProjectileManager
    {
        private List<Projectile> projectileList = new List<Projectile>();
        private List<Projectile> projectileToRemoveList = new List<Projectile>();

        public ProjectileManager()
        {

        }
        public void Add(Projectile p)
        {
            this.projectileList.Add(p);
        }

        public void Update(BraveTo.SunBurn.Framework.Core.GameTime gameTime)
        {
            // The list is cleared first so projectiles handled in an earlier update are not reset
            // and removed again.
            this.projectileToRemoveList.Clear();
            for (int currProjectile = 0; currProjectile < this.projectileList.Count; ++currProjectile)
            {
                this.projectileList[currProjectile].Update(gameTime);
                checkOutOfScope(this.projectileList[currProjectile]);
                if (this.projectileList[currProjectile].IsCompleted)
                {
                    this.projectileToRemoveList.Add(this.projectileList[currProjectile]);
                }
            }
            for (int currProjectile = 0; currProjectile < this.projectileToRemoveList.Count; ++currProjectile)
            {
                this.projectileToRemoveList[currProjectile].Reset();
                this.projectileList.Remove(this.projectileToRemoveList[currProjectile]);
            }
        }

        public static void checkOutOfScope(Projectile p)
        {
            // Projectiles that are already completed are skipped, and this check only ever sets
            // IsCompleted, never clears it.
            if (!p.IsCompleted)
            {
                // Y has a fixed floor of -20 instead of -WORLD_LIMIT, while every other side is
                // bounded by plus or minus WORLD_LIMIT. A projectile at Y = -21 is completed, but
                // one at Y = -15 stays live.
                if (p.Position.Y < -20 || p.Position.Y > Player.WORLD_LIMIT || p.Position.Z < -Player.WORLD_LIMIT || p.Position.X < -Player.WORLD_LIMIT
                    || p.Position.Z > Player.WORLD_LIMIT || p.Position.X > Player.WORLD_LIMIT)
                {
                    p.IsCompleted = true;
                }
            }
        }
    }

}
