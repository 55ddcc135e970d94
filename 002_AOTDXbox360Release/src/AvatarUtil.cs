using Microsoft.Xna.Framework.Graphics;
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Primitives;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using GameLibrary;
using AvatarAnimationCore;


namespace AOTD_Xbox360Release
{
    /// <summary>
    /// Class to help load and create custom
    /// Xbox Avatar Animations.
    /// </summary>
    public class AvatarUtil
    {
        /// <summary>
        /// Keys are animation slots 0 to 14; CreateAnimationData reads every one, so each must be
        /// filled by LoadContent before it runs.
        /// </summary>
        public static Dictionary<int, CustomAvatarAnimationData> animationReferenceData = 
            new Dictionary<int, CustomAvatarAnimationData>();

        /// <summary>
        /// Must run before CreateAnimationData, which throws KeyNotFoundException for any slot not
        /// loaded here. Assignment by indexer means calling this twice replaces entries instead of
        /// throwing.
        /// </summary>
        public static void LoadContent()
        {
            // Slots are written out of numeric order; the key, not the line order, decides which
            // slot an asset fills.
            animationReferenceData[0] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/FistsUpFirstPerson");
            animationReferenceData[1] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/FistsDownFirstPerson");
            animationReferenceData[3] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/MeleeUpFirstPerson");
            animationReferenceData[4] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/MeleeDownFirstPerson");
            animationReferenceData[2] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/FistsWalkingFirstPerson");
            animationReferenceData[5] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/MeleeWalkingFirstPerson");
            animationReferenceData[6] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/SwingAxeFirstPerson");
            animationReferenceData[7] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/SwingSwordFirstPerson");
            animationReferenceData[9] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/FistsPunchLeft");
            animationReferenceData[10] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/FistsPunchRight");
            animationReferenceData[8] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/Shoot");
            animationReferenceData[12] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/SwingHammer");
            animationReferenceData[13] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/Run");
            animationReferenceData[11] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/Faint");
            animationReferenceData[14] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/Punch");
        }

        /// <summary>
        /// Builds a fresh player for every slot on each call, so callers that keep their own
        /// dictionaries do not share playback state, while the keyframe data from LoadContent is
        /// reused.
        /// </summary>
        public static Dictionary<int, IAvatarAnimation> CreateAnimationData()
        {
            // Slots 0 to 14 hold custom first-person clips and slot 15 a built-in preset, 16
            // entries in all.
            Dictionary<int, IAvatarAnimation> Animations = new Dictionary<int, IAvatarAnimation>();

            CustomAvatarAnimationData fistsUp = animationReferenceData[0];
            // The final argument is passed as null for every custom clip here.
            Animations[0] = (IAvatarAnimation)
                new CustomAvatarAnimationPlayer(fistsUp.Name, fistsUp.Length,
                                             fistsUp.Keyframes, null);

            CustomAvatarAnimationData fistsDown = animationReferenceData[1];
            Animations[1] = (IAvatarAnimation)
                new CustomAvatarAnimationPlayer(fistsDown.Name, fistsDown.Length,
                                             fistsDown.Keyframes, null);

            CustomAvatarAnimationData meleeUp = animationReferenceData[3];
            Animations[3] = (IAvatarAnimation)
                new CustomAvatarAnimationPlayer(meleeUp.Name, meleeUp.Length,
                                             meleeUp.Keyframes, null);

            CustomAvatarAnimationData meleeDown = animationReferenceData[4];
            Animations[4] = (IAvatarAnimation)
                new CustomAvatarAnimationPlayer(meleeDown.Name, meleeDown.Length,
                                             meleeDown.Keyframes, null);

            CustomAvatarAnimationData fistsWalking = animationReferenceData[2];
            Animations[2] = (IAvatarAnimation)
                new CustomAvatarAnimationPlayer(fistsWalking.Name, fistsWalking.Length,
                                             fistsWalking.Keyframes, null);

            CustomAvatarAnimationData meleeWalking = animationReferenceData[5];
            Animations[5] = (IAvatarAnimation)
                new CustomAvatarAnimationPlayer(meleeWalking.Name, meleeWalking.Length,
                                             meleeWalking.Keyframes, null); 

            CustomAvatarAnimationData axe = animationReferenceData[6];
            Animations[6] = (IAvatarAnimation)
                new CustomAvatarAnimationPlayer(axe.Name, axe.Length,
                                             axe.Keyframes, null);

            CustomAvatarAnimationData sword = animationReferenceData[7];
            Animations[7] = (IAvatarAnimation)
                new CustomAvatarAnimationPlayer(sword.Name, sword.Length,
                                             sword.Keyframes, null);

            CustomAvatarAnimationData left = animationReferenceData[9];
            Animations[9] = (IAvatarAnimation)
                new CustomAvatarAnimationPlayer(left.Name, left.Length,
                                             left.Keyframes, null);

            CustomAvatarAnimationData right = animationReferenceData[10];
            Animations[10] = (IAvatarAnimation)
                new CustomAvatarAnimationPlayer(right.Name, right.Length,
                                             right.Keyframes, null);

            CustomAvatarAnimationData shoot = animationReferenceData[8];
            Animations[8] = (IAvatarAnimation)
                new CustomAvatarAnimationPlayer(shoot.Name, shoot.Length,
                                             shoot.Keyframes, null);

            CustomAvatarAnimationData faint = animationReferenceData[11];
            Animations[11] = (IAvatarAnimation)
                new CustomAvatarAnimationPlayer(faint.Name, faint.Length,
                                             faint.Keyframes, null);

            CustomAvatarAnimationData run= animationReferenceData[13];
            Animations[13] = (IAvatarAnimation)
                new CustomAvatarAnimationPlayer(run.Name, run.Length,
                                             run.Keyframes, null);
            CustomAvatarAnimationData hammer = animationReferenceData[12];
            Animations[12] = (IAvatarAnimation)
                new CustomAvatarAnimationPlayer(hammer.Name, hammer.Length,
                                             hammer.Keyframes, null);
            CustomAvatarAnimationData punch = animationReferenceData[14];
            Animations[14] = (IAvatarAnimation)
                new CustomAvatarAnimationPlayer(punch.Name, punch.Length,
                                             punch.Keyframes, null);

            // Slot 15 is the only entry not backed by loaded content, so it needs no matching key
            // in animationReferenceData.
            Animations[15] = (IAvatarAnimation)new AvatarAnimation(AvatarAnimationPreset.Stand1);

            return Animations;
        }
    }
}
