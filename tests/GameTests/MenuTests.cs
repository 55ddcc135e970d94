/*
 * Drives a TestGame through simulated key presses and checks which screen is on top, the title and
 * main-menu states, and the gamer, Guide and control settings. In every sequence here, Select(n)
 * behaves as n steps down from the current highlight followed by Enter. Because of that, each
 * index is relative to where the previous step left the highlight. TestGame.Me,
 * Guide.SimulateTrialMode and GameProperties are statics that the tests change between steps, and
 * a fresh TestGame starts in trial mode, as the trial tests assume.
 */
using System.Linq;
using BraveTo.SunBurn.Engine.Lights;
using GameLibrary;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Xunit;

namespace GameTests
{
    public class MenuTests
    {
        [Fact]
        public void TitlePlaysTheLogoThenPressStartOpensTheMenuForASignedInProfile()
        {
            TestGame game = new TestGame(toMainMenu: false);
            game.Run(0.5);
            // Half a second in, the title is still in the DWLogo state; by 5.5 s it waits for
            // Start.
            Assert.Equal(MainMenuState.DWLogo, game.MainMenu.mainMenuState);
            game.Run(5);
            Assert.Equal(MainMenuState.PressStart, game.MainMenu.mainMenuState);

            // without a LIVE profile on the pad, Start brings up the pop-up, which Ok closes
            TestGame.Me.IsSignedInToLive = false;
            game.Press(Keys.Enter);
            Assert.Same(ScreenConstants.screenMap[Screens.GamerRequiredOkScreen], game.TopScreen);
            game.Press(Keys.Enter);
            Assert.Same(game.MainMenu, game.TopScreen);
            // The menu state is still PressStart after the pop-up closes, so Start can be pressed
            // again.
            Assert.Equal(MainMenuState.PressStart, game.MainMenu.mainMenuState);

            // With LIVE on, the same Enter opens the menu and makes pad One the controlling
            // player. The profile's Player is registered under its gamertag as a local player.
            TestGame.Me.IsSignedInToLive = true;
            game.Press(Keys.Enter);
            Assert.Equal(MainMenuState.MainMenu, game.MainMenu.mainMenuState);
            Assert.Equal(PlayerIndex.One, UI_InputManager.controllingPlayer);
            Assert.Same(game.Player, game.Program.players[TestGame.Me.Gamertag]);
            Assert.False(game.Player.isRemote);
        }

        [Fact]
        public void MainMenuWrapsAroundOkSelectsAndQuitEndsTheLoop()
        {
            TestGame game = new TestGame();
            // up from the first entry wraps to Quit, and once more up is Credits
            game.Press(Keys.Up);
            game.Press(Keys.Up);
            game.Press(Keys.Enter);
            Assert.Same(ScreenConstants.screenMap[Screens.Credits], game.TopScreen);
            game.Press(Keys.Escape);
            Assert.Same(game.MainMenu, game.TopScreen);

            Assert.False(game.Platform.RunAsGameLoop.IsExiting);
            // The highlight is still on Credits, so one step down reaches Quit. Quit sets
            // IsExiting on the platform's game loop instead of pushing a screen.
            game.Select(1);
            Assert.True(game.Platform.RunAsGameLoop.IsExiting);
        }

