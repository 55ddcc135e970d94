using System;

using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Graphics.Sprites;
using BraveTo.SunBurn.Framework.Primitives;

using GameLibrary.Axe;
using GameLibrary.Axe.Audio;
using BraveTo.SunBurn.Engine.Core;
using BraveTo.SunBurn.Engine.Lights;

namespace GameLibrary
{
	/// <summary>
	/// Menu screen for lighting and view control options.
	/// </summary>
	class GlobalOptionsScreen : MenuScreen
	{
		#region Fields

        /// <summary>
        /// These prefixes are shared. Update appends "Normal" or "Inverted" every frame.
        /// </summary>
        private static string yText = "Y Axis: ";
        private static string xzText = "X-Z Axis: ";
		
		// I'm leaving these undocumented - I think they are self-explanatory.
        private MenuEntry ambientLightEntry;
		private MenuEntry controlsEntry;
        private MenuEntry yAxisEntry;
        private MenuEntry xzAxisEntry;
		private MenuEntry backEntry;

        /// <summary>
        /// Until the first Update these hold only the prefix, which is what the constructor's
        /// entries show.
        /// </summary>
        private string yControlText = yText;
        private string xzControlText = xzText;

		#endregion

		#region Initialization

		#region Constructor
		public GlobalOptionsScreen()
		{
            // Set indicies; useful if we need to rearrange these items frequently.
            int index = 0;

            #region Create item and events for controls.

            #region Create item and events for lighting mode
            // The label reads the current lighting setting once here. LightingChangeSelected
            // rebuilds it after each change.
            ambientLightEntry = new MenuEntry("Lighting: " + BaseGameProgram.Instance.lightSetting.Current().name, index++);
            ambientLightEntry.Font = Fonts.Orion36;
            // This is a placeholder. The loop at the end of the constructor overwrites every
            // position, giving the five entries Y 310, 370, 430, 490 and 550.
            ambientLightEntry.Position = new Vector2(500, 0);
            ambientLightEntry.Selected +=LightingChangeSelected;
            MenuEntries.Add(ambientLightEntry);
            #endregion

            #region Create item and events for view controls
            controlsEntry = new MenuEntry("View Controls", index++);
            controlsEntry.Font = Fonts.Orion36;
            controlsEntry.Position = new Vector2(500, 0);
            controlsEntry.Selected += ControlsSelected;
            MenuEntries.Add(controlsEntry);
            #endregion

            #region Create item and events for Y control
            yAxisEntry = new MenuEntry(yControlText, index++);
            yAxisEntry.Font = Fonts.Orion36;
            yAxisEntry.Position = new Vector2(500, 0);
            yAxisEntry.Selected += YSelected;
            MenuEntries.Add(yAxisEntry);
            #endregion

            #region Create item and events for XZ control
            xzAxisEntry = new MenuEntry(xzControlText, index++);
            xzAxisEntry.Font = Fonts.Orion36;
            xzAxisEntry.Position = new Vector2(500, 0);
            xzAxisEntry.Selected += XZSelected;
            MenuEntries.Add(xzAxisEntry);
            #endregion

            #endregion

            #region Create item and events for back

            //Create item for go back to previews screen.
            backEntry = new MenuEntry("Back", index++);
            backEntry.Font = Fonts.Orion36;
            backEntry.Position = new Vector2(500, 0);
            backEntry.Selected += BackSelected;
            MenuEntries.Add(backEntry);

            #endregion

            //Set position for each item in the menu
            for (int i = 0; i < MenuEntries.Count; i++)
            {
                //Place each button on the screen
                MenuEntries[i].Position =
                    new Vector2(GameProperties.ScreenCenterPoint.X - 172,
                                250 + 60 * (i + 1));
            }
		}

        #endregion

        #region Load Content

        #endregion
		#endregion

		#region Event Handlers

        /// <summary>
        /// Event handler for when the Lighting menu entry is selected.
        /// </summary>
        public void LightingChangeSelected(object sender, MenuEntrySelectedEventArgs e)
        {
            
            // The setting advances first and the label is rebuilt after, so the text names the
            // newly applied setting.
            LightingChangeSelected();
            ambientLightEntry.Text = "Lighting: " + BaseGameProgram.Instance.lightSetting.Current().name;
        }

        /// <summary>
        /// Static, so it needs no screen instance and touches only BaseGameProgram state.
        /// </summary>
        public static void LightingChangeSelected(){
            AmbientLight ambientLight = BaseGameProgram.Instance.SceneInterface.LightManager.Find<AmbientLight>("AmbientLight", false);
            // Next() advances the setting, and the value it returns becomes the scene's ambient
            // intensity.
            ambientLight.Intensity = BaseGameProgram.Instance.lightSetting.Next().value;
        }
        /// <summary>
        /// Event handler for when the Y Control menu entry is selected.
        /// </summary>
        public void YSelected(object sender, MenuEntrySelectedEventArgs e)
        {
            AudioManager.Play(GameAudio.MenuMove, GameAudio.Menu);
            // Toggles between 1 and -1; any other value becomes 1. CompositeInputSource multiplies
            // the look amount by this sign.
            GameProperties.YControl = (GameProperties.YControl == 1) ? -1 : 1;
        }

        /// <summary>
        /// Event handler for when the XZ Control menu entry is selected.
        /// </summary>
        public void XZSelected(object sender, MenuEntrySelectedEventArgs e)
        {
            AudioManager.Play(GameAudio.MenuMove, GameAudio.Menu);
            // Same toggle for the turn amount. A value of -1 flips the horizontal turn direction.
            GameProperties.XZControl = (GameProperties.XZControl == 1) ? -1 : 1;
        }
        
        /// <summary>
        /// Event handler for when the Controls menu entry is selected.
        /// </summary>
        public void ControlsSelected(object sender, MenuEntrySelectedEventArgs e)
        {
            AudioManager.Play(GameAudio.MenuMove, GameAudio.Menu);
            // The Controls screen comes from the shared map, so the same instance is pushed on
            // every selection.
            ScreenManager.AddScreen(ScreenConstants.screenMap[Screens.Controls]);
        }


        /// <summary>
        /// Event handler for when the Back menu entry is selected.
        /// </summary>
        public void BackSelected(object sender, EventArgs e)
        {
            AudioManager.Play(GameAudio.MenuMove, GameAudio.Menu);
            ExitScreen();
        }
        #endregion

		#region Update and Draw
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Rebuilt each frame from GameProperties, so the labels follow changes made by the
            // handlers or anywhere else.
            yControlText = yText+((GameProperties.YControl == 1) ? "Normal" : "Inverted");
            xzControlText = xzText + ((GameProperties.XZControl == 1) ? "Normal" : "Inverted");
            yAxisEntry.Text = yControlText;
            xzAxisEntry.Text = xzControlText;
            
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
                bool isSelected = IsActive && (i == selectedEntry);

                // Draw the entry.
                menuEntry.Draw(this, isSelected, gameTime);
            }
            spriteBatch.End();
		}
		#endregion
	}
}
