/*
 * Runs the main play screen and, as a second class, an animated logo splash. The constructor
 * builds the scene interface, frame buffers and detail preferences. LoadContent loads the scene
 * and creates the zombie manager once; later calls only reset the level. Update toggles pause and,
 * when not paused, advances audio, projectiles, input, players and zombies, and stores the camera
 * matrices. Draw reads those matrices, so OnPlayerInitialized, LoadContent and one unpaused Update
 * must come before Draw gives a real frame. DWLogoScreen drives its clouds, logo and background
 * from tweens read in Update and Draw.
 */
namespace GameLibrary {
	using System;
	using BraveTo.SunBurn.Framework.Content;
	using BraveTo.SunBurn.Framework.Core;
	using BraveTo.SunBurn.Framework.Graphics;
	using BraveTo.SunBurn.Framework.Graphics.Sprites;
	using BraveTo.SunBurn.Engine.Rendering;
	using BraveTo.SunBurn.Engine.Core;
	using BraveTo.SunBurn.Engine.Lights;
	using BraveTo.SunBurn.Engine.Editor;
	using GameLibrary.Axe;
	using GameLibrary.Input;
	using BraveTo.SunBurn.Framework.Input;
	using BraveTo.SunBurn.Framework.Primitives;
	
	public class MainGameScreen : GameScreen {
		
		private ContentRepository contentRepository;
		private SceneInterface sceneInterface;
        private FrameBuffers frameBuffers;
        private SceneState sceneState;
        private SceneEnvironment environment;
		
        /// <summary>
        /// Toggled by the start button in Update; while true only the pause menu updates, but Draw
        /// still renders the scene with the last view and projection.
        /// </summary>
        public bool Paused = false;
        
		private Skybox skybox = new Skybox();
		private Treelinebox treelineBox = new Treelinebox();
		
		/// <summary>
		/// Stays null until the first LoadContent, yet Update and Draw both dereference it.
		/// </summary>
		public ZombieManager zombieManager = null;
		
		/// <summary>
		/// Written by unpaused Update and read by Draw; both stay Identity until the first unpaused
		/// Update.
		/// </summary>
		public Matrix view = Matrix.Identity;
		public Matrix projection = Matrix.Identity;
		
		/// <summary>
		/// Null until OnPlayerInitialized; unpaused Update calls inputHelper.Update, so that must
		/// run first.
		/// </summary>
		public InputHelper inputHelper = null;
		
		private PauseMenu pauseMenu = new PauseMenu();
		public NotifyQueue notifications = new NotifyQueue();
		
		/// <summary>
		/// Set by the first LoadContent so later calls reset the level instead of reloading.
		/// </summary>
		public bool contentLoaded = false;
		
		public ProjectileManager projectileManager = new ProjectileManager();
		
		public MainGameScreen() {
		    sceneState = new SceneState();
			
			// Tick counts are kept as floats; each logged difference is elapsed milliseconds.
			float start = Environment.TickCount;
			System.Diagnostics.Debug.WriteLine("Initializing Scene");
		    this.sceneInterface = new SceneInterface();
            this.sceneInterface.CreateDefaultManagers( RenderingSystemType.Forward, true);
			// The program gets the interface after the default forward managers exist and before
			// the frame buffers are made.
			BaseGameProgram.Instance.OnInitializeSceneInterface(sceneInterface);
            this.frameBuffers = new FrameBuffers( DetailPreference.High, DetailPreference.High );
            this.sceneInterface.ResourceManager.AssignOwnership(this.frameBuffers);
			
			// These go into the shared preferences object only; the scene applies them later, in
			// LoadContent.
			BaseGameProgram.Instance.GetSystemPreferences().EffectDetail = DetailPreference.High;
			BaseGameProgram.Instance.GetSystemPreferences().ShadowDetail = DetailPreference.High;
			BaseGameProgram.Instance.GetSystemPreferences().ShadowQuality = 0.5f;
			BaseGameProgram.Instance.GetSystemPreferences().PostProcessingDetail = DetailPreference.High;
			BaseGameProgram.Instance.GetSystemPreferences().LightingDetail = DetailPreference.High;
			System.Diagnostics.Debug.WriteLine("Scene Initialized in: " + (Environment.TickCount-start));
		}
		
