using System;
using System.Collections.Generic;
using System.Linq;
using AOTD_Xbox360Release;
using GameLibrary;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Xunit;
using SunBurnVector3 = BraveTo.SunBurn.Framework.Primitives.Vector3;

namespace GameTests
{
    /// <summary>
    /// The game on this machine, and a second machine played by hand in the same process whose
    /// profile is Bob.
    /// </summary>
    public class SessionTests
    {
        static readonly SignedInGamer Bob = new SignedInGamer("Bob", PlayerIndex.Two);

        /// <summary>
        /// Online Game, Create Game, then Start Game: the game hosts.
        /// </summary>
        static TestGame Hosting()
        {
            TestGame game = new TestGame();
            Guide.SimulateTrialMode = false;
            game.Select(1);
            game.Select(0);
            game.Select(1);
            return game;
        }

        static NetworkSession BobJoins()
        {
            AvailableNetworkSession found = NetworkSession.Find(NetworkSessionType.PlayerMatch, new[] { Bob }, null).Single();
            return NetworkSession.Join(found);
        }

        /// <summary>
        /// The packets waiting for Bob that came from the game's machine.
        /// </summary>
        static List<byte[]> Received(NetworkSession bob)
        {
            List<byte[]> packets = new List<byte[]>();
            PacketReader reader = new PacketReader();
            LocalNetworkGamer gamer = bob.LocalGamers[0];
            while (gamer.IsDataAvailable)
            {
                NetworkGamer sender;
                int length = gamer.ReceiveData(reader, out sender);
                if (!sender.IsLocal)
                    packets.Add(reader.ReadBytes(length));
            }
            return packets;
        }

        /// <summary>
        /// Bob's machine sends his player's state, as UpdateSession writes it.
        /// </summary>
        static void Standard(NetworkSession bob, float yaw, Vector3 position, Vector3 velocity, AnimationType animation, ItemTypes item)
        {
            PacketWriter writer = new PacketWriter();
            writer.Write((byte)Message.STANDARD);
            writer.Write(yaw);
            writer.Write(position);
            writer.Write(velocity);
            writer.Write((byte)animation);
            writer.Write((byte)item);
            bob.LocalGamers[0].SendData(writer, SendDataOptions.InOrder);
        }

        /// <summary>
        /// Bob's machine reports a shot fired from (20, 30) that stays where it starts.
        /// </summary>
        static void Gunshot(NetworkSession bob)
        {
            PacketWriter writer = new PacketWriter();
            writer.Write((byte)Message.GUNSHOT_ANIMATION);
            writer.Write(20);
            writer.Write(30);
            writer.Write(0f);
            writer.Write(0f);
            bob.LocalGamers[0].SendData(writer, SendDataOptions.InOrder);
        }

        static bool Notified(TestGame game, string message)
        {
            return game.Program.mainGameScreen.notifications.notifications.Any(n => n.message.ToString() == message);
        }

        [Fact]
        public void CreateGameHostsASessionForTheChosenPlayerCount()
        {
            TestGame game = new TestGame();
            Guide.SimulateTrialMode = false;
            game.Select(1);
            game.Select(0);
            // the count wraps from 8 to 1, then goes up
            game.Press(Keys.Enter);
            game.Press(Keys.Enter);
            Assert.Equal(2, game.Program.gamerCount);
            game.Select(1);
            try
            {
                Assert.True(game.Program.OnlineGame);
                Assert.True(game.Program.networkSession.IsHost);
                AvailableNetworkSession found = NetworkSession.Find(NetworkSessionType.PlayerMatch, new[] { Bob }, null).Single();
                Assert.Equal(TestGame.Me.Gamertag, found.HostGamertag);
                Assert.Equal(1, found.OpenPublicGamerSlots);
            }
            finally
            {
                game.Program.ResetToMainMenu();
            }
            Assert.Null(game.Program.networkSession);
            Assert.Empty(NetworkSession.Find(NetworkSessionType.PlayerMatch, new[] { Bob }, null));
        }

        [Fact]
        public void FindGamesListsTheOpenSessionsAndJoinsTheSelectedOne()
        {
            NetworkSession bob = NetworkSession.Create(NetworkSessionType.PlayerMatch, new[] { Bob }, 8, 0, null);
            TestGame game = new TestGame();
            try
            {
                Guide.SimulateTrialMode = false;
                game.Select(1);
                game.Select(1);
                Assert.Equal("JoinGameScreen", game.TopScreen.GetType().Name);
                game.Press(Keys.Enter);

                Assert.True(game.Program.OnlineGame);
                Assert.False(game.Program.networkSession.IsHost);
                game.Run(0.2);
                bob.Update();
                Assert.Equal(new[] { "Bob", TestGame.Me.Gamertag }, bob.AllGamers.Select(g => g.Gamertag));
                Assert.True(game.Program.players["Bob"].isRemote);

                // the host ending the session leaves the game with its own player only
                bob.Dispose();
                game.Run(0.1);
                Assert.Null(game.Program.networkSession);
                Assert.Equal(new[] { TestGame.Me.Gamertag }, game.Program.players.Keys);
                Assert.True(Notified(game, NotifyQueue.sessionEnd));
            }
            finally
            {
                bob.Dispose();
                game.Program.ResetToMainMenu();
            }

            // with nothing to join the list is empty, and Back leaves it; Online Game is still the
            // selected entry of the main menu
            game.Select(0);
            game.Select(1);
            game.Press(Keys.Enter);
            Assert.Null(game.Program.networkSession);
            game.Press(Keys.Escape);
            Assert.Equal("MultiPlayerSelectScreen", game.TopScreen.GetType().Name);

            // a list made with its default rows draws them
            ListSelect list = new ListSelect();
            list.LoadContent();
            list.Items.Add(new ListItem { Name = "Bob" });
            list.Draw(new BraveTo.SunBurn.Framework.Core.GameTime(TimeSpan.Zero));
        }

