/*
 * Runs the title sequence and then the main menu as one screen, moving through three states held
 * in mainMenuState. Update plays the logo screen until it reports completion, then pulses a
 * press-start prompt until HandleInput sees Start or Enter from a signed-in pad, which sets the
 * controlling player and shows the menu entries. Draw and HandleInput branch on the same state, so
 * the logo phase draws nothing else and takes no input. Choosing an entry raises its Selected
 * event, and the handlers either start a game, push a screen built in LoadContent or from
 * ScreenConstants.screenMap, or exit.
 */
using System;

using BraveTo.SunBurn;

using BraveTo.SunBurn.Framework.Graphics.Sprites;
using BraveTo.SunBurn.Framework.Graphics;

using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics.Textures;
using BraveTo.SunBurn.Framework.Primitives;

using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using PlayerIndex = Microsoft.Xna.Framework.PlayerIndex;

namespace GameLibrary
{
    class MainMenuScreen : MenuScreen
    {
        static float rotation1 = 0;
        static float rotation2 = 1.0f;
        /// <summary>
        /// Starts at DWLogo; Update moves it to PressStart and HandleInput moves it to MainMenu,
        /// and nothing in this class sets it back.
        /// </summary>
        public MainMenuState mainMenuState = MainMenuState.DWLogo;

        DWLogoScreen dwLogoScreen = new DWLogoScreen();

        /// <summary>
        /// Drives the alpha of the press-start prompt; Update resets it each time it completes, so
        /// the pulse repeats for as long as the prompt is shown.
        /// </summary>
        Axe.Tween pressStartTween = new Axe.Tween(40, 255, 1.2f, new Axe.Function(Axe.Function.PingPong));
        Color pressStartColor = new Color(255, 255, 255, 80);
        Vector2 pressStartPosition = new Vector2(640, 480);

        private Texture2D pressStartTexture;
        private Vector2 pressStartOrigin;

        /// <summary>
        /// These are static, so every call to LoadContent on any instance overwrites the same four
        /// textures.
        /// </summary>
        public static Texture2D XButton, YButton, AButton, BButton;

        Vector2 yBtnPosition = new Vector2(80, 580);
        Vector2 demoTxtPosition = new Vector2(140, 590);

        // Main Menu Buttons
        MenuEntry singlePlayerEntry, multiPlayerEntry;
        MenuEntry optionsEntry;
        MenuEntry creditsEntry;
        MenuEntry quitEntry;

        // Multi Player Sub Menu
        MultiPlayerSelectScreen multiPlayerScreen;

        // Global Option Sub Menu
        GlobalOptionsScreen globalOptionsScreen;

        /// <summary>
        /// Entries get their indices from entryCount in the order they are created, and they are
        /// added to MenuEntries in that same order, so list position and index match (Offline Game
        /// is 0 and Quit is 4).
        /// </summary>
        public MainMenuScreen()
        {
            // Dont want the main game logo displayed all the way through main menu
            DrawGameLogo = false;
                        
            // Create our menu entries.
            int entryCount = 0;
            // These positions are temporary, because LoadContent replaces each entry's Position
            // from its list index.
            singlePlayerEntry = new MenuEntry("Offline Game", entryCount++); singlePlayerEntry.Font = Fonts.Orion36; singlePlayerEntry.Position = new Vector2(500, 0);
            multiPlayerEntry = new MenuEntry("Online Game ", entryCount++); multiPlayerEntry.Font = Fonts.Orion36; multiPlayerEntry.Position = new Vector2(500, 50);
            optionsEntry = new MenuEntry("Options", entryCount++); optionsEntry.Font = Fonts.Orion36; optionsEntry.Position = new Vector2(500, 50);
            creditsEntry = new MenuEntry("Credits", entryCount++); creditsEntry.Font = Fonts.Orion36; creditsEntry.Position = new Vector2(500, 50);
            quitEntry = new MenuEntry("Quit", entryCount++); quitEntry.Font = Fonts.Orion36; quitEntry.Position = new Vector2(500, 50);

            singlePlayerEntry.Selected += SinglePlayerSelected;
            multiPlayerEntry.Selected += MultiPlayerSelected;
            optionsEntry.Selected += OptionsSelected;
            creditsEntry.Selected += CreditsSelected;
            quitEntry.Selected += ExitGame;

            // Add entries to the menu.
            MenuEntries.Add(singlePlayerEntry);
            MenuEntries.Add(multiPlayerEntry);
            MenuEntries.Add(optionsEntry);
            MenuEntries.Add(creditsEntry);
            MenuEntries.Add(quitEntry);
        }