		public void OnPlayerInitialized(int playerNumber) {
           // Only the gamepad source depends on playerNumber; keyboard, mouse and touch are not
           // per player.
           inputHelper = new InputHelper(
				10f, 
				Vector3.Zero, 
				Vector3.Zero, 
				new GamepadInputSource(playerNumber),
				new KeyboardInputSource(),
				new MouseInputSource(),
				new TouchInputSource()
			);
		}
		
		public override void LoadContent() {
			// The splash is drawn and presented before the slow load so the screen is not blank
			// during it.
			SpriteBatch sb = new SpriteBatch();
			
			sb.Begin(SpriteSortMode.Deferred);
			sb.Draw(BaseGameProgram.splashScreen,Vector2.Zero,Color.White);
			sb.End();
			Platform.Instance.GraphicsDevice.Present();
			
			if(!contentLoaded) {
				
				float start = Environment.TickCount;
				System.Diagnostics.Debug.WriteLine("MainGameScreen load content");
			
				System.Diagnostics.Debug.WriteLine("Loading ContentRepository");
				contentRepository = BaseGameProgram.Instance.ContentDatabase.Load<ContentRepository>("ContentRepository");
			
	            System.Diagnostics.Debug.WriteLine("Done loading content repo: " + (Environment.TickCount-start));
				start = Environment.TickCount;
			
	            System.Diagnostics.Debug.WriteLine("Loading Scene");
	            Scene newScene = BaseGameProgram.Instance.ContentDatabase.Load<Scene>("Scene");
	            System.Diagnostics.Debug.WriteLine("Done loading Scene: " + (Environment.TickCount-start));
				start = Environment.TickCount;
	            System.Diagnostics.Debug.WriteLine("Submitting Scene");
	            // The scene must be submitted before the zombie manager is initialized with this
	            // interface below.
	            this.sceneInterface.Submit(newScene);
	            System.Diagnostics.Debug.WriteLine("Done Submitting Scene: " + (Environment.TickCount-start));
				start = Environment.TickCount;
			
			    System.Diagnostics.Debug.WriteLine("Loading environment");
			    // VisibleDistance from this environment becomes the far plane of the projection in
			    // Update.
			    this.environment = BaseGameProgram.Instance.ContentDatabase.Load<SceneEnvironment>("SceneEnvironment");
			    System.Diagnostics.Debug.WriteLine("Done loading Environment: " + (Environment.TickCount-start));
				start = Environment.TickCount;
			
				System.Diagnostics.Debug.WriteLine("Loading Skyboxes");
				skybox.LoadContent();
				treelineBox.LoadContent();
			    System.Diagnostics.Debug.WriteLine("Done loading Skyboxes: " + (Environment.TickCount-start));
				start = Environment.TickCount;
				System.Diagnostics.Debug.WriteLine("Initializing Audio System");
			
				System.Diagnostics.Debug.WriteLine("Audio System Loaded in: " + (Environment.TickCount-start));
				// Pushes the constructor's preferences into the scene once everything is loaded.
				sceneInterface.ApplyPreferences(BaseGameProgram.Instance.GetSystemPreferences());
				
				zombieManager = new ZombieManager();
			    zombieManager.Initialize(sceneInterface);
				contentLoaded = true;
			}
			else {
				//just make sure we don't get in a paused state
				//if the user exited the level
				this.Paused = false;
				
				//remove all the zombies
				zombieManager.Reset();
				
				//respawn the player
				BaseGameProgram.Instance.player.createSpawn();
			}
		}
		
		public override void UnloadContent() {
		}
		
