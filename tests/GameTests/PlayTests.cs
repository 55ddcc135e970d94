/*
 * Plays the game through TestGame's simulated keys, pad buttons and clock. It then checks the
 * player, zombies, items, pause menu, inverted controls, avatar animation and content loading
 * through the game's public fields. InGame starts the offline game and runs it past the opening
 * faint, and Spawn brings a pooled zombie into the live list; most tests build on these two
 * helpers. BaseGameProgram.DEBUG and GameProperties are static, and each test that clears DEBUG
 * sets it back before returning. The last tests step avatar clips directly and load every .xnb
 * file under the output Content folder.
 */
using System;
using System.IO;
using System.Linq;
using AOTD_Xbox360Release;
using AvatarAnimationCore;
using BraveTo.SunBurn.Engine.Core;
using BraveTo.SunBurn.Engine.Lights;
using BraveTo.SunBurn.Framework.Audio;
using BraveTo.SunBurn.Framework.Models;
using GameLibrary;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using SkinnedModel;
using Xunit;
using GameTime = BraveTo.SunBurn.Framework.Core.GameTime;
using Matrix = BraveTo.SunBurn.Framework.Primitives.Matrix;
using Vector3 = BraveTo.SunBurn.Framework.Primitives.Vector3;

namespace GameTests
{
    public class PlayTests
    {
        /// <summary>
        /// An offline game past the first 4.2 s, during which the player's faint tween still runs
        /// and locks every action.
        /// </summary>
        static TestGame InGame()
        {
            TestGame game = new TestGame();
            // Select(0) confirms Offline Game, the first main-menu entry.
            game.Select(0);
            game.Run(4.5);
            return game;
        }

        static ZombieManager Zombies(TestGame game)
        {
            return game.Program.mainGameScreen.zombieManager;
        }

        /// <summary>
        /// Brings the next pooled zombie into play at the given position, as a spawn does.
        /// </summary>
        static Zombie Spawn(TestGame game, Vector3 position)
        {
            // The pool can hand out a zombie that died earlier, as the zombie test asserts, so its
            // position is set here before Init.
            Zombie zombie = Zombies(game).getNextFreeZombie();
            zombie.Position = position;
            zombie.Init();
            Zombies(game).zombies.Add(zombie);
            return zombie;
        }

        [Fact]
        public void OfflineGameLoadsTheLevelAndEnteringAgainResetsIt()
        {
            TestGame game = new TestGame();
            game.Select(0);
            MainGameScreen screen = game.Program.mainGameScreen;
            // Entering loads content, fills the reference list with 21 zombies, and places the
            // player with X in -67..-53 and Z in 118..120.
            Assert.True(screen.contentLoaded);
            Assert.Equal(21, Zombies(game).zombieReferenceList.Count);
            Assert.InRange(game.Player.Position.X, -67, -53);
            Assert.InRange(game.Player.Position.Z, 118, 120);

            // 101 s passes the first spawn at about 96 s, so zombies are out when the game is
            // quit.
            game.Run(101, 0.1);
            Zombie[] outAtQuit = Zombies(game).zombies.ToArray();
            Assert.NotEmpty(outAtQuit);
            // The low health lets the test check that re-entry restores MAX_HEALTH.
            game.Player.Health = 10;

            // Start pauses, X asks about quitting and A confirms, which returns to the main menu.
            // In the pause test, B at this point cancels instead.
            game.PressPad(Buttons.Start);
            game.PressPad(Buttons.X);
            game.PressPad(Buttons.A);
            Assert.Same(game.MainMenu, game.TopScreen);
            // Offline Game is still the selected entry
            game.Press(Keys.Enter);
            // Re-entering clears the live zombie list, restores MAX_HEALTH and unpauses the
            // screen.
            Assert.Empty(Zombies(game).zombies);
            Assert.Equal(Player.MAX_HEALTH, game.Player.Health);
            Assert.False(screen.Paused);
            // the zombies that were out are back in the pool
            Assert.Contains(Zombies(game).getNextFreeZombie(), outAtQuit);

            // the next pause opens on the pause list again
            game.Run(4.5);
            game.PressPad(Buttons.Start);
            // A here steps the light to Light +1, which only the pause list does; on the quit
            // question, A would have left the game.
            game.PressPad(Buttons.A);
            Assert.Equal("Light +1", game.Program.lightSetting.Current().name);
            Assert.True(screen.Paused);
        }

