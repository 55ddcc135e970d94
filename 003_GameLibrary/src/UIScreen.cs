using System;
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Primitives;
using BraveTo.SunBurn.Engine.Core;

using GameLibrary.Axe;

namespace GameLibrary
{
    /// <summary>
    /// Base class for a screen handled by the screen manager.
    /// </summary>
    public abstract class UIScreen
    {
        #region Properties

        /// <summary>
        /// Gets or sets a flag indicating if the game logo should be drawn.
        /// </summary>
        public bool DrawGameLogo
        {
            get { return drawGameLogo; }
            protected set { drawGameLogo = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating if this screen is a popup.
        /// </summary>
        public bool IsPopup
        {
            get { return isPopup; }
            protected set { isPopup = value; }
        }

        /// <summary>
        /// Gets or sets the amount of time it takes for the screen
        /// to transition on.
        /// </summary>
        public TimeSpan TransitionOnTime
        {
            get { return transitionOnTime; }
            protected set { transitionOnTime = value; }
        }

        /// <summary>
        /// Gets or sets the amount of time it takes for the screen
        /// to transition off.
        /// </summary>
        public TimeSpan TransitionOffTime
        {
            get { return transitionOffTime; }
            protected set { transitionOffTime = value; }
        }

        /// <summary>
        /// Gets or sets the current position of this screen's transition
        /// state.
        /// </summary>
        public float TransitionPosition
        {
            get { return transitionPosition; }
            protected set { transitionPosition = value; }
        }

        /// <summary>
        /// Gets the current alpha of the screen transition.
        /// </summary>
        public byte TransitionAlpha
        {
            // Position 0 maps to alpha 255 (fully shown) and 1 maps to 0. For example, 0.25 gives
            // 255 - 63.75 = 191.25, and the cast truncates that to 191. This stays within 0..255
            // only while the position is in 0..1, which UpdateTransition enforces at the ends.
            get { return (byte)(255 - TransitionPosition * 255); }
        }

        /// <summary>
        /// Gets or sets the visibility of this UIScreen.
        /// </summary>
        public ScreenState ScreenState
        {
            get { return screenState; }
            protected set { screenState = value; }
        }

        private bool drawGameLogo = true;
        private bool isPopup = false;
        private TimeSpan transitionOnTime = TimeSpan.Zero;
        private TimeSpan transitionOffTime = TimeSpan.Zero;
        /// <summary>
        /// A new screen starts at position 1 in TransitionOn, so it begins fully off and fades in
        /// over TransitionOnTime.
        /// </summary>
        private float transitionPosition = 1;
        private ScreenState screenState = ScreenState.TransitionOn;
        private bool isExiting = false;

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="GameLibrary.UIScreen" /> is exiting.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if exiting; otherwise, <c>false</c>.
        /// </value>
        public bool IsExiting
        {
            get { return isExiting; }
            protected internal set
            {
                // Exiting is raised only on a false-to-true change. Setting true again, or setting
                // false, raises nothing.
                bool signalExiting = !isExiting && value;
                isExiting = value;
                if (signalExiting && Exiting != null)
                {
                    Exiting(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether [is active].
        /// </summary>
        /// <value><c>true</c> if [is active]; otherwise, <c>false</c>.</value>
        public bool IsActive
        {
            get
            {
                // A screen still fading in counts as active, so it is drawn selected before its
                // transition ends. Any focus held by a higher screen makes it inactive.
                return !otherScreenHasFocus &&
                       (screenState == ScreenState.TransitionOn ||
                        screenState == ScreenState.Active);
            }
        }

        /// <summary>
        /// Gets the screen manager.
        /// </summary>
        /// <value>The screen manager.</value>
        public ScreenManager ScreenManager
        {
            get { return screenManager; }
            internal set { screenManager = value; }
        }

        private bool otherScreenHasFocus;
        private ScreenManager screenManager;

        #endregion

        #region Initialization

        /// <summary>
        /// Occurs when [exiting].
        /// </summary>
        public event EventHandler Exiting;

        #endregion

        #region Update and Draw

        /// <summary>
        /// Loads the content.
        /// </summary>
         public virtual void LoadContent() { }
        /// <summary>
        /// Unloads the content.
        /// </summary>
         public virtual void UnloadContent() { }

        /// <summary>
        /// Update is the main way for us to refresh the contents of our GUIs.
        /// Call this once per UIScreen per frame.
        /// </summary>
        /// <param name="gameTime">Snapshot of GameTime provided by the screen manager.</param>
        /// <param name="otherScreenHasFocus">True if a screen higher in the stack with this screen has input focus.</param>
        /// <param name="coveredByOtherScreen">True if another screen covers this screen from view (when false, this screen is on top).  False otherwise.</param>
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus,
                                   bool coveredByOtherScreen)
        {
            this.otherScreenHasFocus = otherScreenHasFocus;

            // UpdateScreen runs every frame before the transition step, even while the screen is
            // exiting or hidden.
            UpdateScreen(gameTime);
            //Is this UIScreen exiting?
            bool result = IsExiting;

            // Exiting moves the position toward 1. A screen already at 1 (hidden) is removed on
            // this same frame.
            if (result)
            {
                //Signal screen exiting.
                screenState = ScreenState.TransitionOff;

                //Set the item back to front transition result item.
                result = UpdateTransition(gameTime, TransitionOffTime, 1);

                //If transition complete, remove from manager, which will unload.
                if (!result)
                {
                    ScreenManager.RemoveScreen(this);
                }
            }
            else
            {
                //Currently being covered by a screen?  If so, back off.
                result = coveredByOtherScreen;

                if (result)
                {
                    // A covered screen slides toward off and settles in Hidden once the position
                    // reaches 1. It is not removed.
                    result = UpdateTransition(gameTime, TransitionOffTime, 1);
                    if (result)
                    {
                        screenState = ScreenState.TransitionOff;
                    }
                    else
                    {
                        screenState = ScreenState.Hidden;
                    }
                }
                else//..not exiting and not being covered by a screen Transition In.
                {
                    // Direction -1 moves toward 0. State becomes Active only once the position is
                    // clamped there.
                    result = UpdateTransition(gameTime, TransitionOnTime, -1);
                    if (result)
                    {
                        screenState = ScreenState.TransitionOn;
                    }
                    else
                    {
                        screenState = ScreenState.Active;
                    }
                }
            }
        }

        /// <summary>
        /// Update elements that make the UIScreen change over time.
        /// </summary>
        /// <param name="gameTime">Snapshot of GameTime provided by the screen manager.</param>
        /// <param name="time">Time.</param>
        /// <param name="direction">Direction.</param>
        /// <returns></returns>
        private bool UpdateTransition(GameTime gameTime, TimeSpan time,
                                      int direction)
        {
            // Returns true while the transition is still moving and false once it has hit 0 or 1.
            // A zero duration gives a step of 1, so the transition ends in one frame. With 16 ms
            // elapsed and a 250 ms duration, the step is 0.064, about 16 frames.
            float transitionDelta;
            //Setup position change.
            if (time == TimeSpan.Zero)
                transitionDelta = 1;
            else
                transitionDelta =
                    (float)(gameTime.ElapsedGameTime.TotalMilliseconds /
                            time.TotalMilliseconds);

            transitionPosition += transitionDelta * direction;

            //did we reach either end of the transition?
            bool result = (transitionPosition <= 0) ||
                          (transitionPosition >= 1);

            //if we hit our limits - clamp out to zero (off) or one (on)
            if (result)
            {
                // Overshoot is clamped so TransitionPosition, and therefore TransitionAlpha, stays
                // in range.
                transitionPosition = MathHelper.Clamp(transitionPosition, 0, 1);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check for UIScreen input.
        /// </summary>
         public virtual void HandleInput() { }

        /// <summary>
        /// Updates the screen.
        /// </summary>
        /// <param name="gameTime">Snapshot of GameTime provided by the screen manager.</param>
         public virtual void UpdateScreen(GameTime gameTime) { }

        /// <summary>
        /// Draws the specified game time.
        /// </summary>
        /// <param name="gameTime">Snapshot of GameTime provided by the screen manager.</param>
        public virtual void Draw(GameTime gameTime)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Tells the screen to go away.  It will get removed by the manager 
        /// once the transitions are completed.
        /// </summary>
        public void ExitScreen()
        {
            //Signal screen is exiting
            IsExiting = true;
            //if we have no transition comp time
            if (TransitionOffTime == TimeSpan.Zero)
            {
                //Alert the screenmanager
                ScreenManager.RemoveScreen(this);
            }
        }

        #endregion
    }
}