		public override void Update(GameTime gameTime) {
			UI_InputManager.Update(gameTime);
			BaseGameProgram.Instance.UpdateNetwork(gameTime);
			// UI_InputManager was updated above, so the trigger reflects this frame; each press
			// flips Paused.
			if(UI_InputManager.IsGamePadStartTriggered()) {
				if(Paused) {
					this.Paused = false;
				}
				else {
					this.Paused = true;
				}
			}
			
			if(Paused) {
				pauseMenu.Update(gameTime);
			}
			else {
				GraphicsDevice device = Platform.Instance.GraphicsDevice;
           		InputDevice input = Platform.Instance.InputDevice;
				
				notifications.Update(gameTime);
				BaseGameProgram.Instance.GameAudio.Update(gameTime);
				BaseGameProgram.Instance.MusicManager.Update();
				BaseGameProgram.Instance.AudioManager.Update(gameTime);
				
				projectileManager.Update(gameTime);
				
				//if they hit escape...exit the game unless they are in the editor
				if (input.KeyboardState.KeyPressed( Keys.Escape ) && !SunBurnEditorClient.Instance.EditorOpen) {
					Platform.Instance.RunAsGameLoop.Exit();
					return;
				}
		
				inputHelper.Update();
				
				
				bool editorOpen = SunBurnEditorClient.Instance.EditorOpen;
				
				// Three cases: alive with editor closed gets control input, dead runs the death
				// camera, alive with editor open gets no player input.
				if(!BaseGameProgram.Instance.player.isDead && !editorOpen) {
					BaseGameProgram.Instance.player.HandleCharacterControllerInput(gameTime, inputHelper._InputSources);	
				}
				else if(BaseGameProgram.Instance.player.isDead) {
					// Steps are per update, not per elapsed time: from a start of 0, 30 updates
					// reach -15 and raise cameraExtraOffset.Y by 0.6 in all.
					if(BaseGameProgram.Instance.player.cameraReference.Y > -15f) {
						BaseGameProgram.Instance.player.cameraReference.Y -= 0.5f;
						BaseGameProgram.Instance.player.cameraExtraOffset.Y += 0.02f;
					}
				}
				
				sceneInterface.Update(gameTime);	
				
				// Remote players are advanced from network state, local ones from their own
				// Update.
				foreach (Player player in BaseGameProgram.Instance.players.Values) {
					if(player.isRemote)
						player.UpdateRemote(gameTime);
					else
						player.Update(gameTime);
				}
				
				// With the editor open the free camera replaces the player's view.
				if(!editorOpen)
					view = BaseGameProgram.Instance.player.GetCharacterControllerView();
				else
					view = inputHelper.GetFreeCameraView(gameTime);
	            // 70 degree field of view, near plane 0.1, far plane from the loaded environment.
	            projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(70),device.Viewport.AspectRatio, 0.1f, environment.VisibleDistance);
				
				zombieManager.Update(gameTime,view);
			}
		}
		
		public override void Draw(GameTime gameTime) {
	        // Opens the frame with the matrices Update last stored.
	        sceneState.BeginFrameRendering(view, projection, gameTime, environment, frameBuffers, true);
	        sceneInterface.BeginFrameRendering(sceneState);
			
			//render skyboxes before environment manager
			skybox.RenderSky(sceneState);
			treelineBox.RenderTreeline(sceneState);
			
			sceneInterface.RenderManager.Render();
			
			// Players and zombies are drawn inside the scene frame, before EndFrameRendering.
			foreach (Player player in BaseGameProgram.Instance.players.Values) {
				player.Draw(gameTime,view,projection);
			}

			zombieManager.Draw(gameTime,view,projection);
			
			sceneInterface.EndFrameRendering();
			
			sceneState.EndFrameRendering();
			
			//draw the HUD
			Player player1 = BaseGameProgram.Instance.player;
			player1.HUD.Draw(gameTime,player1.currentItem);
			player1.DrawItemHints(gameTime,view,projection);
			player1.DrawAfterRendering(gameTime,view,projection);
			
			notifications.Draw(gameTime);
			
			// The pause menu is drawn last, after the HUD and notifications.
			if(Paused == true) {
				pauseMenu.Draw(gameTime);
			}
	    }
		
	}
}

namespace GameLibrary {
	using System;
	using BraveTo.SunBurn.Framework.Content;
	using BraveTo.SunBurn.Framework.Core;
	using BraveTo.SunBurn.Framework.Graphics;
	using BraveTo.SunBurn.Framework.Graphics.Sprites;
	using BraveTo.SunBurn.Framework.Graphics.Textures;
	using BraveTo.SunBurn.Framework.Primitives;
	using GameLibrary.Axe;

	/// <summary>
	/// Splash animation: the clouds slide horizontally while the logo grows with a bounce and the
	/// background layers slowly enlarge.
	/// </summary>
	class DWLogoScreen {
		private Vector2 cloudsLeftPosition = new Vector2(440,320);
		private Vector2 cloudsRightPosition = new Vector2(840,320);
		
