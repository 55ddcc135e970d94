using System;
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Primitives;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Graphics.Sprites;
using BraveTo.SunBurn.Engine;
using BraveTo.SunBurn.Engine.Core;
using BraveTo.SunBurn.Framework.Core;
using GameLibrary.Axe.Audio;

namespace GameLibrary
{
    /// <summary>
    /// Menu screen for creating or finding a multiplayer game.
    /// </summary>
    class MultiPlayerSelectScreen : MenuScreen
    {
        #region Fields

        // I'm leaving these undocumented - I think they are self-explanatory.
        private MenuEntry createSessionEntry;
        private MenuEntry joinSessionEntry;
        private MenuEntry backEntry;

        /// <summary>
        /// Built once in LoadContent and reused for every Create Game selection. It stays null
        /// until LoadContent runs.
        /// </summary>
        private CreateGameScreen createGameScreen = null;

        #endregion

        #region Initialization

        #region Constructor

        public MultiPlayerSelectScreen()
        {
            // Set indicies; useful if we need to rearrange these items frequently.
            int index = 0;

            #region Create item and events for selecting host game

            // The index++ order fixes the menu order: Create, Find, Back.
            createSessionEntry = new MenuEntry("Create Game", index++);
            createSessionEntry.Font = Fonts.Orion36;
            // This is a placeholder. LoadContent repositions every entry to X =
            // ScreenCenterPoint.X - 172, Y = 250 + 60*(i+1), so the three entries land at Y 310,
            // 370 and 430.
            createSessionEntry.Position = new Vector2(500, 0);
            createSessionEntry.Selected +=CreateSessionSelected;
            MenuEntries.Add(createSessionEntry);
            #endregion

            #region Create item and events for selecting find game

            joinSessionEntry = new MenuEntry("Find Games", index++);
            joinSessionEntry.Font = Fonts.Orion36;
            joinSessionEntry.Position = new Vector2(500, 50);
            joinSessionEntry.Selected +=JoinSessionSelected;
            MenuEntries.Add(joinSessionEntry);

            #endregion

            #region Create item and events for back

            backEntry = new MenuEntry("Back", index++);
            backEntry.Font = Fonts.Orion36;
            backEntry.Position = new Vector2(500, 50);
            backEntry.Selected +=BackSelected;
            MenuEntries.Add(backEntry);

            #endregion
        }

        /// <summary>
        /// Loads the content.
        /// </summary>
        public override void LoadContent()
        {
            ContentDatabase content = BaseGameProgram.Instance.ContentDatabase;

            // The child screen is constructed and loaded here so that selecting Create Game only
            // has to push it.
            createGameScreen = new CreateGameScreen();
            createGameScreen.LoadContent();

            //Set position for each item in the menu
            for (int i = 0; i < MenuEntries.Count; i++)
            {
                //Place each button on the screen
                MenuEntries[i].Position =
                    new Vector2(GameProperties.ScreenCenterPoint.X - 172,
                                250 + 60*(i + 1));
            }
        }
        #endregion
        #endregion

        #region Event Handlers

        /// <summary>
        /// Event handler for when the Create Game menu entry is selected.
        /// </summary>
        public void CreateSessionSelected(object sender, MenuEntrySelectedEventArgs e)
        {
            AudioManager.Play(GameAudio.MenuSelect, GameAudio.Menu);
            // The same instance is pushed each time, so it keeps any state left from its previous
            // use.
            ScreenManager.AddScreen(createGameScreen);
        }

        /// <summary>
        /// Event handler for when the Find Games menu entry is selected.
        /// </summary>
        public void JoinSessionSelected(object sender, MenuEntrySelectedEventArgs e)
        {
            AudioManager.Play(GameAudio.MenuSelect, GameAudio.Menu);
            // A new JoinGameScreen is created on each selection, so every search starts from fresh
            // state.
            ScreenManager.AddScreen(new JoinGameScreen());
        }

        /// <summary>
        /// Event handler for when the Back menu entry is selected.
        /// </summary>
        public void BackSelected(object sender, EventArgs e)
        {
            AudioManager.Play(GameAudio.MenuSelect, GameAudio.Menu);
            ExitScreen();
        }
        #endregion

        #region Update and Draw
        /// <summary>
        /// Only forwards to the base. The transition handling lives in UIScreen.Update.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// Draws the specified game time.
        /// </summary>
        /// <param name="gameTime">Snapshot of GameTime given to us by the system.</param>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin(SpriteSortMode.Deferred);

            for (int i = 0; i < MenuEntries.Count; i++)
            {
                MenuEntry menuEntry = MenuEntries[i];
                // The highlight is shown only while this screen is active. A covered, unfocused or
                // exiting menu draws every entry unselected.
                bool isSelected = IsActive && (i == selectedEntry);

                // Draw the entry.
                menuEntry.Draw(this, isSelected, gameTime);
            }
            // Must pair with the Begin above before another screen begins its own batch.
            spriteBatch.End();
        }
        #endregion
    }
}
