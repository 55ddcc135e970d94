/*
 * Runs one player character. For the local player, controller input sets velocity, yaw and pitch.
 * Update then applies gravity, moves the player only where a probe box is clear of scene meshes,
 * remote players and zombies, and resolves melee hits. Remote players run UpdateRemote instead: it
 * steps their tweens, moves them by whatever Velocity holds and lets their swings hit the local
 * player. A dictionary of tweens keyed by animation type gates jumping, attacking and item
 * switching until none is still running. LoadContent must run first, because it stores the scene
 * and fills that dictionary and the hint pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraveTo.SunBurn.Framework.Primitives;
using BraveTo.SunBurn.Framework;
using BraveTo.SunBurn.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using GameLibrary.Input;
using BraveTo.SunBurn.Engine.Core;
using GameLibrary.Axe;
using GameLibrary.Axe.Audio;
using Microsoft.Xna.Framework.GamerServices;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Engine.Rendering;

namespace GameLibrary
{
    public class Player
    {
        /// <summary>
        /// Forward and back speed per input call, not scaled by frame time. Full stick
        /// (MoveAmount.Y = 1) gives 0.055 units per call; sideways movement uses its own 0.065
        /// factor.
        /// </summary>
        static float MOVE_SPEED = 0.055f;

        public AvatarRenderer avatarRenderer = null;
        public AvatarDescription avatarDescription;
        /// <summary>
        /// Read only in Hit, to name the player in the offline frag notification. When it is null
        /// the name "Player " is used.
        /// </summary>
        public Gamer gamer;

        public bool fragged = false;
        /// <summary>
        /// Cleared on every UpdateRemote call.
        /// </summary>
        public bool packetThisFrame = false;
        public bool avatarRequested = false;

        /// <summary>
        /// The collision and attack loops only test players with this flag set. DrawItemHints draws
        /// only when it is false.
        /// </summary>
        public bool isRemote = true;

        public HudRenderer HUD = new HudRenderer();

        #region physics info
        // for physics
        public Vector3 Position = new Vector3(0,0,0);
        public Matrix World;
        public Matrix RotationMatrix = new Matrix();
        public Vector3 Velocity = new Vector3();

        /// <summary>
        /// Rotated by yaw and pitch, together with the walk bob, and added to Position to place the
        /// camera eye.
        /// </summary>
        public Vector3 EyeOffset = new Vector3(0, 1.1f, -0.1f); // offset
        /// <summary>
        /// Local-space look target 10 units ahead. GetCharacterControllerView rotates it and adds
        /// it to the eye; createSpawn zeroes its Y.
        /// </summary>
        public Vector3 cameraReference = new Vector3(0, 0, -10);
        public Vector3 cameraExtraOffset = new Vector3(0, 0, 0);
        /// <summary>
        /// Swings between -0.014 and 0.014 every 0.5 s. It is advanced only while walking and
        /// drives the camera bob.
        /// </summary>
        Tween walkingHorizontalTween = new Tween(-0.014f, 0.014f, 0.5f,
            new Function(Function.PingPong), true);
        Vector3 cameraWalkMotionOffset = new Vector3();

        Vector3 MoveDirection = new Vector3();

        protected Vector3 Direction = new Vector3();

        /// <summary>
        /// Yaw and Pitch are radians fed to CreateFromYawPitchRoll. Pitch is clamped to ±0.45 in
        /// HandleCharacterControllerInput.
        /// </summary>
        public float Yaw = 0; // left, right
        public float Pitch = 0; // up, down

        static Vector3 minSafe = new Vector3(33f, -5f, 90f);
        static Vector3 maxSafe = new Vector3(70f, 5f, 130f);
        public BoundingBox safeBounds = new BoundingBox(minSafe, maxSafe);
        /// <summary>
        /// min and max share Y = 0.25, so collisionBounds is a 0.5 by 0.5 slab with no height,
        /// placed at Position.Y + 0.25.
        /// </summary>
        static Vector3 min = new Vector3(-0.25f, 0.25f, -0.25f);
        static Vector3 max = new Vector3(0.25f, 0.25f, 0.25f);
        public BoundingBox collisionBounds = new BoundingBox(min, max);
        /// <summary>
        /// Reaches 0.08 further than the collision box on each horizontal side, so a swing can land
        /// on a target whose box is just outside touching range.
        /// </summary>
        static Vector3 minAttack = new Vector3(-0.33f, 0.25f, -0.33f);
        static Vector3 maxAttack = new Vector3(0.33f, 0.25f, 0.33f);
        public BoundingBox attackBounds = new BoundingBox(minAttack, maxAttack);
        /// <summary>
        /// Shared scratch list. Update fills it from collisionBounds for the ground test, then
        /// TryToMoveTo refills it from testBounds. IsCollidingWithGround and IsCollidingWithObject
        /// read whatever was found last.
        /// </summary>
        private List<RenderableMesh> collisionMeshes = new List<RenderableMesh>();
        /// <summary>
        /// Detection offsets reach ±15 horizontally and from -5 below to 15 above the position.
        /// </summary>
        static Vector3 minDetect = new Vector3(-15f, -5f, -15f);
        static Vector3 maxDetect = new Vector3(15f, 15f, 15f);
        /// <summary>
        /// Starts with the collision offsets; every Update replaces it with Position plus minDetect
        /// and maxDetect.
        /// </summary>
        public BoundingBox detectionBounds = new BoundingBox(min, max);
        /// <summary>
        /// Entities near the player, refilled each Update from detectionBounds. TryFindItems reads
        /// them on the next input call.
        /// </summary>
        private List<SceneEntity> sceneEntities =
            new List<SceneEntity>();

        public bool neckOffsetSet = false;

        /// <summary>
        /// Set by a jump and cleared when Update lands the player on the -1.81 floor. While it is
        /// set, jumps and footsteps are suppressed.
        /// </summary>
        private bool isJumping = false;
        /// <summary>
        /// Reset at the start of every input call and set again only when a stick axis passes the
        /// 0.1 dead zone.
        /// </summary>
        private bool isWalking = false;

        protected bool calculateEyePosition = true;

        public ItemTracker itemTracker = new ItemTracker();
        /// <summary>
        /// currentItem is the item in hand. targetItem is picked by ChangeItem and becomes current
        /// only once the hands-down tween finishes in Update.
        /// </summary>
        public ItemTypes currentItem = ItemTypes.Fists;
        public ItemTypes targetItem = ItemTypes.Fists;

        #region uninteruptable animation tracking

        /// <summary>
        /// Length of the faint tween. Update respawns the player once it completes after death.
        /// </summary>
        public static float FRAG_TIME_SECONDS = 4.2f;
        public static Random rnd = new Random();
        public static float MAX_HEALTH = 80f;

        // palm reveal - handsDownTween, handsUpTween
            // faster motion, don't need an avatar, just a bridge from fists to items and back

        public Dictionary<int, Tween> uninteruptableAnimations = new Dictionary<int, Tween>();
        private Tween fragTween = new Tween(0, 1, FRAG_TIME_SECONDS);
        public bool isDead = false;
        private Tween handsDownTween = new Tween(0,1,0.4f);
        private Tween handsUpTween = new Tween(0,1,0.9f);
        /// <summary>
        /// Cooldown between the "search weapons" notifications that ChangeItem shows when no items
        /// are owned.
        /// </summary>
        private Tween searchItemTween = new Tween(0, 1, 2.5f, false);
        #endregion

        // animation tracking
        public AnimationType currentAnimationType = AnimationType.FistsWalking;
        /// <summary>
        /// UpdateRemote compares this with currentAnimationType to detect a new animation from the
        /// network state.
        /// </summary>
        public AnimationType lastAnimationType = AnimationType.FistsWalking;

        public List<ItemHint> itemHints = new List<ItemHint>();
        /// <summary>
        /// Fixed set of reusable hint objects. itemHints is rebuilt from it on every TryFindItems
        /// call.
        /// </summary>
        public ItemHint[] itemHintPool = new ItemHint[10];

        public float Health = MAX_HEALTH;
        /// <summary>
        /// Arms one hit. It is set by meleeAttack, cleared by the first hit that lands, and cleared
        /// again once attackCounter passes maxAttackTime.
        /// </summary>
        public bool attacked = false;
        /// <summary>
        /// Set when the pistol fires; nothing in this class clears it.
        /// </summary>
        public bool firedNetworkFlag = false;
        /// <summary>
        /// Lets createSpawn skip the respawn sound on the very first spawn.
        /// </summary>
        bool firstSpawn = true;

        #endregion

        #region Scene Data

        /// <summary>
        /// Stored by LoadContent. Update and TryToMoveTo query its object manager every frame, so
        /// neither can run before LoadContent.
        /// </summary>
        protected SceneInterface scene;

        /// <summary>
        /// The camera reference position remotely calculated.
        /// </summary>
        public Vector3 cameraLookatRef = new Vector3();

        // players get issued pointers to these paramaters
        // each player gets their own instance
        public float attackCounter = 0;
        /// <summary>
        /// A swing can hit only between attackFrame and maxAttackTime. At about 33 ms per frame,
        /// the counter first passes 160 on the fifth frame (165 ms) and passes 300 on the tenth
        /// (330 ms).
        /// </summary>
        public float maxAttackTime = 300; // ms
        public float attackFrame = 160; // ms - 5 framse @ 30 fps

        /// <summary>
        /// Probe box at the trial position. It is reused by every TryToMoveTo call and read by
        /// IsCollidingWithObject for tree bounds.
        /// </summary>
        BoundingBox testBounds = new BoundingBox();



        #endregion

        /// <summary>
        /// Loads the character model, and sets up its pose to its default position.
        /// </summary>
        public virtual void LoadContent(SceneInterface scene)
        {
            // Runs before the scene is stored; createSpawn does not use it. Because firstSpawn is
            // still true here, no sound plays.
            createSpawn();
            this.scene = scene;

            // The pool is filled once here and reused; TryFindItems writes into these same objects
            // every frame.
            for (int i = 0; i < itemHintPool.Length; i++)
            {
                itemHintPool[i] = new ItemHint();
            }
            // punchLeftTween is not completed here, unlike the others, so the PunchLeft slot starts
            // out still running.
            Tween swingTween = new Tween(0f, 1f, 0.6f);
            Tween punchRightTween = new Tween(0f, 1f, 0.6f);
            Tween shootTween = new Tween(0f, 1f, 0.33f);
            Tween jumpTween = new Tween(0f, 1f, 0.65f);
            Tween punchLeftTween = new Tween(0f, 1f, 0.55f);
            // Completed tweens count as idle, so the slots do not block input or the walking
            // fallback at startup.
            swingTween.MakeComplete();
            punchRightTween.MakeComplete();
            shootTween.MakeComplete();
            jumpTween.MakeComplete();
            handsDownTween.MakeComplete();
            handsUpTween.MakeComplete();
            // Dictionary.Add throws on a duplicate key, so LoadContent can only succeed once per
            // instance. SwingAxe and SwingSword both time through the SwingGeneric slot, and both
            // punch sides reset the PunchLeft slot.
            uninteruptableAnimations.Add((int)AnimationType.SwingGeneric, swingTween);
            uninteruptableAnimations.Add((int)AnimationType.Shoot, shootTween);
            uninteruptableAnimations.Add((int)AnimationType.Faint, fragTween);
            uninteruptableAnimations.Add((int)AnimationType.PunchLeft, punchLeftTween);
            uninteruptableAnimations.Add((int)AnimationType.Jump, jumpTween);
            uninteruptableAnimations.Add((int)AnimationType.FistsDown, handsDownTween);
            uninteruptableAnimations.Add((int)AnimationType.FistsUp, handsUpTween);
            uninteruptableAnimations.Add((int)AnimationType.PunchRight, punchRightTween);
        }

        public void createSpawn()
        {
            // Clears any vertical camera adjustment left from the previous life.
            this.cameraReference.Y = 0;
            cameraExtraOffset.Y = 0;

            // force your position
            Position = new Vector3();
            
            // Random.Next excludes its upper bound, so X is -53 to -67 and Z is 118 to 120. Y
            // starts at 0, and gravity in Update pulls it down to the -1.81 floor.
            Position.X = -rnd.Next(53, 68);
            Position.Z = rnd.Next(118, 121);

            // Restores full health and the HUD and clears the dead state. This is also how Update
            // ends the faint after fragTween completes.
            Health = MAX_HEALTH;
            HUD.Reset();
            isDead = false;

            if (!firstSpawn)
                AudioManager.Play(GameAudio.Dread, GameAudio.Player);

            firstSpawn = false;
        }
        /// <summary>
        /// Damage always lowers health and plays a hit sound, even when the player is already dead.
        /// </summary>
        public void Hit(int damage)
        {
            Health -= damage;
            HUD.Hit(Health);
            Audio a = GameAudio.HitQueue.GetAudio();
            AudioManager.Play(a, GameAudio.Player);

            // A player left at 0 or below is downed. The isDead check keeps later hits from
            // restarting the faint or sending a second report.
            if (Health <= 0 && !isDead) // red screen?
            {
                // Restarting the faint tween also restarts the respawn timer that Update waits on.
                uninteruptableAnimations[(int)AnimationType.Faint].Reset();
                PlayAnimation(AnimationType.Faint);
                isDead = true;

                // count me
                if (BaseGameProgram.Instance.OnlineGame)
                {
                    // Online the frag is queued as a network message; offline it is shown as a
                    // local notification instead.
                    BaseGameProgram.Instance.psm.messages.Add(Constants.PLAYER_FRAGGED);
                }
                else
                {
                    // notify me
                    string player = gamer == null ? "Player " : gamer.Gamertag;
                    BaseGameProgram.Instance.mainGameScreen.notifications.AddNotification(
                        NotifyType.FRAG, player);
                }
            }
        }

        /// <summary>
        /// Only steps the tweens; no walking fallback is chosen here. Movement uses the current
        /// Velocity under the same collision rules as Update.
        /// </summary>
        public virtual void UpdateRemote(GameTime gameTime)
        {
            foreach (Tween t in uninteruptableAnimations.Values)
            {if(!t.IsComplete())
                t.Update(gameTime);
            }
            // update physics
            collisionBounds.Min = Position + min;
            collisionBounds.Max = Position + max;
            attackBounds.Min = Position + minAttack;
            attackBounds.Max = Position + maxAttack;

            // temporary?
            if (Position.Y < -1.85)
                Position.Y = -1.85f;

            packetThisFrame = false;

            // move around!
            if (!TryToMoveTo(Velocity, gameTime))
            {
                // strafing motion?
                if (TryToMoveTo(new Vector3(0, 0, Velocity.Z), gameTime))
                    TryToMoveTo(new Vector3(Velocity.X, 0, 0), gameTime);
            }

            // wheneveer animations change reset the swing attack counter and arm the next hit
            if (lastAnimationType != currentAnimationType)
            {
                attackCounter = 0;
                attacked = true;
            }

            // listen for attack animation frames. Attack by collision detection
            checkAttacksRemote(gameTime);

           // Stored after the attack check so that the next call can see a change of animation.
           lastAnimationType = currentAnimationType;

        }

        /// <summary>
        /// Updates the character and its physics state.
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
            // Stays true only if no tween is still running after this frame's step. It decides
            // whether the walking animation is queued below.
            bool allComplete = true;

            foreach (Tween t in uninteruptableAnimations.Values)
            {
                if (!t.IsComplete())
                {
                    t.Update(gameTime);
                    if (!t.IsComplete())
                    {
                        allComplete = false;
                    }
                }
            }

            // handle hands up down interruptions
            if (currentAnimationType == AnimationType.FistsDown || currentAnimationType == AnimationType.MeleeDown)
            {
                if (handsDownTween.IsComplete())
                {
                    currentItem = targetItem;
                    allComplete = false;
                    // The FistsUp slot is reset whether the fists or the melee raise plays, so it
                    // times both.
                    uninteruptableAnimations[(int)AnimationType.FistsUp].Reset();

                    if (currentItem == ItemTypes.Fists)
                    {
                        PlayAnimation(AnimationType.FistsUp);
                    }
                    else
                    {
                        PlayAnimation(AnimationType.MeleeUp);
                    }
                }
            }

            // handle fragged situation
            if (isDead)
            {
                Velocity.X = 0;
                Velocity.Z = 0;
                if (fragTween.IsComplete())
                {
                    createSpawn();
                }
            }

            // test to see if an animation should be queued
            if (allComplete)
            {
                if(currentItem == ItemTypes.Fists)
                {
                    PlayAnimation(AnimationType.FistsWalking);
                }
                else
                {
                    PlayAnimation(AnimationType.MeleeWalking);
                }
            }

            //handle physics ok

            // grab collidemeshes from the scene
            collisionMeshes.Clear(); // always need to clear first
            // These meshes feed the ground test and the falling step below.
            scene.ObjectManager.Find(collisionMeshes, collisionBounds, ObjectFilter.All);
            
            sceneEntities.Clear(); // always need to clear first
            // These entities come from the detection box as placed by the previous Update;
            // TryFindItems turns them into hints.
            scene.ObjectManager.Find(sceneEntities,
                detectionBounds,
                    ObjectFilter.All);


            // Gravity adds -0.01 per call whenever no mesh named ground touches the collision box.
            // From rest, ten such calls give Velocity.Y = -0.1.
            if (!IsCollidingWithGround())
            {
                Velocity.Y = Velocity.Y - 0.01f;
            }
            
            // test you correct player movement based on collisions
            if (!TryToMoveTo(Velocity, gameTime))
            {
                // strafing motion?
                if (TryToMoveTo(new Vector3(0, 0, Velocity.Z), gameTime))
                    TryToMoveTo(new Vector3(Velocity.X, 0, 0), gameTime);
            }

            Position.Y =  Position.Y + Velocity.Y;

            // The floor is a fixed height. Landing clears vertical speed and the jump, so a jump
            // of 0.1 rises until gravity makes Velocity.Y negative.
            if (Position.Y <= -1.81f)
            {
                Position.Y = -1.81f;
                Velocity.Y = 0;
                this.isJumping = false;
            }

            // play foostep sound of competing one?
            if (!isJumping && isWalking && BaseGameProgram.Instance.GameAudio.canPlay(RepeatableSounds.WalkingSound))
            {
                Audio a = GameAudio.FootstepsQueue.GetAudio();
                AudioManager.Play(a, GameAudio.Player);
            }

            // update listenting bounds
            collisionBounds.Min = Position + min;
            collisionBounds.Max = Position + max;
            
            // for attack purposes
            attackBounds.Min = Position + minAttack;
            attackBounds.Max = Position + maxAttack;

            // make some bigga physics
            detectionBounds.Min = Position + minDetect;
            detectionBounds.Max = Position + maxDetect;

            // The next input call reads Direction from this matrix.
            World = Matrix.CreateScale(1) * Matrix.CreateFromYawPitchRoll(Yaw, Pitch, 0) * Matrix.CreateTranslation(Position);
            
            // Runs last, so the hit test uses the attack box at the new position.
            checkAttacks(gameTime);
        }

        /// <summary>
        /// Both X and Z are clamped to the range -300 to 300 after every successful move.
        /// </summary>
        public static float WORLD_LIMIT = 300;
        /// <summary>
        /// Probes a box placed ahead along the move direction, 0.3 beyond the move length, so
        /// movement stops before the boxes touch. For example, (0.03, 0, 0.04) has length 0.05,
        /// giving a probe offset of (0.21, 0, 0.28).
        /// </summary>
        private bool TryToMoveTo(Vector3 moveVector, GameTime gameTime)
        {
            float velocity = moveVector.Length();

            Vector3 normalized = moveVector;
        
            normalized.Normalize();
            normalized *= (velocity + 0.3f);


            // how can i test bounding boxes
            Vector3 attemptTravel = Position + normalized;
            testBounds.Min = attemptTravel + min;
            testBounds.Max = attemptTravel + max;

            // This replaces the list filled in Update; IsCollidingWithObject reads the meshes
            // around the probe.
            collisionMeshes.Clear();
            scene.ObjectManager.Find(collisionMeshes, testBounds, ObjectFilter.All);

            bool playerCollide = false;
            // Only players flagged remote are tested against the probe.
            foreach (Player p in BaseGameProgram.Instance.players.Values)
            {
                if(!p.isRemote)
                    continue;
                if (p.collisionBounds.Intersects(testBounds))
                {
                    playerCollide = true;
                    break;
                }
            }

            bool zombieCollide = false;
            for (int i = 0; i < BaseGameProgram.Instance.mainGameScreen.zombieManager.zombies.Count; i++)
            {
                Zombie z = BaseGameProgram.Instance.mainGameScreen.zombieManager.zombies[i];
                if (z.collisionBounds.Intersects(testBounds))
                {
                    zombieCollide = true;
                    break;
                }
            }


            // On success only X and Z change; the Y of moveVector shapes the probe but is never
            // applied here.
            if (!IsCollidingWithObject() && !playerCollide && !zombieCollide)
            {
                Position.X = Position.X + moveVector.X;
                Position.Z = Position.Z + moveVector.Z;
                KeepInWorld();
                return true;
            }
            else
            {
                return false;
            }
        }

        private void KeepInWorld()
        {
            if (Position.X > WORLD_LIMIT)
                Position.X = WORLD_LIMIT;
            else if (Position.X < -WORLD_LIMIT)
                Position.X = -WORLD_LIMIT;
            if (Position.Z > WORLD_LIMIT)
                Position.Z = WORLD_LIMIT;
            else if (Position.Z < -WORLD_LIMIT)
                Position.Z = -WORLD_LIMIT;
        }

        /// <summary>
        /// Draws the character model using its current pose.
        /// </summary>
        public virtual void Draw(GameTime gameTime, Matrix view, Matrix projection)
        {
            GraphicsDevice device = Platform.Instance.GraphicsDevice;
        }

        /// <summary>
        /// Only the local player draws hints; remote instances keep theirs unused.
        /// </summary>
        public virtual void DrawItemHints(GameTime gameTime, Matrix view, Matrix projection)
        {
            if (!isRemote)
                HUD.DrawItemHints(gameTime, view, projection, Position, Direction, Yaw, itemHints);
        }

        public virtual void DrawAfterRendering(GameTime gameTime, Matrix view, Matrix projection)
        {
        }

        /// <summary>
        /// Expects Update to have run, because it reads World, sceneEntities and collisionBounds
        /// from the last Update.
        /// </summary>
        public void HandleCharacterControllerInput(GameTime gametime, CompositeInputSource inputSources)
        {
            if (!searchItemTween.IsComplete())
                searchItemTween.Update(gametime);

            // Only checks the tweens without stepping them; Update is what advances them.
            bool animationIsComplete = true;
            foreach (Tween t in uninteruptableAnimations.Values)
            {
                if (!t.IsComplete())
                {
                    animationIsComplete = false;
                    break;
                }
            }
                isWalking = false;

            TryFindItems(inputSources);
            
            // World is all zeros until the first Update, and normalizing a zero vector gives NaN,
            // hence the check below.
            Direction = Vector3.Normalize(World.Forward);

            float deltaTime = (float)gametime.ElapsedGameTime.TotalSeconds;
            float rotationSpeed = 0.025f;
            
            // lookSpeed is radians per second scaled by frame time, while rotationSpeed is applied
            // once per call.
            float lookSpeed = 1.5f;

            if (!float.IsNaN(Direction.X))
            {
                MoveDirection = Vector3.Zero;
                if (Math.Abs(inputSources.MoveAmount.Y) > 0.1f)
                {
                    MoveDirection = Direction * inputSources.MoveAmount.Y * MOVE_SPEED;
                    isWalking = true;
                }
                if (Math.Abs(inputSources.MoveAmount.X) > 0.1f)
                {
                    // In XNA a +90° Y rotation turns forward (0, 0, -1) into (-1, 0, 0), which
                    // points left. Negating it makes positive stick X move the player right.
                    Matrix rotation = Matrix.CreateRotationY(MathHelper.PiOver2);
                    Vector3 right = Vector3.Transform(Direction, rotation);
                    MoveDirection += -(right * inputSources.MoveAmount.X) * 0.065f;
                    isWalking = true;
                }
                


                // Only horizontal velocity comes from the sticks; Velocity.Y stays under jump and
                // gravity control.
                Velocity.X = MoveDirection.X;
                Velocity.Z = MoveDirection.Z;
            }

            // WEAPON SWITCHING
            if ((inputSources.NextItem || inputSources.PreviousItem) && animationIsComplete && handsDownTween.IsComplete() && handsUpTween.IsComplete())
            {
                // change weapon!
                // play hands down animation
                // play item acquisition animation on way up
                ChangeItem(inputSources, gametime);
            }

            // WALKIN

            if (isWalking)
            {
                walkingHorizontalTween.Update(gametime);
                // make the avatar look like he's walking now
                float xValue = walkingHorizontalTween.Value;

                // With x = 0.007, Y = 0.007 minus the tween's End value. If that End is the 0.014
                // bound, Y = -0.007, so the bob dips lowest at the swing's centre.
                cameraWalkMotionOffset.Y = Math.Abs(xValue) -
                        (walkingHorizontalTween.End);

                cameraWalkMotionOffset.X = xValue;
            }

            // HANDLE ROTATION
            Yaw += -inputSources.TurnAmount * rotationSpeed;

            // JUMP
            if (inputSources.Jump && !isJumping && animationIsComplete)
            {
                // Velocity.Y then loses 0.01 per Update whenever no ground mesh touches the
                // collision box, until the floor clamp lands the player.
                Velocity.Y = 0.1f;
                isJumping = true;
                animationIsComplete = false;
                uninteruptableAnimations[(int)AnimationType.Jump].Reset();
                currentAnimationType = AnimationType.MeleeWalking;
            }

            // ITEM USE

            if (inputSources.UseItem && animationIsComplete)
            {
                // Both punch sides restart the PunchLeft slot, so one tween gates either punch.
                if (currentItem == ItemTypes.Fists)
                {
                    uninteruptableAnimations[(int)AnimationType.PunchLeft].Reset();
                    int which = rnd.Next(0, 2);
                    if(which  == 0)
                        PlayAnimation(AnimationType.PunchLeft);
                    else
                        PlayAnimation(AnimationType.PunchRight);
                    
               
                    meleeAttack();
                }
                else if(currentItem == ItemTypes.Pistol)
                {
                    // The projectile starts at the player's X and Z and travels along the facing
                    // direction.
                    PlayAnimation(AnimationType.Shoot);
                    uninteruptableAnimations[(int)AnimationType.Shoot].Reset();
                    AudioManager.Play(GameAudio.Pistol, GameAudio.Player);
                    Projectile p = new Projectile();
                    p.Create(this.Position.X, this.Position.Z,
                        Direction.X, Direction.Z);
                    BaseGameProgram.Instance.mainGameScreen.projectileManager.Add(p);
                    GunFired();

                    firedNetworkFlag = true;
                }
                else if(currentItem == ItemTypes.Hatchet || currentItem == ItemTypes.Shovel)
                {
                    uninteruptableAnimations[(int)AnimationType.SwingGeneric].Reset();
                    PlayAnimation(AnimationType.SwingAxe);
                    meleeAttack();
                }
                else if (currentItem == ItemTypes.Sword)
                {
                    uninteruptableAnimations[(int)AnimationType.SwingGeneric].Reset();
                    PlayAnimation(AnimationType.SwingSword);
                    meleeAttack();
                }
            }
            
            // HANDLE LOOK UP AND DOWN
            Pitch += inputSources.LookUpDownAmount * lookSpeed * deltaTime;

            // ±0.45 radians is about ±25.8 degrees.
            Pitch = MathHelper.Clamp(Pitch, -.45f, .45f);
        }

        /// <summary>
        /// Empty hook, called right after a pistol shot is spawned.
        /// </summary>
        public virtual void GunFired()
        {
        }

        /// <summary>
        /// Fists is treated as the lowest item and Pistol as the highest. Next wraps past Pistol to
        /// Fists; Previous wraps below Fists to Pistol. Both stop at Fists, so Fists is always
        /// reachable. For example, Next from Pistol yields Fists.
        /// </summary>
        public void ChangeItem(CompositeInputSource inputSources, GameTime gameTime)
        {
            if (itemTracker.hasItems())
            {
                handsDownTween.Reset();

                if (inputSources.NextItem)
                {
                    do
                    {
                        targetItem = targetItem + 1;
                        if (targetItem > ItemTypes.Pistol)
                        {
                            targetItem = ItemTypes.Fists;
                            break;
                        }
                    }
                    while (!itemTracker.hasItem(targetItem));
                }
                else if (inputSources.PreviousItem)
                {
                    do
                    {
                        targetItem = targetItem - 1;
                        if (targetItem < ItemTypes.Fists)
                            targetItem = ItemTypes.Pistol;
                        if (targetItem == ItemTypes.Fists)
                            break;
                    }
                    while (!itemTracker.hasItem(targetItem));
                }

                uninteruptableAnimations[(int)AnimationType.FistsDown].Reset();

                if (currentItem == ItemTypes.Fists)
                {
                    PlayAnimation(AnimationType.FistsDown);
                }
                else
                {
                    PlayAnimation(AnimationType.MeleeDown);
                }
            }
            else
            {
                // Without items, a trigger press only shows a search notification, at most once
                // per 2.5 s.
                if ((UI_InputManager.IsGamePadRightTriggerTriggered() ||
                    UI_InputManager.IsGamePadLeftTriggerTriggered()) &&
                    searchItemTween.IsComplete() )
                {
                    searchItemTween.Reset();
                    BaseGameProgram.Instance.mainGameScreen.notifications.AddNotification(
                        NotifyType.SEARCHWEAPONS, null);
                }
            }
        }

        /// <summary>
        /// The eye is Position plus the rotated eye offset and bob; the target is the eye plus the
        /// rotated reference. At yaw and pitch 0, the eye is Position + (0, 1.1, -0.1) and the
        /// target is 10 units further along -Z. cameraExtraOffset shifts only the eye.
        /// </summary>
        public Matrix GetCharacterControllerView()
        {
            Vector3 direction = Vector3.Normalize(World.Forward);
            Matrix rotionMatrix = Matrix.CreateFromYawPitchRoll(
                Yaw, Pitch, 0);

            // OFFSETS ARE HERE

            Vector3 eyePt = Vector3.Transform(EyeOffset + cameraWalkMotionOffset, rotionMatrix);

            Vector3 cameraPosition = Position + eyePt;

            Vector3 cameraPositionReference = Vector3.Transform(cameraReference, rotionMatrix);

            Vector3 cameraLookat = cameraPositionReference + cameraPosition;

            // Kept so the computed look target can be read outside this method.
            cameraLookatRef = cameraLookat;
            
            return Matrix.CreateLookAt(cameraPosition + cameraExtraOffset, cameraLookat, Vector3.Up);
        }

        
        // provide reference and pooling for attacks.
        public void meleeAttack()
        {
            attacked = true;
            attackCounter = 0;
            AudioManager.Play(GameAudio.MeleeSwing, GameAudio.Player);
        }

        public void checkAttacksRemote(GameTime gameTime)
        {
            // The counter is reset and attacked set whenever the remote animation type changes, so
            // a hit lands once a SwingGeneric pose has been held past attackFrame.
            attackCounter += gameTime.ElapsedGameTime.Milliseconds;
            bool hitFrame = attackCounter > attackFrame;   
            // localListeningPlayers. test attack bounds against listening players, and remove attacks after frames. 
            if (currentAnimationType == AnimationType.SwingGeneric)
            {
                // Remote hits land on the local player only, once per swing.
                if (attacked && hitFrame &&
                    attackBounds.Intersects(BaseGameProgram.Instance.player.collisionBounds))
                {
                        // Damage comes from this remote player's own tracker for the item it
                        // holds.
                        Item item = itemTracker.getItem(currentItem);
                        BaseGameProgram.Instance.player.Hit(item.rollDamage());
                        attacked = false;
                }
            }
        }

        /// <summary>
        /// Checks all players to see if the attackbounds intersect their 
        /// collisionbounds. Only do this for player 0
        /// </summary>
        /// <param name="gameTime"></param>
        public void checkAttacks(GameTime gameTime)
        {
            // The counter keeps growing between swings; meleeAttack resets it to start a window.
            attackCounter += gameTime.ElapsedGameTime.Milliseconds;
            bool hitFrame = attackCounter > attackFrame;

            // localListeningPlayers. test attack bounds against listening players, and remove attacks after frames. 
            
            // test players
            foreach (Player p in BaseGameProgram.Instance.players.Values)
            {
                if (!p.isRemote)
                    continue;
                // The first target that is hit clears attacked, so the remaining checks in both
                // loops are skipped and one swing damages one target.
                if( attacked &&
                    hitFrame && 
                    p.collisionBounds.Intersects(attackBounds))
                {
                    {
                        Item item = itemTracker.getItem(currentItem);
                        p.Hit(item.rollDamage());
                        attacked = false;
                    }
                }
            }
            // test zombies
            for (int i = 0; i < BaseGameProgram.Instance.mainGameScreen.zombieManager.zombies.Count; i++)
            {
                Zombie z = BaseGameProgram.Instance.mainGameScreen.zombieManager.zombies[i];
                if (attacked &&
                    hitFrame &&
                    z.collisionBounds.Intersects(attackBounds))
                {
                    Item item = itemTracker.getItem(currentItem);
                    z.Hit(item.rollDamage());
                    attacked = false;
                }
            }

            // stop listening when time has surpassed
            if (attackCounter > maxAttackTime)
                attacked = false;
        }

        /// <summary>
        /// Ground is recognized only by the mesh name; any mesh named ground in the last query
        /// counts.
        /// </summary>
        public bool IsCollidingWithGround()
        {
            for (int i = 0; i < collisionMeshes.Count; i++)
            {
                ISceneObject sceneObject = collisionMeshes[i].SceneObject;
                if (sceneObject.Name.Equals("ground"))
                {
                    return true;   
                }
            }

            return false;
        }

        /// <summary>
        /// Blocks when a tree's own bounds overlap the probe, or when a mesh is not ground and has
        /// no tree or item component. Ground, items, and trees whose bounds miss the probe do not
        /// block.
        /// </summary>
        public bool IsCollidingWithObject()
        {
            for (int i = 0; i < collisionMeshes.Count; i++)
            {
                ISceneObject sceneObject = collisionMeshes[i].SceneObject;

                TreeComponent treeComponent = sceneObject.
                    Components.GetComponent<TreeComponent>(false);
                ItemComponent item = sceneObject.
                    Components.GetComponent<ItemComponent>(false);

                bool hitBoundary = (treeComponent != null && 
                    treeComponent.Bounds.Intersects(testBounds));

                if (hitBoundary)
                    return true;

                if (!sceneObject.Name.Equals("ground") && treeComponent == null
                    && item == null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Called throughout this class; this base version does nothing.
        /// </summary>
        public virtual void PlayAnimation(AnimationType animation)
        {

        }

        /// <summary>
        /// Each item entity near the player gets a hint, in order, up to the pool size.
        /// </summary>
        private void TryFindItems(CompositeInputSource inputSources)
        {
            itemHints.Clear();
            for(int i = 0; i < sceneEntities.Count; i++)
            {
                ItemComponent itemComponent = sceneEntities[i].Components.GetComponent<ItemComponent>(false);
                if (itemComponent != null && itemHints.Count < itemHintPool.Length)
                {
                    // Hints come from a fixed pool of 10 entries; items past the tenth in range
                    // get no hint.
                    ItemHint hint = itemHintPool[itemHints.Count];
                    hint.name = sceneEntities[i].Name;
                    hint.position = sceneEntities[i].World.Translation;

                    // Pickup needs the item's acquire box to overlap the player's collision box
                    // while Aquire is pressed. The removed entity still gets a hint this frame,
                    // because sceneEntities is only refreshed in the next Update.
                    if (itemComponent.AquireBounds.Intersects(collisionBounds))
                    {
                        hint.isInAcquireRange = true;
                        if (inputSources.Aquire)
                        {
                            itemTracker.ItemAcquired(sceneEntities[i].Name);
                            BaseGameProgram.Instance.SceneInterface.ObjectManager.Remove(sceneEntities[i]);
                            AudioManager.Play(GameAudio.PickUp, GameAudio.Player);
                        }
                    }
                    else
                    {
                        hint.isInAcquireRange = false;
                    }
                    itemHints.Add(hint);
                }
            }
        }

        

        /// <summary>
        /// Empty virtual that takes an IAsyncResult; this class does nothing with the result.
        /// </summary>
        public virtual void EndGetProfile(IAsyncResult result)
        {

        }
    }
}
