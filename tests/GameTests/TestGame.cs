/*
 * Wraps Xbox360Program so a test can step it frame by frame with chosen keyboard and pad input,
 * then read back its screens and player. The constructor replaces any earlier Platform.Instance,
 * sets the gamer, trial and control globals, and then brings the program up. The keys and pad
 * fields hold the input that every Frame sends until Hold or HoldPad changes it. Because the
 * platform, Guide and GameProperties are process-wide state, the assembly attribute turns off
 * parallel test runs.
 */
using System;
using System.Linq;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Driver.Xna;
using BraveTo.SunBurn.Framework.Graphics;
using GameLibrary;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xbox360;
using Xunit;
using GameTime = BraveTo.SunBurn.Framework.Core.GameTime;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameTests
{
    /// <summary>
    /// The program as Main runs it, on a fresh platform: each Frame hands the input to the
    /// platform's InputDevice, then runs the program's Update and Draw.
    /// </summary>
    class TestGame
    {
        public const double FrameSeconds = 1 / 60.0;

        public readonly Xbox360Program Program;
        public readonly Platform Platform;
        private Keys[] keys = new Keys[0];
        private GamePadState pad = GamePadState.Default;

        public TestGame(bool toMainMenu = true)
        {
            // Only one platform instance is kept process-wide, so the one left by the previous
            // test is disposed before a new one is made.
            if (BraveTo.SunBurn.Framework.Core.Platform.Instance != null)
                BraveTo.SunBurn.Framework.Core.Platform.Instance.Dispose();
            Platform = new XNAPlatform(GraphicsProfile.Any);

            Guide.SimulateTrialMode = true;
            // The gamer, trial and control settings are put in place before Xbox360Program is
            // constructed.
            SignedInGamer profile = Me;
            profile.IsSignedInToLive = true;
            profile.Privileges.AllowOnlineSessions = true;
            profile.Privileges.AllowPurchaseContent = true;
            GameProperties.XZControl = 1;
            GameProperties.YControl = 1;

            Program = new Xbox360Program();
            // Both start-up hooks run once, in this order, before the first Frame.
            Program.OnPreparePresentationParameters(new PresentationParameters());
            Program.OnPlatformInitializationComplete();

            if (toMainMenu)
            {
                // Six seconds at 60 frames a second is about 360 frames. Enter is then pressed,
                // and the constructor fails unless the menu has reached its MainMenu state.
                Run(6);
                Press(Keys.Enter);
                Assert.Equal(MainMenuState.MainMenu, MainMenu.mainMenuState);
            }
        }

        public static SignedInGamer Me
        {
            get { return Gamer.SignedInGamers[PlayerIndex.One]; }
        }

        internal MainMenuScreen MainMenu
        {
            // Single throws unless exactly one MainMenuScreen is in the manager's list.
            get { return Program.screenManager.GetScreens().OfType<MainMenuScreen>().Single(); }
        }

        public UIScreen TopScreen
        {
            // Returns the last screen in the manager's list; Last throws if the list is empty.
            get { return Program.screenManager.GetScreens().Last(); }
        }

        public Player Player
        {
            get { return Program.player; }
        }

        public void Frame(double seconds = FrameSeconds)
        {
            GameTime time = new GameTime(TimeSpan.FromSeconds(seconds));
            // The mouse sits at (640, 360) with all buttons up on every frame, so only the keys
            // and the pad vary.
            Platform.InputDevice.Update(new KeyboardState(keys), new[] { pad }, new MouseState(640, 360, 0,
                ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released));
            // Update and Draw each run once per frame, and both get the same elapsed time.
            Program.Update(time);
            Program.Draw(time);
        }

        /// <summary>
        /// Runs frames for the given time with the keys and pad as they are.
        /// </summary>
        public void Run(double seconds, double frameSeconds = FrameSeconds)
        {
            // Frames are counted by adding frameSeconds to t, so Run(1) gives about 60 frames;
            // rounding in the sum can add one more.
            for (double t = 0; t < seconds; t += frameSeconds)
                Frame(frameSeconds);
        }

        public void Hold(params Keys[] held)
        {
            // The array is kept, not copied, and every later Frame sends it until the next Hold;
            // calling Hold() with no keys releases them all.
            keys = held;
        }

        public void HoldPad(Buttons buttons, float leftTrigger = 0, float rightTrigger = 0)
        {
            pad = new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(leftTrigger, rightTrigger),
                new GamePadButtons(buttons), new GamePadDPad());
        }

        /// <summary>
        /// One frame with the key down, one with it up.
        /// </summary>
        public void Press(Keys key)
        {
            Hold(key);
            Frame();
            Hold();
            Frame();
        }

        public void PressPad(Buttons buttons)
        {
            HoldPad(buttons);
            Frame();
            // The literal 0 converts to the empty Buttons value, so all buttons and both triggers
            // are released.
            HoldPad(0);
            Frame();
        }

        /// <summary>
        /// Picks the main menu entry the given number of steps down from the selected one.
        /// </summary>
        public void Select(int stepsDown)
        {
            // Each step is a full press of Down, taking two frames.
            for (int i = 0; i < stepsDown; i++)
                Press(Keys.Down);
            Press(Keys.Enter);
        }
    }
}