        /// <summary>
        /// The sub-menu screens are created here and not in the constructor, so the Online Game and
        /// Options handlers rely on this method having run first.
        /// </summary>
        public override void LoadContent()
        {
            ContentDatabase contentDb = BaseGameProgram.Instance.ContentDatabase;

            dwLogoScreen.LoadContent(contentDb);

            XButton = contentDb.Load<Texture2D>("UI\\Buttons\\XButton");
            YButton = contentDb.Load<Texture2D>("UI\\Buttons\\YButton");
            AButton = contentDb.Load<Texture2D>("UI\\Buttons\\AButton");
            BButton = contentDb.Load<Texture2D>("UI\\Buttons\\BButton");

            pressStartTexture = contentDb.Load<Texture2D>("UI\\Menu\\PressStart");
            // The origin is half the texture size, using integer division, so the prompt is drawn
            // centred on pressStartPosition.
            pressStartOrigin = new Vector2(pressStartTexture.Width / 2, pressStartTexture.Height / 2);

            // Intialize Sub Menus
            multiPlayerScreen = new MultiPlayerSelectScreen();
            multiPlayerScreen.LoadContent();

            globalOptionsScreen = new GlobalOptionsScreen();

            // Position the Menu Entries on Screen
            for (int index = 0; index < MenuEntries.Count; index++)
            {
                // Entries are laid out in a column 60 apart, starting one step below 250: index 0
                // lands at Y 310 and index 4 at Y 550, all 172 left of the screen centre.
                MenuEntries[index].Position = new Vector2((int)GameProperties.ScreenCenterPoint.X - 172, 250 + (60 * (index+1)));
            }
        }

        // -------------------------------------------------------- \\
        //                          Events                          \\

        public void SinglePlayerSelected(object sender, MenuEntrySelectedEventArgs e)
        {
            BaseGameProgram.Instance.StartOfflineGame();
        }

        /// <summary>
        /// The checks run in order: trial mode always shows the restricted screen, even for a
        /// player who could play online, and only a full game checks whether the controlling player
        /// may join an online session.
        /// </summary>
        public void MultiPlayerSelected(object sender, MenuEntrySelectedEventArgs e)
        {
            // Display error screen if XBLIVE profile is not signed in
            if (Guide.IsTrialMode)
            {
                ScreenManager.AddScreen(ScreenConstants.screenMap[Screens.DemoOnlinePlayRestricted]);
            }
            else if (UI_InputManager.controllingPlayer.IsAllowedOnlineSession())
            {
                ScreenManager.AddScreen(multiPlayerScreen);
            }
            else
            {
                this.ScreenManager.AddScreen(ScreenConstants.screenMap[Screens.XBoxLiveRequired]);
            }
        }

        public void OptionsSelected(object sender, MenuEntrySelectedEventArgs e)
        {
            this.ScreenManager.AddScreen(globalOptionsScreen);
        }

        public void CreditsSelected(object sender, MenuEntrySelectedEventArgs e)
        {
            BaseGameProgram.Instance.screenManager.AddScreen(ScreenConstants.screenMap[Screens.Credits]);
        }

        public void ExitGame(object sender, EventArgs e)
        {
            Platform.Instance.RunAsGameLoop.Exit();
        }

        // -------------------------------------------------------- \\
        //                    Custom Methods                        \\

        public override void HandleInput()
        {
            // The three states call for different input: press-start polling, normal menu
            // navigation, or nothing at all during the logo.
            if (mainMenuState == MainMenuState.PressStart)
            {
                // Any of the four pads can claim the menu. The first pad that presses start becomes
                // the controlling player if it is signed in, and the breaks stop any later pad from
                // taking the press.
                for (PlayerIndex pi = PlayerIndex.One; pi <= PlayerIndex.Four; pi++)
                {
                    // Press Start Input
                    if (GamePad.GetState(pi).Buttons.Start == ButtonState.Pressed || UI_InputManager.IsKeyTriggered(Keys.Enter))
                    {
                        GameLibrary.Axe.Audio.AudioManager.Play(GameAudio.MenuSelect);
                        
                        // Enter is tested inside the loop, so a key press is first seen while pi
                        // is PlayerIndex.One and that pad's sign-in decides the result.
                        if (!pi.IsSignedInToLIVE())
                        {
                            this.ScreenManager.AddScreen(ScreenConstants.screenMap[Screens.GamerRequiredOkScreen]);
                            break;
                        }
                        else
                        {
                            UI_InputManager.setControllingPlayer(pi);
                            // Switching state here also ends the press-start drawing and tween
                            // updates, because Draw and Update branch on this field.
                            mainMenuState = MainMenuState.MainMenu;

                            //Update the game with the new User Profile
                            BaseGameProgram.Instance.OnPlayerStartPressComplete(pi);
                            break;                            
                        }
                    }   
                }
            }
            // -- Menu Input -- //
            else if (mainMenuState != MainMenuState.DWLogo)
            {
                HandleMenuInput();
            }
        }