        [Fact]
        public void PlayerWalksTurnsLooksAndJumpsBackOntoTheFloor()
        {
            TestGame game = InGame();
            Player player = game.Player;
            // -1.81 is the floor height the player stands at in game; the jump below must come
            // back to it.
            Assert.Equal(-1.81f, player.Position.Y, 3);
            Vector3 start = player.Position;

            // facing -Z at the start
            game.Hold(Keys.W);
            game.Run(0.5);
            Assert.True(player.Position.Z < start.Z - 1);
            Assert.Equal(start.X, player.Position.X, 3);

            game.Hold(Keys.Q);
            // Yaw is checked after one frame and pitch after a full second, so 0.025 is the turn
            // of a single frame and 0.45 is where a second of looking up ends.
            game.Frame();
            Assert.Equal(0.025f, player.Yaw, 4);
            game.Hold(Keys.PageUp);
            game.Run(1);
            Assert.Equal(0.45f, player.Pitch, 4);

            game.Hold(Keys.Space);
            // Space is held for one frame and then released, yet the jump carries on: above -1.7
            // after 0.1 s, and back at -1.81 a second later.
            game.Frame();
            game.Hold();
            game.Run(0.1);
            Assert.True(player.Position.Y > -1.7f);
            game.Run(1);
            Assert.Equal(-1.81f, player.Position.Y, 3);
        }

        [Fact]
        public void PlayerCannotLeaveTheWorld()
        {
            TestGame game = InGame();
            // Yaw 0 faces -Z. Starting 0.5 inside the limit, a second of W would carry the player
            // past it, but Z ends exactly at -WORLD_LIMIT, so movement is clamped at the edge.
            game.Player.Yaw = 0;
            game.Player.Position.Z = -Player.WORLD_LIMIT + 0.5f;
            game.Hold(Keys.W);
            game.Run(1);
            Assert.Equal(-Player.WORLD_LIMIT, game.Player.Position.Z);
        }

        [Fact]
        public void SwitchingPutsTheHandsDownThenRaisesTheNextItem()
        {
            TestGame game = InGame();
            Player player = game.Player;
            // N first plays FistsDown with the fists still current. The item changes only after
            // the lowering, and 0.5 s later the sword is current and rising with MeleeUp.
            game.Press(Keys.N);
            Assert.Equal(AnimationType.FistsDown, player.currentAnimationType);
            Assert.Equal(ItemTypes.Fists, player.currentItem);
            game.Run(0.5);
            Assert.Equal(ItemTypes.Sword, player.currentItem);
            Assert.Equal(AnimationType.MeleeUp, player.currentAnimationType);

            // back from the fists wraps to the pistol
            game.Run(1);
            // Each P steps back one item once the previous switch has had 1.5 s: sword to fists,
            // then fists to pistol, again through FistsDown.
            game.Press(Keys.P);
            game.Run(1.5);
            game.Press(Keys.P);
            Assert.Equal(AnimationType.FistsDown, player.currentAnimationType);
            game.Run(1.5);
            Assert.Equal(ItemTypes.Pistol, player.currentItem);
        }

