using System;
using System.Linq;
using Microsoft.Xna.Framework;
using BraveTo.SunBurn.Framework.Driver.Xna;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Engine.Core;
using BraveTo.SunBurn.Framework.Graphics;
using AOTD_Xbox360Release;
using GameLibrary;
using Microsoft.Xna.Framework.GamerServices;
/**
 * The main class for an Xbox 360 program, inherits most utility
 * functions of it's super class and overrides specific functions
 * that are used for Xbox 360 platform.
 */
namespace Xbox360 {
  /// <summary>
  /// Xbox 360 entry point; sets render preferences and the back buffer, and creates the avatar
  /// player.
  /// </summary>
  public class Xbox360Program : BaseGameProgram {
    private IServiceProvider Services = null;
    #region Constructor
    public Xbox360Program() { }
    #endregion

    #region Main Loop
    static void Main() {
      //create and run the main game loop. the main loop, set on the platform by RunAsGameLoop, contains
      //all core SunBurn game code thus making it almost impossible to misuse. this is only one possible main
      //loop for running SunBurn games, custom main loop functionality can be implemented on the platform if needed.
      using (Platform platform = new XNAPlatform(GraphicsProfile.Any)) {
        // Blocks until the game exits; the using block then disposes the platform.
        platform.RunAsGameLoop.Run<Xbox360Program>();
      }
    }
    #endregion

    #region System Preferences
    public override SystemPreferences GetSystemPreferences() {
      //create default player preferences (these are designer-controlled by values specified in the Build
      //project. the preferences returned from this method effectively override all designer settings, be
      //sure that your designer settings can still be used at run-time as a result.
      SystemPreferences preferences = new SystemPreferences();

      //turn off all post processing effects until we can speed up the algorithms
      preferences.EffectDetail = DetailPreference.Off;
      preferences.LightingDetail = DetailPreference.Off;

      //turn off shadows until optimization
      preferences.ShadowDetail = DetailPreference.Off;
      // Set even though shadows are off, so a later switch to on starts at this quality.
      preferences.ShadowQuality = 1;
      preferences.PostProcessingDetail = DetailPreference.Off;

      //anisotropic sampling is better
      preferences.TextureSampling = SamplingPreference.Anisotropic;
      // Only has an effect because TextureSampling is Anisotropic.
      preferences.MaxAnisotropy = 4;
      //return an initialized class containing all prefs;
      return preferences;
    }
    #endregion

    #region Scene Interface
    public override void OnInitializeSceneInterface(SceneInterface sceneInterface) {
      //called whenever a new scene interface is created. store the provided interface for access on this driver.
      SceneInterface = sceneInterface;
    }
    #endregion

    #region Presentation Initialization
    public override void OnPreparePresentationParameters(PresentationParameters parameters) {
      //we want to modify the size of the back buffer, for the hd widescreen tv frame
      parameters.BackBufferWidth = 1280;
      // 1280x720 is 720p, a 16:9 frame.
      parameters.BackBufferHeight = 720;
    }
    #endregion

    #region Platform Initialization
    public override void OnPlatformInitializationComplete() {
      base.OnPlatformInitializationComplete();
      // Animation data must be loaded before the player, since player LoadContent calls
      // AvatarUtil.CreateAnimationData.
      AvatarUtil.LoadContent();
      player = new AvatarPlayer();
      player.LoadContent(this.SceneInterface);
    }

    public override void OnPlayerStartPressComplete(PlayerIndex playerIndex) {

      // If no signed-in gamer has this index, player.gamer keeps its earlier value, which the line
      // below then relies on.
      foreach (SignedInGamer gamer in gamers.Values) {
        if (gamer.PlayerIndex == playerIndex) {
          var avatarPlayer = (AvatarPlayer)player;
          avatarPlayer.gamer = gamer;
          avatarPlayer.LoadAvatar(gamer);
        }
      }
      // Stores the player under its gamertag, so a repeat start press replaces the entry rather
      // than adding one.
      players[player.gamer.Gamertag] = player;
      base.OnPlayerStartPressComplete(playerIndex);
    }

    public override Player CreatePlayer() {
      return new AvatarPlayer();
    }
    #endregion
  }
}
