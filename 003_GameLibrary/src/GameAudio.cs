/*
 * Declares every game sound as a static Audio clip and groups the clips two ways. AudioContexts
 * bundle them by source (menu, player, zombie), and AudioQueues pick among variants of one sound.
 * The four bit flags are the category values passed to AudioManager.Play. The class also limits
 * how often a sound can repeat: Init registers a timer per sound, Update advances every timer each
 * frame, and canPlay says whether enough time has passed. Init must run before canPlay is asked
 * about a sound.
 */
using GameLibrary.Axe.Audio;
using GameLibrary.Axe;
using BraveTo.SunBurn.Framework.Core;
using System.Collections.Generic;

namespace GameLibrary
{
    public class GameAudio
    {
        /// <summary>
        /// Each category is its own bit, so categories can be combined with OR; for example Zombie
        /// | Player is 3.
        /// </summary>
        public const int Zombie = (1 << 0);
        public const int Player = (1 << 1);
        public const int Menu = (1 << 2);
        public const int Music = (1 << 3);

        public static readonly Audio MenuMove = new Audio("Audio\\Menu\\MenuMove", 500);
        public static readonly Audio MenuSelect = new Audio("Audio\\Menu\\Menu", 500);        

        public static readonly Audio Footstep1 = new Audio("Audio\\footstep1", 250);
        public static readonly Audio Footstep2 = new Audio("Audio\\footstep2", 250);
        public static readonly Audio Footstep3 = new Audio("Audio\\footstep3", 250);
        public static readonly Audio Footstep4 = new Audio("Audio\\footstep4", 250);

        public static readonly Audio PickUp = new Audio("Audio\\PickUp", 250);
        public static readonly Audio MeleeSwing = new Audio("Audio\\MeleeSwing", 330);
        public static readonly Audio Pistol = new Audio("Audio\\pistol-shot", 250);

        public static readonly Audio Dread = new Audio("Audio\\Dread", 250);

        public static readonly Audio Hit1 = new Audio("Audio\\Hit1", 250);
        public static readonly Audio Hit2 = new Audio("Audio\\Hit2", 330);
        public static readonly Audio Hit3 = new Audio("Audio\\Hit3", 250);

        public static readonly Audio Grunt1 = new Audio("Audio\\Grunt1", 250);
        public static readonly Audio Grunt2 = new Audio("Audio\\Grunt2", 330);
        public static readonly Audio Grunt3 = new Audio("Audio\\Grunt3", 250);
        public static readonly Audio Grunt4 = new Audio("Audio\\Grunt4", 250);
        public static readonly Audio Grunt5 = new Audio("Audio\\Grunt5", 330);
        public static readonly Audio Grunt6 = new Audio("Audio\\Grunt6", 250);
        public static readonly Audio Grunt7 = new Audio("Audio\\Grunt7", 250);

        public static readonly AudioContext ContextMenu = new AudioContext(MenuMove, MenuSelect);

        public static readonly AudioContext ContextPlayer = new AudioContext(Footstep1, Footstep2, Footstep3, Footstep4, Hit1, Hit2, Hit3, PickUp, MeleeSwing, Pistol, Dread);

        public static readonly AudioContext ContextZombie = new AudioContext(Grunt1, Grunt2, Grunt3, Grunt4, Grunt5, Grunt6, Grunt7);

        public static readonly AudioQueue FootstepsQueue = new AudioQueue(Footstep1, Footstep2, Footstep3, Footstep4);

        public static readonly AudioQueue HitQueue = new AudioQueue(Hit1, Hit2, Hit3);

        public static readonly AudioQueue GruntQueue = new AudioQueue(Grunt1, Grunt2, Grunt3, Grunt4, Grunt5, Grunt6, Grunt7);

        /// <summary>
        /// Static, so every GameAudio instance shares one table. A second Init call throws an
        /// ArgumentException, because Add refuses the duplicate WalkingSound key.
        /// </summary>
        private static Dictionary<RepeatableSounds, Tween> repeatLimits = new Dictionary<RepeatableSounds, Tween>();

        public void Init()
        {
            // Walking sound may repeat at most once every 0.34 seconds of game time.
            repeatLimits.Add(RepeatableSounds.WalkingSound, new Tween(0, 1, 0.34f));
        }

        public void Update(GameTime gameTime)
        {
            foreach (Tween tw in repeatLimits.Values)
            {
                tw.Update(gameTime);
            }
        }

        /// <summary>
        /// Returns true only when the sound's timer has run out, and restarts the timer in the same
        /// call. Two calls in one frame therefore give true then false. A sound never registered in
        /// Init throws KeyNotFoundException.
        /// </summary>
        public bool canPlay(RepeatableSounds sound)
        {
            if (repeatLimits[sound].IsComplete())
            {
                repeatLimits[sound].Reset();
                return true;
            }

            return false;
        }

        public static void PlaySpecialSound(int special)
        {
        }
    }
}
