/*
 * Menu screen for setting up a networked game. The constructor builds three entries (player count,
 * start, back) and hooks each Selected event to a handler. LoadContent stacks the entries in a
 * column, and Draw renders each one, passing whether it is the selected entry. The player count
 * lives on BaseGameProgram.Instance and cycles from the maximum back to the minimum.
 */
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Graphics.Sprites;
using BraveTo.SunBurn.Framework.Primitives;
using System;

namespace GameLibrary
{
    class CreateGameScreen : MenuScreen
    {
        MenuEntry playerCountEntry;
        MenuEntry createGameEntry;
        MenuEntry backEntry;

        string sceneString = "";
        string specialString = "";
        string modeString = "";

        public CreateGameScreen() : base() 
        {
            int count = 0;

            // count++ hands out indices 0, 1 and 2 in the order the entries are added to
            // MenuEntries.
            playerCountEntry = new MenuEntry("Players: " + BaseGameProgram.Instance.gamerCount.ToString(), count++);
            playerCountEntry.Font = Fonts.Orion36;
            // Placeholder position; LoadContent overwrites it for every entry.
            playerCountEntry.Position = new Vector2(500, 0);
            playerCountEntry.Selected += new EventHandler<MenuEntrySelectedEventArgs>(PlayerCountSelected);
            MenuEntries.Add(playerCountEntry);
            

            createGameEntry = new MenuEntry("Start Game ", count++);
            createGameEntry.Font = Fonts.Orion36;
            createGameEntry.Position = new Vector2(500, 0);
            createGameEntry.Selected += new EventHandler<MenuEntrySelectedEventArgs>(CreateGameSelected);
            MenuEntries.Add(createGameEntry);

            backEntry = new MenuEntry("Back", count++);
            backEntry.Font = Fonts.Orion36;
            backEntry.Position = new Vector2(500, 0);
            backEntry.Selected += new EventHandler<MenuEntrySelectedEventArgs>(BackSelected);
            MenuEntries.Add(backEntry);
        }

        public override void LoadContent()
        {
            ContentDatabase cd = BaseGameProgram.Instance.ContentDatabase;

            // Entries sit 172 units left of screen centre, stepping down 60 from y=310, so the
            // three land at 310, 370 and 430.
            for (int i = 0; i < MenuEntries.Count; i++)
            {
                MenuEntries[i].Position = new Vector2(
                    (int)GameProperties.ScreenCenterPoint.X - 172, 250 + 60 * (i + 1));
            }
        }

        public void PlayerCountSelected(object sender, MenuEntrySelectedEventArgs e)
        {
            // Below MAX_NET_GAMERS the count is incremented in place; at the maximum it wraps to
            // MIN_NET_GAMERS, so repeated selection cycles through the allowed range.
            BaseGameProgram.Instance.gamerCount = ((BaseGameProgram.Instance.gamerCount < Constants.MAX_NET_GAMERS) ?
                            ++BaseGameProgram.Instance.gamerCount : Constants.MIN_NET_GAMERS);

            // The label is rebuilt so the entry shows the new count at once.
            playerCountEntry.Text = "Players: " + BaseGameProgram.Instance.gamerCount.ToString();
        }

        // When the Start Game menu entry is selected
        public void CreateGameSelected(object sender, MenuEntrySelectedEventArgs e)
        {
            GameLibrary.Axe.Audio.AudioManager.Play(GameAudio.MenuSelect, GameAudio.Menu);
            // The menu sound plays before StartOnlineGame(true) is called on the program object.
            BaseGameProgram.Instance.StartOnlineGame(true);
        }

        public void BackSelected(object sender, EventArgs e)
        {
            GameLibrary.Axe.Audio.AudioManager.Play(GameAudio.MenuSelect, GameAudio.Menu);
            ExitScreen();
        }
        
        public override void Update(BraveTo.SunBurn.Framework.Core.GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Update each menu entry
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }


        public override void Draw(BraveTo.SunBurn.Framework.Core.GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            spriteBatch.Begin(SpriteSortMode.None, BlendState.NonPremultiplied);

            // Draw each menu entry
            for (int i = 0; i < MenuEntries.Count; i++)
            {
                MenuEntry menuEntry = MenuEntries[i];
                // An entry is drawn as selected only while this screen is active, so a covered
                // screen shows no selection.
                bool isSelected = IsActive && (i == selectedEntry);
                menuEntry.Draw(this, isSelected, gameTime);
            }

            spriteBatch.End();
        }
    }
}