        /// <summary>
        /// The four checks are separate ifs, not else-ifs, so several actions can be handled in one
        /// frame, such as a move followed by Ok on the new entry.
        /// </summary>
        public void HandleMenuInput()
        {
            // Menu Up            
            if (UI_InputManager.IsActionTriggered(UI_InputManager.Action.CursorUp) || UI_InputManager.IsActionTriggered(UI_InputManager.Action.CursorLeft))
            {
                GameLibrary.Axe.Audio.AudioManager.Play(GameAudio.MenuMove);
       
                selectedEntry--;
                // The cursor wraps: moving up from entry 0 selects entry Count - 1, which is 4
                // with the five entries built here.
                if (selectedEntry < 0)
                    selectedEntry = MenuEntries.Count - 1;

                OnSelectMove(selectedEntry);
            }

            // Menu Down
            if (UI_InputManager.IsActionTriggered(UI_InputManager.Action.CursorDown) || UI_InputManager.IsActionTriggered(UI_InputManager.Action.CursorRight))
            {
                GameLibrary.Axe.Audio.AudioManager.Play(GameAudio.MenuMove);

                selectedEntry++;
                // Moving down past the last entry wraps to 0.
                if (selectedEntry >= MenuEntries.Count)
                    selectedEntry = 0;

                OnSelectMove(selectedEntry);
            }

            // Menu OK
            if (UI_InputManager.IsActionTriggered(UI_InputManager.Action.Ok))
            {
                GameLibrary.Axe.Audio.AudioManager.Play(GameAudio.MenuSelect);

                OnSelectEntry(selectedEntry);
            }

            // Demo Version: Purchase Game 
            if (UI_InputManager.IsGamePadYTriggered() || UI_InputManager.IsKeyTriggered(Keys.Y))
            {
                // Outside trial mode the Y press is ignored.
                if (Guide.IsTrialMode)
                {
                    // Check if the user has valid credit card
                    PlayerIndex p1 = UI_InputManager.controllingPlayer;

                    // The purchase check uses the controlling player set when Start was pressed.
                    if (p1.CanBuyGame())
                    {
                        Guide.ShowMarketplace(p1);
                    }
                    else
                    {
                        this.ScreenManager.AddScreen(ScreenConstants.screenMap[Screens.DemoNoRightsToBuy]);
                    }
                }
            }
        }

        /// <summary>
        /// Base.Update runs after the state-specific work in every state, including the logo phase.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            if (mainMenuState == MainMenuState.DWLogo)
            {

                dwLogoScreen.Update(gameTime);

                if (dwLogoScreen.IsComplete())
                {
                    mainMenuState = MainMenuState.PressStart;
                }
            }
            else if (mainMenuState == MainMenuState.PressStart)
            {
                // Update Color Tweener
                pressStartTween.Update(gameTime);
                // The tween value is cast straight to a byte for the alpha channel, so the
                // prompt's opacity follows the tween.
                pressStartColor.A = (byte)pressStartTween.Value;

                // Reset 
                if (pressStartTween.IsComplete())
                {
                    // Resetting on completion restarts the tween, so the fade keeps going for as
                    // long as the prompt is shown.
                    pressStartTween.Reset();
                }
            }

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        public override void Draw(GameTime gameTime)
        {
            if (mainMenuState == MainMenuState.DWLogo)
            {
                dwLogoScreen.Draw(gameTime, this.ScreenManager.SpriteBatch);
                // Returning early keeps the game logo and the menu hidden until the logo sequence
                // finishes.
                return;
            }

            DrawMainMenu(gameTime);
        }

        /// <summary>
        /// Kept as a field and refilled in each draw from ScreenManager.logoScale, so no new vector
        /// is built per frame.
        /// </summary>
        Vector2 logoScaleVector = new Vector2();
        public void DrawMainMenu(GameTime gameTime)
        {
            SpriteBatch spriteBatch = this.ScreenManager.SpriteBatch;

            logoScaleVector.X = ScreenManager.logoScale.X;
            logoScaleVector.Y = ScreenManager.logoScale.Y;

            spriteBatch.Begin();
            // The game logo is drawn in its own batch before the prompt or the entries, so they
            // appear on top of it.
            spriteBatch.Draw(ScreenManager.gameLogo, ScreenManager.logoPostion, logoScaleVector, 0, ScreenManager.logoOrigin, Color.White);
            spriteBatch.End();
                        
            if (mainMenuState == MainMenuState.PressStart)
            {
                // NonPremultiplied blending is used here so the changing alpha in pressStartColor
                // fades the prompt.
                spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
                spriteBatch.Draw(pressStartTexture, pressStartPosition, Vector2.One, 0, pressStartOrigin, pressStartColor);
                spriteBatch.End();
            }
            else
            {
                spriteBatch.Begin();
                for (int i = 0; i < MenuEntries.Count; i++)
                {
                    // No entry is highlighted while this screen is not active, such as when a
                    // sub-menu is on top.
                    bool isSelected = IsActive && (i == selectedEntry);
                    MenuEntry menuEntry = MenuEntries[i];
                    menuEntry.Draw(this, isSelected, gameTime);
                }

                // Draw : Get Full Version Text
                if (Guide.IsTrialMode)
                {
                    // The outline text is drawn before the white text at the same position, so the
                    // white copy sits on top of the dark outline.
                    spriteBatch.Draw(YButton, yBtnPosition, Vector2.One, 0, Vector2.Zero, Color.White, 1, false, false, false);
                    Fonts.DrawTextOutline(spriteBatch, Fonts.Orion18, "Get Full Version", demoTxtPosition, Color.Black, 1, 3);
                    spriteBatch.DrawText(Fonts.Orion18, "Get Full Version", demoTxtPosition, Color.White);
                }
             
                spriteBatch.End();
            }
        }
    }
}