        [Fact]
        public void PunchSwingAndShotHitTheZombieInFront()
        {
            TestGame game = InGame();
            Player player = game.Player;
            // enough health to outlast the zombie's own attacks
            player.Health = 1000;
            // The zombie is 0.6 ahead along -Z, the way the player faces at the start, inside
            // melee reach.
            Zombie zombie = Spawn(game, new Vector3(player.Position.X, -1.8f, player.Position.Z - 0.6f));

            game.Press(Keys.U);
            // Which fist swings is not fixed, so either punch is accepted; 0.3 s gives it time to
            // land.
            Assert.Contains(player.currentAnimationType, new[] { AnimationType.PunchLeft, AnimationType.PunchRight });
            game.Run(0.3);
            Assert.True(zombie.Health < Zombie.MAX_HEALTH);

            game.Run(1);
            // N switches to the sword, and the 1.5 s that follows covers lowering and raising
            // before the swing.
            game.Press(Keys.N);
            game.Run(1.5);
            float health = zombie.Health;
            game.Press(Keys.U);
            Assert.Equal(AnimationType.SwingSword, player.currentAnimationType);
            game.Run(0.3);
            Assert.True(zombie.Health < health);

            // the pistol's bullet flies ahead along the player's facing
            zombie.Position = new Vector3(player.Position.X, -1.8f, player.Position.Z - 6);
            // Moved 6 ahead, out of melee reach, and back at full health, the zombie can only be
            // lowered by the bullet.
            zombie.Health = Zombie.MAX_HEALTH;
            game.Run(1);
            // Two P presses, each given 1.5 s, go sword to fists to pistol.
            game.Press(Keys.P);
            game.Run(1.5);
            game.Press(Keys.P);
            game.Run(1.5);
            Assert.Equal(ItemTypes.Pistol, player.currentItem);
            game.Press(Keys.U);
            Assert.Equal(AnimationType.Shoot, player.currentAnimationType);
            // Firing sets firedNetworkFlag, which the session tests see sent out as a gunshot
            // packet.
            Assert.True(player.firedNetworkFlag);
            game.Run(0.2);
            Assert.True(zombie.Health < Zombie.MAX_HEALTH);
        }

        [Fact]
        public void TriggerWithNothingToSwitchToSaysSearchForWeapons()
        {
            // A tracker built while DEBUG is false starts without items, as the assertion below
            // shows. DEBUG is static, so it is cleared before InGame and restored in finally for
            // the other tests.
            BaseGameProgram.DEBUG = false;
            try
            {
                TestGame game = InGame();
                Assert.False(game.Player.itemTracker.hasItems());
                game.HoldPad(0, 0, 1);
                game.Frame();
                // With nothing to switch to, one frame of this pad input queues exactly one
                // notification, the searchWeapons message.
                Assert.Equal(NotifyQueue.searchWeapons, game.Program.mainGameScreen.notifications.notifications.Single().message.ToString());
            }
            finally
            {
                BaseGameProgram.DEBUG = true;
            }
        }

        [Fact]
        public void PlayerPicksUpAnItemLyingInTheScene()
        {
            TestGame game = InGame();
            Player player = game.Player;
            // Each item is laid one unit along +X from wherever the player stands when lay is
            // called. It gets a small box and an ItemComponent, which is what the hint check below
            // finds.
            Action<string> lay = name =>
            {
                SceneEntity item = new SceneEntity(name);
                item.World = Matrix.CreateTranslation(player.Position + new Vector3(1, 0, 0));
                item.ObjectSpaceBoundingBox = new BraveTo.SunBurn.Framework.Primitives.BoundingBox(new Vector3(-0.2f, 0, -0.2f), new Vector3(0.2f, 0.4f, 0.2f));
                item.Components.Add(new ItemComponent());
                game.Program.SceneInterface.ObjectManager.Submit(item);
            };
            lay("Pistol");
            // The tracker is rebuilt with DEBUG off so the player holds no items, and DEBUG is set
            // back at once.
            BaseGameProgram.DEBUG = false;
            player.itemTracker = new ItemTracker();
            BaseGameProgram.DEBUG = true;

            game.Run(0.1);
            // After 0.1 s the pistol is the only hint, already in acquire range at one unit.
            ItemHint hint = Assert.Single(player.itemHints);
            Assert.Equal("Pistol", hint.name);
            Assert.True(hint.isInAcquireRange);

            // X is held for one frame and released the next; after that the pistol is carried and
            // its hint is gone.
            game.Hold(Keys.X);
            game.Frame();
            game.Hold();
            game.Frame();
            Assert.True(player.itemTracker.hasItem(ItemTypes.Pistol));
            Assert.Empty(player.itemHints);

            // past the ten hints the pool holds, items lie there without one
            for (int i = 0; i < 11; i++)
                lay("Sword");
            game.Run(0.1);
            Assert.Equal(10, player.itemHints.Count);
        }