        [Fact]
        public void PacketsMoveTheRemotePlayerAndCarryAvatarsShotsFallsAndLeaving()
        {
            TestGame game = Hosting();
            NetworkSession bob = BobJoins();
            try
            {
                game.Run(0.2);
                Player remote = game.Program.players["Bob"];
                Assert.True(Notified(game, "Bob" + NotifyQueue.join));

                // the game asks every player without an avatar for one
                Assert.Contains(Received(bob), p => p[0] == (byte)Message.REQUEST_AVATAR);

                Standard(bob, 1.5f, new Vector3(5, -1.8f, 7), Vector3.Zero, AnimationType.FistsWalking, ItemTypes.Pistol);
                game.Frame();
                Assert.Equal(1.5f, remote.Yaw);
                Assert.Equal(5, remote.Position.X, 3);
                Assert.Equal(7, remote.Position.Z, 3);
                Assert.Equal(AnimationType.Idle, remote.currentAnimationType);
                Assert.Equal(ItemTypes.Pistol, remote.currentItem);

                // walking, Bob's one-second clip loops
                Standard(bob, 1.5f, new Vector3(5, -1.8f, 7), new Vector3(0, 0, 0.001f), AnimationType.FistsWalking, ItemTypes.Pistol);
                game.Run(1.2);
                IAvatarAnimation walk = ((AvatarPlayer)remote).getCurrentAnimation();
                Assert.Equal(AnimationType.RunningGeneric, remote.currentAnimationType);
                Assert.True(walk.CurrentPosition < TimeSpan.FromSeconds(1));

                // a swing held over this player hits it once, and the same swing sent again does
                // not restart the slam
                Vector3 onMe = new Vector3(game.Player.Position.X, game.Player.Position.Y, game.Player.Position.Z);
                Standard(bob, 0, onMe, Vector3.Zero, AnimationType.SwingAxe, ItemTypes.Fists);
                game.Run(0.4);
                Standard(bob, 0, onMe, Vector3.Zero, AnimationType.SwingAxe, ItemTypes.Fists);
                game.Run(0.4);
                Assert.True(remote.uninteruptableAnimations[(int)UninteruptableAnimation.Slam].IsComplete());
                Assert.InRange(game.Player.Health, Player.MAX_HEALTH - 39, Player.MAX_HEALTH - 20);

                PacketWriter writer = new PacketWriter();
                writer.Write((byte)Message.RESPONSE_AVATAR);
                writer.Write(new byte[Constants.AVATAR_DESCRIPTION_LENGTH]);
                bob.LocalGamers[0].SendData(writer, SendDataOptions.ReliableInOrder);
                writer.Write((byte)Message.REQUEST_AVATAR);
                bob.LocalGamers[0].SendData(writer, SendDataOptions.ReliableInOrder);
                game.Run(0.2);
                Assert.NotNull(remote.avatarRenderer);
                byte[] response = Received(bob).Single(p => p[0] == (byte)Message.RESPONSE_AVATAR);
                Assert.Equal(1 + Constants.AVATAR_DESCRIPTION_LENGTH, response.Length);

                // a shot fired here goes out in a packet of its own
                game.Player.firedNetworkFlag = true;
                game.Run(0.2);
                Assert.Contains(Received(bob), p => p[0] == (byte)Message.GUNSHOT_ANIMATION && p.Length == 17);

                // a shot fired on Bob's machine flies here as a projectile
                Zombie zombie = game.Program.mainGameScreen.zombieManager.getNextFreeZombie();
                zombie.Position = new SunBurnVector3(20, -1.8f, 30);
                zombie.Init();
                game.Program.mainGameScreen.zombieManager.zombies.Add(zombie);
                Gunshot(bob);
                game.Frame();
                game.Frame();
                Assert.True(zombie.Health < Zombie.MAX_HEALTH);

                // a bullet that meets Bob and the zombie at once hits Bob alone
                Standard(bob, 0, new Vector3(20, -1.8f, 30), Vector3.Zero, AnimationType.FistsWalking, ItemTypes.Fists);
                game.Frame();
                float zombieHealth = zombie.Health;
                Gunshot(bob);
                game.Frame();
                game.Frame();
                Assert.True(remote.Health < Player.MAX_HEALTH);
                Assert.Equal(zombieHealth, zombie.Health);

                // online, a fall is reported to the others instead of shown here
                game.Player.Hit(100);
                game.Run(0.2);
                Assert.Contains(Received(bob), p => p.SequenceEqual(new[] { (byte)Message.FAIL }));
                Assert.False(Notified(game, TestGame.Me.Gamertag + NotifyQueue.frag));
                writer.Write((byte)Message.FAIL);
                bob.LocalGamers[0].SendData(writer, SendDataOptions.InOrder);
                game.Frame();
                Assert.True(Notified(game, "Bob" + NotifyQueue.frag));

                bob.Dispose();
                game.Run(0.1);
                Assert.False(game.Program.players.ContainsKey("Bob"));
                Assert.True(Notified(game, "Bob" + NotifyQueue.leave));
            }
            finally
            {
                bob.Dispose();
                game.Program.ResetToMainMenu();
            }
        }
    }
}