		/// <summary>
		/// 1 under DEBUG, else 5; shared by both cloud tweens.
		/// </summary>
		private static float duration = BaseGameProgram.DEBUG ? 1 : 5;
		
		private Texture2D sky;
		private Vector2 skyOrigin;
		/// <summary>
		/// Left clouds go from x 440 to 740 and right clouds from 840 to 540, each moving 300, so
		/// they pass each other.
		/// </summary>
		private Tween skyMoveLeftTween = new Tween(440, 740, duration);
		private Tween skyMoveRightTween = new Tween(840, 540, duration);
		
		private Texture2D clouds;
		private Vector2 cloudsOrigin;
		
		private Texture2D logo;
		private Vector2 logoOrigin;
		/// <summary>
		/// Logo scale goes from 0.4 to 1.0 over 1, shaped by TinyBounce.
		/// </summary>
		private Tween logoScaleTween = new Tween(0.4f, 1.0f, 1, new Function(Function.TinyBounce));
		
		private Texture2D background;
		private Vector2 backgroundOrigin;
		/// <summary>
		/// One scale drives the sky, both clouds and the black layer, growing 1.0 to 1.3 over 5.
		/// </summary>
		private Tween backgroundScaleTween = new Tween(1.0f, 1.3f, 5);
		
		/// <summary>
		/// Only the left cloud tween decides completion; with DEBUG duration 1, the 5-long
		/// background tween is still running when this returns true.
		/// </summary>
		public bool IsComplete() {
			return skyMoveLeftTween.IsComplete();
		}
		
		public void LoadContent(ContentDatabase content) {
			logo = content.Load<Texture2D>("DWLogo\\Logo");
			// Centre origins make scaling grow around the draw point; integer division floors, so
			// a 101-wide texture gets origin x 50.
			logoOrigin = new Vector2(logo.Width / 2, logo.Height / 2);
			
			clouds = content.Load<Texture2D>("DWLogo\\Clouds");
			cloudsOrigin = new Vector2(clouds.Width / 2, clouds.Height / 2);
			
			sky =  content.Load<Texture2D>("DWLogo\\Sky");
			skyOrigin = new Vector2(sky.Width / 2, sky.Height / 2);
			
			background = content.Load<Texture2D>("DWLogo\\Black");
			backgroundOrigin = new Vector2(background.Width / 2, background.Height / 2);
		}
		
		public void Update(GameTime gameTime) {
			skyMoveLeftTween.Update(gameTime);
			skyMoveRightTween.Update(gameTime);
			logoScaleTween.Update(gameTime);
			backgroundScaleTween.Update(gameTime);
			// Only X follows the tweens; both clouds keep Y at 320.
			cloudsLeftPosition.X = skyMoveLeftTween.Value;
			cloudsRightPosition.X = skyMoveRightTween.Value;
		}
		
		/// <summary>
		/// Kept as fields and rewritten on each Draw from the current tween values.
		/// </summary>
		Vector2 logoScale = new Vector2();
		Vector2 bgScale = new Vector2();
		
		public void Draw(GameTime gameTime, SpriteBatch spriteBatch) {
			Platform.Instance.GraphicsDevice.Clear(Color.Black);
			
			bgScale.X = backgroundScaleTween.Value;
			bgScale.Y = backgroundScaleTween.Value;

			logoScale.X = logoScaleTween.Value;
			logoScale.Y = logoScaleTween.Value;
			
			// Deferred mode draws in call order, so each layer covers the ones before: sky,
			// clouds, black layer, then logo.
			spriteBatch.Begin(SpriteSortMode.Deferred);
				spriteBatch.Draw(sky, GameProperties.ScreenCenterPoint, bgScale, 0f, skyOrigin, Color.White, 1f, null, false);
				spriteBatch.Draw(clouds, cloudsLeftPosition, bgScale, 0f, cloudsOrigin, Color.White, 1f, null, false);
				spriteBatch.Draw(clouds, cloudsRightPosition, bgScale, 0f, cloudsOrigin, Color.White, 1f, null, false);
				spriteBatch.Draw(background, GameProperties.ScreenCenterPoint, bgScale, 0f, backgroundOrigin, Color.White, 1f, null, false);
				spriteBatch.Draw(logo, GameProperties.ScreenCenterPoint, logoScale, 0f, logoOrigin, Color.White, 1f, null, false);
			spriteBatch.End();
		}		
	}
}