        [Fact]
        public void ZombiesSpawnChaseAttackAndDieBackIntoThePool()
        {
            TestGame game = InGame();
            Player player = game.Player;
            // the first spawn comes 80 s of waiting and a 20 s spawn interval into the game
            game.Run(95, 0.1);
            Assert.Empty(Zombies(game).zombies);
            // One more second crosses the spawn. Exactly one zombie is out, within -46 to +45 of
            // the player on X and on Z.
            game.Run(1, 0.1);
            Zombie zombie = Zombies(game).zombies.Single();
            Assert.InRange(zombie.Position.X, player.Position.X - 46, player.Position.X + 45);
            Assert.InRange(zombie.Position.Z, player.Position.Z - 46, player.Position.Z + 45);

            // Placed 8 along +X, the zombie closes by more than 0.5 within a second, so it heads
            // for the player.
            zombie.Position = new Vector3(player.Position.X + 8, -1.8f, player.Position.Z);
            game.Run(1);
            Assert.True(zombie.Position.X < player.Position.X + 8 - 0.5f);

            // At 0.6 away it is in reach, and two seconds are enough for an attack to land.
            zombie.Position = new Vector3(player.Position.X + 0.6f, -1.8f, player.Position.Z);
            game.Run(2);
            Assert.True(player.Health < Player.MAX_HEALTH);

            // A hit of 500 kills at once. 8.1 s later the body is out of the live list, inactive,
            // and the first zombie the pool hands out.
            zombie.Hit(500);
            Assert.True(zombie.isDead);
            game.Run(8.1, 0.1);
            Assert.DoesNotContain(zombie, Zombies(game).zombies);
            Assert.False(zombie.isActive);
            Assert.Same(zombie, Zombies(game).getNextFreeZombie());
        }

        [Fact]
        public void DownedPlayerFallsAndRespawnsAfterTheFaint()
        {
            TestGame game = InGame();
            Player player = game.Player;
            // Offline, a hit of 100 downs the full-health player, plays Faint, and queues only the
            // frag notification with the gamertag in front.
            player.Hit(100);
            Assert.True(player.isDead);
            Assert.Equal(AnimationType.Faint, player.currentAnimationType);
            Assert.Equal(TestGame.Me.Gamertag + NotifyQueue.frag, game.Program.mainGameScreen.notifications.notifications.Single().message.ToString());

            // The respawn comes between 4.1 and 4.3 s, matching the 4.2 s faint clip, with health
            // back at MAX_HEALTH.
            game.Run(4.1);
            Assert.True(player.isDead);
            game.Run(0.2);
            Assert.False(player.isDead);
            Assert.Equal(Player.MAX_HEALTH, player.Health);
        }

