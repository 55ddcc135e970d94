using System;
using System.Collections.Generic;
using System.Linq;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics.Textures;
using BraveTo.SunBurn.Framework.Primitives;
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Graphics.Sprites;

namespace GameLibrary
{
    public class ScreenManager : GameScreen
    {
        //Game Logo to show on each screen
        public static Texture2D gameLogo;
        public static Vector2 logoScale = new Vector2(.85f, .85f);
        public static Vector2 logoPostion = new Vector2(GameProperties.ScreenCenterPoint.X, 150);
        public static Vector2 logoOrigin;

        public static Texture2D menuBG;
        public static Vector2 screenBGPosition = new Vector2(GameProperties.ScreenCenterPoint.X,440);
        public static Vector2 screenBGOrigin;

        //List of game screens that are currently in the game
        List<UIScreen> screens = new List<UIScreen>();

        //List of screens that will be updated next frame
        List<UIScreen> screensToUpdate = new List<UIScreen>();

        //The sprite batch that all Screens use to draw
        SpriteBatch spriteBatch;        
        public SpriteBatch SpriteBatch
        {
            get {return spriteBatch;}
        }

        //if the ScreenManager has finished initializing
        bool isInitialized;

        //true if Screen transitions are traced via the Debug Interface. Not Active for final game
        bool traceEnabled;
        public bool TraceEnabled
        {
            get{return traceEnabled;}
            set{traceEnabled = value;}
        }
        
        public ScreenManager()
        {
        }

        public void Initialize()
        {
            isInitialized = true;
            
        }

        public override void LoadContent()
        {
            ContentDatabase content = BaseGameProgram.Instance.ContentDatabase;
            spriteBatch = new SpriteBatch();

            gameLogo = content.Load<Texture2D>("UI\\Logo");
            // A centre origin makes logoPostion the logo's centre. The halves use integer
            // division, so a width of 501 gives 250.
            logoOrigin = new Vector2(gameLogo.Width / 2, gameLogo.Height / 2);
            menuBG = content.Load<Texture2D>("UI\\Menu\\MenuBG");
            
            foreach (UIScreen screen in screens)
            {
                screen.LoadContent();
            }
        }

        public override void UnloadContent()
        {
            foreach (UIScreen screen in screens)
            {
                screen.UnloadContent();
            }
        }

        public override void Update(GameTime gameTime)
        {
            UI_InputManager.Update(gameTime);
            BaseGameProgram.Instance.UpdateNetwork(gameTime);
            // Screens are updated from this copy, so screens added or removed during an update
            // don't disturb the loop.
            screensToUpdate.Clear();
            

            //build list of all screens to update
            foreach (UIScreen screen in screens)
            {
                screensToUpdate.Add(screen);
            }

            // Screens are updated from the top of the list down. The first TransitionOn or Active
            // screen gets HandleInput, and the first non-popup one marks every screen below as
            // covered. While the game window is not active, no screen handles input.
            bool otherScreenHasFocus = !BaseGameProgram.Instance.GameIsActive;
            bool coveredByOtherScreen = false;

            //Loop over all Screens
            while (screensToUpdate.Count > 0)
            {
                //Remove the top screen from the list  - this should be done at a lower level
                UIScreen screen = screensToUpdate[screensToUpdate.Count - 1];
                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);

                //update the current Screen
                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

                //if the screen is active, and nothing already has focus
                if (screen.ScreenState == ScreenState.TransitionOn || screen.ScreenState == ScreenState.Active)
                {
                    if (!otherScreenHasFocus)
                    {
                        //handle input for the screen
                        screen.HandleInput();

                        //mark that a screen has focus 
                        otherScreenHasFocus = true;
                    }

                    if (!screen.IsPopup) coveredByOtherScreen = true;
                }
            }
            if (traceEnabled) TraceScreens();
        }

        private void TraceScreens()
        {
            List<string> screenNames = new List<string>();

            foreach (UIScreen screen in screens)
                screenNames.Add(screen.GetType().Name);            
        }

        public override void Draw(GameTime gameTime)
        {
            Platform.Instance.GraphicsDevice.Clear(Color.TransparentBlack);

            //helper variabled to determine whether or not to draw the game logo at the top of each screen
            bool drawLogo = true;

            // The background is drawn at the origin before any screen, so it sits beneath all of
            // them.
            spriteBatch.Begin(SpriteSortMode.Deferred);
            spriteBatch.Draw(menuBG, Vector2.Zero, Color.White);
            spriteBatch.End();

            foreach(UIScreen screen in screens)
            {
                if(screen.ScreenState == ScreenState.Hidden)
                    continue;
                
                screen.Draw(gameTime);

                //after each iteration of loop, mark whether or not the logo should be drawn
                drawLogo = screen.DrawGameLogo;
            }
            spriteBatch.Begin(SpriteSortMode.Deferred);                        
            if(drawLogo)
            {                
                spriteBatch.Draw(gameLogo, logoPostion, logoScale, 0, logoOrigin, Color.White);

            }            
            spriteBatch.End();
        }

        /// <summary>
        /// Adds a new screen to the ScreenManager
        /// </summary>
        /// <param name="screen"></param>
        public void AddScreen(UIScreen screen)
        {
            screen.ScreenManager = this;
            screen.IsExiting = false;

            // Before Initialize, content is left to LoadContent, which loads every screen added so
            // far.
            if (isInitialized)
            {
                screen.LoadContent();
            }

            // A screen already in the list is not added twice, but it is still reset and reloaded
            // above.
            if(!screens.Contains(screen))
                screens.Add(screen);
        }

        /// <summary>
        /// Initializes a screen by setting the current screen to this instance of ScreenManager.
        /// Note: This does not add the screen to the internal list of screens
        /// </summary>
        /// <param name="screen"></param>
        public void InitializeScreen(UIScreen screen)
        {
            screen.ScreenManager = this;
            screen.IsExiting = false;

            if (isInitialized)
            {
                screen.LoadContent();
            }
        }

        /// <summary>
        /// Adds a new screen to the ScreenManager
        /// </summary>
        /// <param name="screen"></param>
        public void AddScreenImmediate(UIScreen screen)
        {
            // Skips the ScreenManager assignment, content loading and duplicate check that
            // AddScreen does.
            screens.Add(screen);
        }

        /// <summary>
        /// Removes a screen from the ScreenManager. You should normally use Screen.ExitScreen instead of calling this directly, so the screen can gradually transition off rather than just being instantly removed.
        /// </summary>
        /// <param name="screen"></param>
        public void RemoveScreen(UIScreen screen)
        {
            if (isInitialized)
            {
                screen.UnloadContent();
            }

            screens.Remove(screen);
            // Also dropped from the pending update copy, so a screen removed mid-frame is not
            // updated afterwards.
            screensToUpdate.Remove(screen);
        }

        /// <summary>
        /// Removes all screens from the current scene
        /// </summary>
        public void RemoveAllScreens()
        {
            // Unlike RemoveScreen, this does not call UnloadContent on the removed screens.
            screens.Clear();
            screensToUpdate.Clear();
        }


        /// <summary>
        /// Expose an array holding all the Game Screens
        /// </summary>
        /// <returns></returns>
        public UIScreen[] GetScreens()
        {
            // Returns a copy, so changing the array leaves the screen list unchanged.
            return screens.ToArray();
        }
    }
}
