using GameLibrary.Axe;
using BraveTo.SunBurn;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Graphics.Textures;
using System.Collections.Generic;

namespace GameLibrary
{
    /// <summary>
    /// Static registry of shared message screens, keyed by the Screens enum so callers can look a
    /// screen up without holding a reference.
    /// </summary>
    public class ScreenConstants
    {

        // create a dictionary that will contain the different ui screens associated with specific screen names that can be easily referenced.
        public static Dictionary<Screens, UIScreen> screenMap = new Dictionary<Screens, UIScreen>();

        //initialize all the ui screens and add them to a dictionary in the screenManager, also attempt to load content to the screens.
        public static void Init(ScreenManager screenManager)
        {
            // Assigning by key means a repeated Init replaces each screen with a new instance
            // instead of throwing on a duplicate key.
            screenMap[Screens.GamerRequiredOkScreen] = new OkScreen("An XBox Live enabled profile is required.\n\nPlease sign in or create a profile.", Fonts.Orion24);
            screenMap[Screens.XBoxLiveRequired] = new OkScreen("XBox Live Gold account \nrequired for online play.", Fonts.Orion24);
            screenMap[Screens.DemoOnlinePlayRestricted] = new OkScreen("Online play is restricted in the demo version. \n", Fonts.Orion24);
            screenMap[Screens.DemoNoRightsToBuy] = new OkScreen("Profile is not permitted to use marketplace. \n", Fonts.Orion24);
            screenMap[Screens.Credits] = new CreditScreen();
            screenMap[Screens.Controls] = new ControlsScreen();
            
            foreach (UIScreen screen in screenMap.Values)
            {
                // Each screen is registered with the manager before its content is loaded.
                screenManager.InitializeScreen( screen ); // add the screen to the screen manager
                screen.LoadContent(); // load the content for the screen
            }
        }

    }


}
