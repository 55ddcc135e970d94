/*
 * Drives one zombie each frame: it grunts on a random timer, chases and attacks the global player,
 * steers around scene objects and other zombies, and plays skinned animations. Update first
 * advances the lock tweens in uninteruptableAnimations. While any lock is running, or the zombie
 * is dead, the AI is skipped, but the bounds, world matrix and animation still refresh. Hit starts
 * those locks, so damage freezes the zombie for the length of its hit or death timer. LoadContent,
 * or a subclass that sets scene, model, skinningEffect and animationPlayer, must run before Update
 * or Draw.
 */
using GameLibrary.Axe;
using GameLibrary.Axe.Audio;
using SkinnedModel;
using BraveTo.SunBurn.Engine.Components;
using BraveTo.SunBurn.Engine.Core;
using BraveTo.SunBurn.Engine.Lights;
using BraveTo.SunBurn.Engine.Rendering;
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Graphics.Effects;
using BraveTo.SunBurn.Framework.Models;
using BraveTo.SunBurn.Framework.Primitives;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameLibrary
{
    public class Zombie
    {
        /// <summary>
        /// Used for lighting lookups in Draw and for finding nearby meshes in TryToMoveTo; the
        /// subclass sets it.
        /// </summary>
        protected SceneInterface scene;

        /// <summary>
        /// IsCollidingWithZombies skips only the zombie whose ID matches this one, so each zombie
        /// needs a distinct ID or it will ignore the others that share it.
        /// </summary>
        public int ID = 0;

        public ZombieState state = ZombieState.Moving;
        public ZombieAnimationType currentAnimationType = ZombieAnimationType.Walk;
        public ZombieAnimationType lastAnimationType = ZombieAnimationType.Run;

        public Model model;

        public float Scale = 0.8f;

        public Vector3 Position = new Vector3();
        /// <summary>
        /// The movement probe is lifted one unit above Position, which Update pins at Y = -1.8.
        /// </summary>
        public Vector3 CollisionOffset = new Vector3(0, 1, 0);
        private Matrix world;

        /// <summary>
        /// All three boxes are rebuilt around Position at the end of every Update. collisionBounds
        /// is the body, detectionBounds (120 wide, 14 tall) is where the player is noticed, and
        /// runBounds (20 wide) is where the zombie switches to running.
        /// </summary>
        public BoundingBox collisionBounds = new BoundingBox(min, min);
        public BoundingBox detectionBounds = new BoundingBox(detectMin, detectMax);
        public BoundingBox runBounds = new BoundingBox(runMin, runMax);

        private List<RenderableMesh> collisionMeshes = new List<RenderableMesh>();

        /// <summary>
        /// Minimum gap of 0.7 seconds between choosing new attack animations; re-targeting also
        /// waits on it.
        /// </summary>
        private Tween attackTween = new Tween(0, 1, 0.7f);

        private Vector3 Direction = new Vector3();
        private Vector3 Velocity = new Vector3();

        public float Yaw = 0f;
        private Vector3 Target = new Vector3();

        /// <summary>
        /// Its Start and End are overwritten and it is reset on every AI frame; see the rotation
        /// step in Update.
        /// </summary>
        private Tween turnTween = new Tween(0, 0, 0.3f);

        /// <summary>
        /// Distances per Update call, not per second, so movement speed follows the frame rate.
        /// </summary>
        public float walkSpeed = 0.008f;
        public float runSpeed = 0.055f;

        public Dictionary<int, string> animationNames = new Dictionary<int, string>();

        public Tween targetChangeTween = new Tween(0, 1, 7.5f);

        protected Effect skinningEffect;

        public SkinningData skinningData;
        protected AnimationPlayer animationPlayer;

        public static float MAX_HEALTH = 130f;
        public float Health = MAX_HEALTH;

        public bool isDead = false;
        public bool isActive = true;

        public Tween dieTween = new Tween(0, 1, 8f);

        /// <summary>
        /// Keyed by animation type. Only Hit1 (0.45 s) and Die (8 s) are registered, and Hit resets
        /// the entry for the current type.
        /// </summary>
        public Dictionary<int, Tween> uninteruptableAnimations = new Dictionary<int, Tween>();

        /// <summary>
        /// First grunt comes after 7 seconds; later gaps are drawn at random in Update.
        /// </summary>
        private Tween gruntTween = new Tween(0, 1, MIN_GRUNT_TIME);

        private static Random rnd = new Random();

        private static Vector3 min = new Vector3(-0.5f, 0, -0.5f);
        private static Vector3 max = new Vector3(0.5f, 1, 0.5f);

        private static Vector3 detectMin = new Vector3(-60, -3, -60);
        private static Vector3 detectMax = new Vector3(60, 11, 60);

        private static Vector3 runMin = new Vector3(-10, -3, -10);
        private static Vector3 runMax = new Vector3(10, 11, 10);

        private static int MIN_GRUNT_TIME = 7;
        private static int MAX_GRUNT_TIME = 17;

        /// <summary>
        /// Makes sure each attack clip lands at most one hit; isAttackFrame clears it early in each
        /// clip.
        /// </summary>
        private bool attackedThisCycle = false;

        /// <summary>
        /// Reused probe box; TryToMoveTo fills it and IsCollidingWithObject reads it, so the two
        /// must run in that order.
        /// </summary>
        private BoundingBox testBounds = new BoundingBox();

        /// <summary>
        /// Revives a pooled zombie walking; animation tweens and Position are left untouched.
        /// </summary>
        public void Init()
        {
            isActive = true;
            isDead = false;
            Health = MAX_HEALTH;
            currentAnimationType = ZombieAnimationType.Walk;
        }

        /// <summary>
        /// Both lock tweens start already complete, so a freshly loaded zombie is free to act at
        /// once.
        /// </summary>
        public virtual void LoadContent(SceneInterface scene)
        {
            animationNames[(int)ZombieAnimationType.Walk] = "walk";
            animationNames[(int)ZombieAnimationType.Run] = "run";
            animationNames[(int)ZombieAnimationType.Attack1] = "attack1";
            animationNames[(int)ZombieAnimationType.Attack2] = "attack2";
            animationNames[(int)ZombieAnimationType.Attack3] = "attack3";
            animationNames[(int)ZombieAnimationType.Die] = "die";
            animationNames[(int)ZombieAnimationType.Hit1] = "hit1";
            animationNames[(int)ZombieAnimationType.Hit2] = "hit2";

            Tween tw = new Tween(0, 1, 0.45f);
            tw.MakeComplete();

            dieTween.MakeComplete();

            uninteruptableAnimations[(int)ZombieAnimationType.Hit1] = tw;
            uninteruptableAnimations[(int)ZombieAnimationType.Die] = dieTween;
        }

        /// <summary>
        /// Health can go below zero; death only triggers once, when Health reaches 0 or less.
        /// </summary>
        public void Hit(int damage)
        {
            Health -= damage;

            Audio audio = GameAudio.HitQueue.GetAudio(); 
            // Plays under the Player category flag, not Zombie.
            AudioManager.Play(audio, GameAudio.Player);

            if (!isDead) {
                currentAnimationType = ZombieAnimationType.Hit1;
            }

            if (Health <= 0 && !isDead) {
                isDead = true;
                currentAnimationType = ZombieAnimationType.Die;
                dieTween.Reset();
            }

            // Current type is Hit1 or Die at this point, and both have entries, so the lookup
            // cannot miss.
            uninteruptableAnimations[(int)currentAnimationType].Reset();
        }

        public virtual void Update(GameTime gameTime, Matrix view)
        {
            gruntTween.Update(gameTime);
            if (gruntTween.IsComplete() && !isDead)
            {
                Audio audio = GameAudio.GruntQueue.GetAudio();
                AudioManager.Play3d(BaseGameProgram.Instance.player.Position, Position, audio, GameAudio.Zombie, false);
                // Next grunt comes after 7 to 16 seconds, since Random.Next excludes its upper
                // bound.
                gruntTween.Duration = rnd.Next(MIN_GRUNT_TIME, MAX_GRUNT_TIME);
                gruntTween.Reset();
            }

            // update animations if cannot be interupted
            bool noInterupt = true;
            foreach (Tween tw in uninteruptableAnimations.Values)
            {
                tw.Update(gameTime);
                if (!tw.IsComplete())
                {
                    noInterupt = false;
                }
            }

            // Height is forced every frame, so the zombie only ever moves in the X–Z plane.
            Position.Y = -1.8f;

            if (noInterupt && !isDead)
            {
                targetChangeTween.Update(gameTime);

                attackTween.Update(gameTime);

                Player player = BaseGameProgram.Instance.player;
                // The target is only refreshed when no attack is cooling down and the player is
                // inside the detection box. Otherwise the zombie keeps heading for the last
                // target, which is the origin until the player is first seen.
                if (attackTween.IsComplete() && player.collisionBounds.Intersects(detectionBounds))
                {
                    Target = player.Position;

                    // A dead player in range is still tracked, but only at walking pace.
                    if (!player.isDead && player.collisionBounds.Intersects(runBounds))
                    {
                        currentAnimationType = ZombieAnimationType.Run;
                    }
                    else
                    {
                        currentAnimationType = ZombieAnimationType.Walk;
                    }
                }

                if (targetChangeTween.IsComplete())
                {
                    targetChangeTween.Reset();
                }

                Direction = Target - Position;
                Direction.Normalize();

                // Attacking requires the two body boxes to overlap; otherwise the zombie is in the
                // Moving state.
                if (!player.isDead && collisionBounds.Intersects(player.collisionBounds))
                {
                    state = ZombieState.Attacking;
                    if (attackTween.IsComplete())
                    {
                        attackTween.Reset();

                        // Next(0, 4) yields 0 to 3. A 0 picks Attack1, a 1 picks Attack2, and a 2
                        // or 3 picks Attack3, so Attack3 comes up half the time.
                        int animModifier = rnd.Next(0, 4);

                        if (animModifier == 0)
                        {
                            currentAnimationType = ZombieAnimationType.Attack1;
                        }
                        else if (animModifier == 1)
                        {
                            currentAnimationType = ZombieAnimationType.Attack2;
                        }
                        else
                        {
                            currentAnimationType = ZombieAnimationType.Attack3;
                        }
                    }

                    if (isAttackFrame())
                    {
                        attackedThisCycle = true;
                        // Damage is 20 to 37 per landed attack.
                        BaseGameProgram.Instance.player.Hit(rnd.Next(20, 38));
                    }

                }
                else
                {
                    state = ZombieState.Moving;
                }

                // Attack, hit and die animations give zero velocity, so the zombie stands still
                // while they play.
                if (currentAnimationType == ZombieAnimationType.Walk)
                {
                    Velocity = Direction * walkSpeed;
                }
                else if (currentAnimationType == ZombieAnimationType.Run)
                {
                    Velocity = Direction * runSpeed;
                }
                else
                {
                    Velocity = Vector3.Zero;
                }

                Velocity.Y = 0;

                // now that we've found our velocity handly rotating
                // first find the angle we're facing
                float angle = GetRotation(Position, Target);

                // True when the facing angle is more than 0.25 radians away from both 0 and ±π.
                // There the turn starts from the current Yaw. Near 0 or ±π, where Atan2 flips
                // sign, Start is set to the target angle, so Yaw jumps straight there instead of
                // sweeping the long way round.
                bool landInMiddle = Math.PI - Math.Abs(angle) > 0.25 && Math.Abs(angle) > 0.25f;

                turnTween.Start = landInMiddle ? Yaw : angle;
                turnTween.End = angle;
                // Because the tween is reset on every frame, each frame advances Yaw by only one
                // update's step from Start toward angle.
                turnTween.Reset();
                if (!turnTween.IsComplete())
                {
                    turnTween.Update(gameTime);
                    Yaw = turnTween.Value;
                }

                if (state == ZombieState.Moving)
                {
                    // Tries the full step first, then only its Z part, then only its X part. This
                    // lets the zombie slide along an obstacle; if all three are blocked it stays
                    // put this frame.
                    if (TryToMoveTo(Velocity, gameTime))
                    {
                    }
                    else if (TryToMoveTo(new Vector3(0, 0, Velocity.Z), gameTime))
                    {
                    }
                    else if (TryToMoveTo(new Vector3(Velocity.X, 0, 0), gameTime))
                    {
                    }
                }
            }

            // Model orientation needs a quarter-turn added to Yaw and fixed pitch and roll
            // corrections, applied after scaling and before translating to Position.
            world = Matrix.CreateScale(Scale) * Matrix.CreateFromYawPitchRoll(Yaw + MathHelper.Pi / 2, -MathHelper.Pi / 2, MathHelper.Pi / 2) * Matrix.CreateTranslation(Position);

            collisionBounds.Min = Position + min;
            collisionBounds.Max = Position + max;

            detectionBounds.Min = Position + detectMin;
            detectionBounds.Max = Position + detectMax;

            runBounds.Min = Position + runMin;
            runBounds.Max = Position + runMax;

            // The clip is only restarted when the type changes, so a looping walk isn't reset to
            // its first frame every update.
            if (currentAnimationType != lastAnimationType)
            {
                animationPlayer.StartClip(skinningData.AnimationClips[animationNames[(int)currentAnimationType]]);
            }

            animationPlayer.Update(gameTime.ElapsedGameTime, true, world);

            lastAnimationType = currentAnimationType;
        }

        private bool isAttackFrame()
        {
            bool isAttackFrame = (currentAnimationType == ZombieAnimationType.Attack1 || currentAnimationType == ZombieAnimationType.Attack2 || currentAnimationType == ZombieAnimationType.Attack3);

            // An attack counts as landing once the clip is past 250 ms. Early in the clip the flag
            // is cleared, which allows one hit per play of the clip.
            bool inCutoffTime = animationPlayer.CurrentTime.TotalMilliseconds > 250;
            if (!inCutoffTime)
            {
                attackedThisCycle = false;
            }

            return isAttackFrame && inCutoffTime && !attackedThisCycle;
        }

        public virtual void Draw(GameTime gameTime, Matrix view, Matrix projection)
        {
            GraphicsDevice graphics = Platform.Instance.GraphicsDevice;

            Matrix[] bones = animationPlayer.GetSkinTransforms();

            skinningEffect.Parameters["Bones"].SetValue(bones);
            skinningEffect.Parameters["View"].SetValue(view);
            skinningEffect.Parameters["Projection"].SetValue(projection);

            // Lighting is sampled at the body box; ambient light is boosted 1.55 times to brighten
            // the model.
            CompositeLighting lighting = scene.LightManager.GetCompositeLighting(collisionBounds, 0.5f, LightingType.Main);
            skinningEffect.Parameters["LightColor"].SetValue(lighting.DiffuseColor);
            skinningEffect.Parameters["LightDirection"].SetValue(lighting.Direction);
            skinningEffect.Parameters["AmbientColor"].SetValue(lighting.AmbientColor * 1.55f);

            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (ModelMeshPart part in mesh.MeshParts)
                {
                    // A part without a DefaultEffect keeps whatever texture the previous part set
                    // on the skinning effect.
                    DefaultEffect effect = part.Effect as DefaultEffect;
                    if (effect != null)
                        skinningEffect.Parameters["DiffuseTexture"].SetValue(effect.Texture);
                    skinningEffect.Apply();

                    graphics.SetBuffers(part.IndexBuffer, part.VertexBuffer, part.VertexOffset);
                    graphics.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, part.NumVertices, part.StartIndex, part.PrimitiveCount);
                }
            }
        }

        public float GetRotation(Vector3 source, Vector3 target)
        {
            // Angle of the source-minus-target vector around Y. For example, source (0,0,0) and
            // target (0,0,1) give diff (0,0,-1) and Atan2(0, -1) = π.
            Vector3 diff = source - target;

            return (float)Math.Atan2(diff.X, diff.Z);
        }

        private bool TryToMoveTo(Vector3 moveVector, GameTime gameTime)
        {
            float moveDistance = moveVector.Length();
            Vector3 normalizedMoveVector = moveVector;
            normalizedMoveVector.Normalize();
            // The probe reaches 0.3 units beyond the step. A run step of 0.055 along X tests a box
            // 0.355 ahead, so the zombie stops short of obstacles rather than touching them.
            normalizedMoveVector *= (moveDistance + 0.3f);

            Vector3 newPosition = Position + CollisionOffset + normalizedMoveVector;

            testBounds.Min = newPosition + min;
            testBounds.Max = newPosition + max;

            collisionMeshes.Clear();
            // Fills collisionMeshes with every mesh near the probe; IsCollidingWithObject then
            // walks that list.
            scene.ObjectManager.Find(collisionMeshes, testBounds, ObjectFilter.All);

            if (!IsCollidingWithObject() && !IsCollidingWithZombies(testBounds))
            {
                // Only X and Z are applied, and by the real step, not the extended probe length.
                Position.X += moveVector.X;
                Position.Z += moveVector.Z;

                return true;
            }

            return false;
        }

        public bool IsCollidingWithZombies(BoundingBox bounds)
        {
            // Checks other zombies' bounds as they stood after their own last Update.
            for (int i = 0; i < BaseGameProgram.Instance.mainGameScreen.zombieManager.zombies.Count; i++ )
            {
                Zombie z = BaseGameProgram.Instance.mainGameScreen.zombieManager.zombies[i];
                if (z.ID != ID && z.collisionBounds.Intersects(bounds))
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsCollidingWithObject()
        {
            for (int i = 0; i < collisionMeshes.Count; i++)
            {
                RenderableMesh mesh = collisionMeshes[i];
                ISceneObject sceneObject = mesh.SceneObject;

                TreeComponent tree = sceneObject.Components.GetComponent<TreeComponent>(false);
                ItemComponent item = sceneObject.Components.GetComponent<ItemComponent>(false);

                // Trees block only where their own Bounds meet the probe, so a tree's mesh
                // entering the area alone does not block.
                bool colliding = tree != null && tree.Bounds.Intersects(testBounds);
                if (colliding)
                {
                    return true;
                }

                // Anything without a tree component that is not named "ground" blocks, and
                // anything carrying an ItemComponent always blocks.
                if ( (String.Compare(sceneObject.Name, "ground") != 0 && tree == null) || item != null) {
                    return true;
                }
            }

            return false;
        }
    }
}