        [Fact]
        public void OptionsChangeLightingShowControlsAndInvertTheAxes()
        {
            TestGame game = new TestGame();
            // The ambient light is looked up first so the same instance can be checked once the
            // Light option is used.
            AmbientLight ambient = game.Program.SceneInterface.LightManager.Find<AmbientLight>("AmbientLight", false);
            game.Select(2);

            // Enter on the first option moves the light setting one step to Light +1 and sets the
            // ambient intensity to LightSetting.Light1.
            game.Press(Keys.Enter);
            Assert.Equal("Light +1", game.Program.lightSetting.Current().name);
            Assert.Equal(LightSetting.Light1, ambient.Intensity);

            // Each Select(1) goes one entry further down the options: Controls, then the Y
            // inversion, then the XZ inversion. Both inversions flip their static factor to -1.
            game.Select(1);
            Assert.Same(ScreenConstants.screenMap[Screens.Controls], game.TopScreen);
            game.Press(Keys.Escape);

            game.Select(1);
            Assert.Equal(-1, GameProperties.YControl);
            game.Select(1);
            Assert.Equal(-1, GameProperties.XZControl);

            // Back leaves the options, and the main menu takes the input again
            game.Select(1);
            Assert.Same(game.MainMenu, game.TopScreen);
        }

        [Fact]
        public void MenuSelectionWrapsAndOnlyTheTopScreenTakesInput()
        {
            TestGame game = new TestGame();
            game.Select(2);
            Assert.Equal("GlobalOptionsScreen", game.TopScreen.GetType().Name);

            // up from the first option wraps to Back; the main menu underneath does not move
            game.Press(Keys.Up);
            game.Press(Keys.Enter);
            Assert.Same(game.MainMenu, game.TopScreen);
            // Enter on the main menu reopens the options, which shows its highlight stayed on
            // Options while the options screen had the input.
            game.Press(Keys.Enter);
            Assert.Equal("GlobalOptionsScreen", game.TopScreen.GetType().Name);
        }

        [Fact]
        public void OnlineGameIsRestrictedInTheTrialAndNeedsGold()
        {
            TestGame game = new TestGame();
            // In trial mode Online Game pushes DemoOnlinePlayRestricted. Enter dismisses it with
            // the highlight still on Online Game, so Select(0) confirms that same entry.
            game.Select(1);
            Assert.Same(ScreenConstants.screenMap[Screens.DemoOnlinePlayRestricted], game.TopScreen);
            game.Press(Keys.Enter);

            Guide.SimulateTrialMode = false;
            TestGame.Me.Privileges.AllowOnlineSessions = false;
            // Out of trial but without the online-session privilege, Online Game leads to
            // XBoxLiveRequired instead.
            game.Select(0);
            Assert.Same(ScreenConstants.screenMap[Screens.XBoxLiveRequired], game.TopScreen);
            game.Press(Keys.Enter);

            TestGame.Me.Privileges.AllowOnlineSessions = true;
            // With the privilege it opens the multiplayer select screen, whose third entry returns
            // to the main menu.
            game.Select(0);
            Assert.Equal("MultiPlayerSelectScreen", game.TopScreen.GetType().Name);
            game.Select(2);
            Assert.Same(game.MainMenu, game.TopScreen);
        }

        [Fact]
        public void TrialOffersTheFullVersionToAProfileThatMayBuy()
        {
            TestGame game = new TestGame();
            // MarketplaceRequests is static, so the test measures its growth from this count.
            int requests = Guide.MarketplaceRequests.Count;
            // In trial, with purchase rights, Y files exactly one marketplace request for pad One.
            game.Press(Keys.Y);
            Assert.Equal(requests + 1, Guide.MarketplaceRequests.Count);
            Assert.Equal(PlayerIndex.One, Guide.MarketplaceRequests.Last());

            TestGame.Me.Privileges.AllowPurchaseContent = false;
            // Without purchase rights, Y shows DemoNoRightsToBuy and files no request.
            game.Press(Keys.Y);
            Assert.Same(ScreenConstants.screenMap[Screens.DemoNoRightsToBuy], game.TopScreen);
            Assert.Equal(requests + 1, Guide.MarketplaceRequests.Count);
            game.Press(Keys.Enter);

            // the full version has nothing to buy
            Guide.SimulateTrialMode = false;
            TestGame.Me.Privileges.AllowPurchaseContent = true;
            game.Press(Keys.Y);
            Assert.Equal(requests + 1, Guide.MarketplaceRequests.Count);
        }
    }
}
