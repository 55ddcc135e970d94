using System.Collections.Generic;
using BraveTo.SunBurn.Engine.Core;
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics.Textures;
using GameLibrary.Axe.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Net;
using PlayerIndex = Microsoft.Xna.Framework.PlayerIndex;

namespace GameLibrary
{
    /// <summary>
    /// The program core, reached through Instance. It loads the shared content, then runs one
    /// screen at a time: the ScreenManager in the menus and the MainGameScreen in play. A platform
    /// subclass creates the local player and may override the hooks.
    /// </summary>
    public class BaseGameProgram : GameProgram
    {
        public static BaseGameProgram Instance;

        /// <summary>
        /// Follows the build configuration: debug builds start with every item and a short logo.
        /// </summary>
#if DEBUG
        public static bool DEBUG = true;
#else
        public static bool DEBUG = false;
#endif

        public static Texture2D splashScreen;

        /// <summary>
        /// The local player; remote players are in players beside it.
        /// </summary>
        public Player player;
        public Dictionary<string, Player> players = new Dictionary<string, Player>();

        /// <summary>
        /// The signed-in profiles, by gamertag.
        /// </summary>
        public Dictionary<string, SignedInGamer> gamers = new Dictionary<string, SignedInGamer>();

        public LightSetting lightSetting = new LightSetting();
        public GameAudio GameAudio = new GameAudio();
        public MusicManager MusicManager = new MusicManager();
        public AudioManager AudioManager = new AudioManager();

        public ScreenManager screenManager;
        public MainGameScreen mainGameScreen;
        private MainMenuScreen mainMenuScreen;
        private GameScreen currentScreen;

        public PlayerSessionManager psm;
        public NetworkSession networkSession;
        public int gamerCount = Constants.MAX_NET_GAMERS;
        public bool OnlineGame = false;

        public ContentDatabase ContentDatabase { get; private set; }
        public SceneInterface SceneInterface { get; set; }

        public bool GameIsActive
        {
            get { return Platform.Instance.RunAsGameLoop.IsActive; }
        }

        static BaseGameProgram()
        {
            // GameAudio keeps its repeat limits in a static table that may be filled only once,
            // so they are set up once per process.
            new GameAudio().Init();
        }

        public BaseGameProgram()
        {
            Instance = this;
        }

        public override void OnPlatformInitializationComplete()
        {
            ContentDatabase = new ContentDatabase();

            foreach (SignedInGamer gamer in Gamer.SignedInGamers)
            {
                gamers[gamer.Gamertag] = gamer;
            }

            splashScreen = ContentDatabase.Load<Texture2D>("UI\\SplashScreen");
            // Fonts come first: the screens take them in their constructors.
            Fonts.LoadContent(ContentDatabase);
            AssetLibrary.LoadContent(ContentDatabase);

            AudioManager.LoadContent(ContentDatabase, GameAudio.ContextMenu, GameAudio.ContextPlayer, GameAudio.ContextZombie);
            MusicManager.LoadContent(ContentDatabase);
            MusicManager.Play();

            // The game screen makes the scene interface, which the player created after this
            // method loads into.
            mainGameScreen = new MainGameScreen();

            screenManager = new ScreenManager();
            ScreenConstants.Init(screenManager);
            mainMenuScreen = new MainMenuScreen();
            screenManager.AddScreen(mainMenuScreen);
            screenManager.LoadContent();
            screenManager.Initialize();
            currentScreen = screenManager;
        }

        public override void Update(GameTime gameTime)
        {
            currentScreen.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            currentScreen.Draw(gameTime);
        }

        public virtual SystemPreferences GetSystemPreferences()
        {
            return new SystemPreferences();
        }

        public virtual void OnInitializeSceneInterface(SceneInterface sceneInterface)
        {
            SceneInterface = sceneInterface;
        }

        /// <summary>
        /// The pad that pressed Start now controls the local player.
        /// </summary>
        public virtual void OnPlayerStartPressComplete(PlayerIndex playerIndex)
        {
            player.isRemote = false;
            mainGameScreen.OnPlayerInitialized((int)playerIndex);
        }

        public virtual Player CreatePlayer()
        {
            return new Player();
        }

        public void StartOfflineGame()
        {
            OnlineGame = false;
            EnterGame();
        }

        /// <summary>
        /// A joining machine has set networkSession before this.
        /// </summary>
        public void StartOnlineGame(bool hosting)
        {
            OnlineGame = true;
            psm = new PlayerSessionManager(hosting);
            EnterGame();
        }

        private void EnterGame()
        {
            mainGameScreen.LoadContent();
            currentScreen = mainGameScreen;
        }

        /// <summary>
        /// Leaves the game for the main menu, ending any session; only the local player stays.
        /// </summary>
        public void ResetToMainMenu()
        {
            endSession();
            psm = null;
            OnlineGame = false;

            players.Clear();
            players[player.gamer.Gamertag] = player;

            screenManager.RemoveAllScreens();
            screenManager.AddScreen(mainMenuScreen);
            currentScreen = screenManager;
        }

        public void UpdateNetwork(GameTime gameTime)
        {
            if (networkSession != null)
            {
                networkSession.Update();
                psm.Update(gameTime);
            }
        }

        public void endSession()
        {
            if (networkSession != null)
            {
                networkSession.Dispose();
                networkSession = null;
            }
        }
    }
}