        [Fact]
        public void PauseMenuResumesChangesTheLightAndAsksBeforeQuitting()
        {
            TestGame game = InGame();
            MainGameScreen screen = game.Program.mainGameScreen;
            // Start pauses, A on the pause list steps the light to Light +1 and the ambient
            // intensity to LightSetting.Light1, and B resumes.
            game.PressPad(Buttons.Start);
            Assert.True(screen.Paused);
            game.PressPad(Buttons.A);
            Assert.Equal("Light +1", game.Program.lightSetting.Current().name);
            Assert.Equal(LightSetting.Light1, game.Program.SceneInterface.LightManager.Find<AmbientLight>("AmbientLight", false).Intensity);
            game.PressPad(Buttons.B);
            Assert.False(screen.Paused);

            game.PressPad(Buttons.Start);
            // X opens the quit question and B cancels back to the list, where A steps the light
            // again to Light +2; Back also resumes.
            game.PressPad(Buttons.X);
            game.PressPad(Buttons.B);
            game.PressPad(Buttons.A);
            Assert.Equal("Light +2", game.Program.lightSetting.Current().name);
            game.PressPad(Buttons.Back);
            Assert.False(screen.Paused);

            Assert.False(game.Platform.RunAsGameLoop.IsExiting);
            // Escape while playing unpaused ends the game loop.
            game.Press(Keys.Escape);
            Assert.True(game.Platform.RunAsGameLoop.IsExiting);
        }

        [Fact]
        public void InvertedAxesTurnAndLookTheOtherWay()
        {
            TestGame game = new TestGame();
            // This opens Options, goes two down to the Y inversion, then to the XZ inversion, then
            // to Back. The main-menu highlight is left on Options, so Up twice returns to Offline
            // Game before Select(0).
            game.Select(2);
            game.Select(2);
            game.Select(1);
            game.Select(1);
            Assert.Equal(-1, GameProperties.YControl);
            Assert.Equal(-1, GameProperties.XZControl);
            game.Press(Keys.Up);
            game.Press(Keys.Up);
            game.Select(0);

            game.Run(4.5);
            // With both factors at -1, one frame of Q turns yaw to -0.025, the negative of the
            // normal turn, and PageUp pitches down.
            game.Hold(Keys.Q, Keys.PageUp);
            game.Frame();
            Assert.Equal(-0.025f, game.Player.Yaw, 4);
            Assert.True(game.Player.Pitch < 0);
        }

        [Fact]
        public void AvatarPlayerAnimatesItsBonesAndHoldsTheItemOnItsBone()
        {
            TestGame game = InGame();
            AvatarPlayer player = (AvatarPlayer)game.Player;
            Assert.NotNull(player.avatarRenderer);
            // The offline player is an AvatarPlayer with a renderer and one clip for each key from
            // 0 to 15.
            Assert.Equal(Enumerable.Range(0, 16), player.getAnimations().Keys.OrderBy(k => k));

            // the bones follow the player in world space
            game.Hold(Keys.W);
            game.Run(0.5);
            // After walking, bone 14's translation matches the player's X and Z to three places.
            Microsoft.Xna.Framework.Matrix head = player.bonesWorldSpace[14];
            Assert.Equal(player.Position.X, head.Translation.X, 3);
            Assert.Equal(player.Position.Z, head.Translation.Z, 3);

            // a clip plays once to its end, or around again when it loops
            IAvatarAnimation faint = player.getAnimations()[(int)AnimationType.Faint];
            faint.CurrentPosition = TimeSpan.Zero;
            // Without looping, 5 s stops at the clip's 4.2 s end. With looping, 4.2 + 1 = 5.2
            // wraps to 1 s.
            faint.Update(TimeSpan.FromSeconds(5), false);
            Assert.Equal(TimeSpan.FromSeconds(4.2), faint.CurrentPosition);
            faint.Update(TimeSpan.FromSeconds(1), true);
            Assert.Equal(TimeSpan.FromSeconds(1), faint.CurrentPosition);

            // A fresh ItemRenderer, drawn for the player with the hatchet current, puts the
            // hatchet's bone-space world matrix at bone 49's Z.
            ItemRenderer items = new ItemRenderer();
            items.LoadContent(game.Program.SceneInterface);
            player.currentItem = ItemTypes.Hatchet;
            items.Draw(new GameTime(TimeSpan.FromSeconds(TestGame.FrameSeconds)), new CompositeLighting(), player, Matrix.Identity, Matrix.Identity);
            Matrix hand = items.itemMap[(int)ItemTypes.Hatchet].WorldBoneSpace;
            Assert.Equal(player.bonesWorldSpace[49].Translation.Z, hand.Translation.Z, 3);
        }

