// Part of the SunBurn stand-in's game loop (BraveTo.SunBurn.Framework.Core): the MonoGame Game
// that GameLoop.Run runs. Once MonoGame has made the device it hands it to the platform's
// GraphicsDevice and calls OnPlatformInitializationComplete; each frame it feeds the platform's
// InputDevice from MonoGame's keyboard, four pads and mouse, then calls the program's Update and
// Draw.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using SunBurnPresentationParameters = BraveTo.SunBurn.Framework.Graphics.PresentationParameters;

namespace BraveTo.SunBurn.Framework.Core
{
    internal class GameLoopHost : Game
    {
        private readonly Platform platform;
        private readonly GameProgram program;
        private readonly GamePadState[] gamePads = new GamePadState[4];

        public GameLoopHost(Platform platform, GameProgram program, SunBurnPresentationParameters parameters)
        {
            this.platform = platform;
            this.program = program;
            GraphicsDeviceManager graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = parameters.BackBufferWidth;
            graphics.PreferredBackBufferHeight = parameters.BackBufferHeight;
            IsMouseVisible = false;
        }

        protected override void LoadContent()
        {
            base.LoadContent();
            platform.GraphicsDevice.Attach(GraphicsDevice);
            program.OnPlatformInitializationComplete();
        }

        protected override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            for (int i = 0; i < gamePads.Length; i++)
                gamePads[i] = GamePad.GetState((PlayerIndex)i);
            platform.InputDevice.Update(Keyboard.GetState(), gamePads, Mouse.GetState());
            program.Update(new GameTime(gameTime.ElapsedGameTime));
            base.Update(gameTime);
        }

        protected override void Draw(Microsoft.Xna.Framework.GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            program.Draw(new GameTime(gameTime.ElapsedGameTime));
            base.Draw(gameTime);
        }
    }
}