        [Fact]
        public void CustomClipGivesEachBoneItsLatestKeyframe()
        {
            Microsoft.Xna.Framework.Matrix raised = Microsoft.Xna.Framework.Matrix.CreateTranslation(0, 1, 0);
            Microsoft.Xna.Framework.Matrix lowered = Microsoft.Xna.Framework.Matrix.CreateTranslation(0, -1, 0);
            // Bone 3 has keys at 0 s and 1 s on a 2 s clip; bone 4 has none.
            CustomAvatarAnimationPlayer clip = new CustomAvatarAnimationPlayer("wave", TimeSpan.FromSeconds(2), new System.Collections.Generic.List<AvatarKeyFrame> {
                new AvatarKeyFrame { Bone = 3, Time = TimeSpan.Zero, Transform = raised },
                new AvatarKeyFrame { Bone = 3, Time = TimeSpan.FromSeconds(1), Transform = lowered },
            }, null);

            // Before any update, bone 3 already holds its first key and bone 4 stays Identity.
            Assert.Equal(raised, clip.BoneTransforms[3]);
            Assert.Equal(Microsoft.Xna.Framework.Matrix.Identity, clip.BoneTransforms[4]);
            // At 1.5 s the latest key at or before the position is the 1 s one, so bone 3 is
            // lowered.
            clip.Update(TimeSpan.FromSeconds(1.5), false);
            Assert.Equal(lowered, clip.BoneTransforms[3]);
            // With looping, 1.5 + 1 = 2.5 wraps on the 2 s length to 0.5, where the latest key is
            // again the 0 s one.
            clip.Update(TimeSpan.FromSeconds(1), true);
            Assert.Equal(TimeSpan.FromSeconds(0.5), clip.CurrentPosition);
            Assert.Equal(raised, clip.BoneTransforms[3]);
        }

        [Fact]
        public void MusicLoopsAndEveryPlaceholderAssetLoadsThroughItsReader()
        {
            TestGame game = new TestGame(toMainMenu: false);
            // Staying at the title is enough for the menu music to be playing and looped.
            Assert.Equal(SoundState.Playing, MusicManager.LLSMusicInstance.State);
            Assert.True(MusicManager.LLSMusicInstance.Looped);

            string root = Path.Combine(AppContext.BaseDirectory, "Content");
            // Collects every .xnb under the output Content folder as a forward-slash path relative
            // to it, leaving out those under Tests/; 28 remain.
            string[] files = Directory.GetFiles(root, "*.xnb", SearchOption.AllDirectories)
                .Select(f => Path.GetRelativePath(root, f).Replace('\\', '/'))
                .Where(f => !f.StartsWith("Tests/")).ToArray();
            Assert.Equal(28, files.Length);
            foreach (string file in files)
            {
                // Dropping the four characters of .xnb gives the asset name that ContentDatabase
                // loads.
                string name = file.Substring(0, file.Length - 4);
                // Files under AvatarAnimations/ load as custom clips named after the file. The
                // rest load as one-bone models, whose tag is SkinningData exactly when the path
                // starts with Characters/.
                if (name.StartsWith("AvatarAnimations/"))
                {
                    CustomAvatarAnimationData clip = game.Program.ContentDatabase.Load<CustomAvatarAnimationData>(name);
                    Assert.Equal(Path.GetFileName(name), clip.Name);
                    Assert.True(clip.Length > TimeSpan.Zero);
                }
                else
                {
                    Model model = game.Program.ContentDatabase.Load<Model>(name);
                    Assert.Single(model.Bones);
                    Assert.Equal(name.StartsWith("Characters/"), model.Tag is SkinningData);
                }
            }
        }
    }
}
