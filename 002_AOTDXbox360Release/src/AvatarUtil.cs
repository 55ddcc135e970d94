/*
 * Loads fifteen custom avatar animation clips through the game's content database into one static
 * map keyed by AnimationType, then wraps them in playable animation objects. LoadContent is the
 * loading stage and is the only code here that writes the shared map. CreateAnimationData is the
 * building stage: it only reads that map and returns a new dictionary on every call, so several
 * avatars can each hold their own players built from the same loaded data. Both methods key
 * entries by the AnimationType value cast to int, so callers must use the same cast to look an
 * animation up.
 */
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
        /// Keys are the AnimationType values FistsUp to Punch; CreateAnimationData reads every one,
        /// so each must be filled by LoadContent before it runs.
        /// </summary>
        public static Dictionary<int, CustomAvatarAnimationData> animationReferenceData = 
            new Dictionary<int, CustomAvatarAnimationData>();

        /// <summary>
        /// Assigns through the indexer rather than Add, so calling this again runs every Load again
        /// and overwrites the entries instead of throwing on duplicate keys. Every Load goes
        /// through BaseGameProgram.Instance, so that instance and its ContentDatabase must exist
        /// before this runs.
        /// </summary>
        public static void LoadContent()
        {
            // The first eight asset paths follow the pattern AvatarAnimations/<name>FirstPerson;
            // the remaining seven use plain names without that suffix.
            animationReferenceData[(int)AnimationType.FistsUp] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/FistsUpFirstPerson");
            animationReferenceData[(int)AnimationType.FistsDown] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/FistsDownFirstPerson");
            animationReferenceData[(int)AnimationType.MeleeUp] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/MeleeUpFirstPerson");
            animationReferenceData[(int)AnimationType.MeleeDown] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/MeleeDownFirstPerson");
            animationReferenceData[(int)AnimationType.FistsWalking] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/FistsWalkingFirstPerson");
            animationReferenceData[(int)AnimationType.MeleeWalking] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/MeleeWalkingFirstPerson");
            animationReferenceData[(int)AnimationType.SwingAxe] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/SwingAxeFirstPerson");
            animationReferenceData[(int)AnimationType.SwingSword] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/SwingSwordFirstPerson");
            // From here on the paths drop the FirstPerson suffix, and the two punch clips carry a
            // Fists prefix instead.
            animationReferenceData[(int)AnimationType.PunchLeft] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/FistsPunchLeft");
            animationReferenceData[(int)AnimationType.PunchRight] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/FistsPunchRight");
            animationReferenceData[(int)AnimationType.Shoot] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/Shoot");
            // Key and asset name differ here: SwingGeneric is filled from the SwingHammer clip,
            // and RunningGeneric on the next line from Run. Swapping either clip means editing
            // these paths, not the enum.
            animationReferenceData[(int)AnimationType.SwingGeneric] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/SwingHammer");
            animationReferenceData[(int)AnimationType.RunningGeneric] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/Run");
            animationReferenceData[(int)AnimationType.Faint] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/Faint");
            animationReferenceData[(int)AnimationType.Punch] = BaseGameProgram.Instance.ContentDatabase.Load<CustomAvatarAnimationData>("AvatarAnimations/Punch");
        }

        /// <summary>
        /// Builds a dictionary from scratch on each call. For every custom key it reads the loaded
        /// data and constructs a CustomAvatarAnimationPlayer from that data's Name, Length and
        /// Keyframes, passing null as the fourth argument each time. If a key is absent from
        /// animationReferenceData, the indexer throws KeyNotFoundException at that type and the
        /// half-built dictionary is never returned.
        /// </summary>
        public static Dictionary<int, IAvatarAnimation> CreateAnimationData()
        {
            // FistsUp to Punch hold custom first-person clips and Idle a built-in preset, 16 entries
            // in all.
            Dictionary<int, IAvatarAnimation> Animations = new Dictionary<int, IAvatarAnimation>();

            // Each block repeats the same three steps: fetch the loaded data by key, read its
            // three fields, and store the new player under the same key. Adding a clip therefore
            // needs both a load line in LoadContent and a block here with a matching key.
            CustomAvatarAnimationData fistsUp = animationReferenceData[(int)AnimationType.FistsUp];
            Animations[(int)AnimationType.FistsUp] =
                new CustomAvatarAnimationPlayer(fistsUp.Name, fistsUp.Length,
                                             fistsUp.Keyframes, null);

            CustomAvatarAnimationData fistsDown = animationReferenceData[(int)AnimationType.FistsDown];
            Animations[(int)AnimationType.FistsDown] =
                new CustomAvatarAnimationPlayer(fistsDown.Name, fistsDown.Length,
                                             fistsDown.Keyframes, null);

            CustomAvatarAnimationData meleeUp = animationReferenceData[(int)AnimationType.MeleeUp];
            Animations[(int)AnimationType.MeleeUp] =
                new CustomAvatarAnimationPlayer(meleeUp.Name, meleeUp.Length,
                                             meleeUp.Keyframes, null);

            CustomAvatarAnimationData meleeDown = animationReferenceData[(int)AnimationType.MeleeDown];
            Animations[(int)AnimationType.MeleeDown] =
                new CustomAvatarAnimationPlayer(meleeDown.Name, meleeDown.Length,
                                             meleeDown.Keyframes, null);

            CustomAvatarAnimationData fistsWalking = animationReferenceData[(int)AnimationType.FistsWalking];
            Animations[(int)AnimationType.FistsWalking] =
                new CustomAvatarAnimationPlayer(fistsWalking.Name, fistsWalking.Length,
                                             fistsWalking.Keyframes, null);

            CustomAvatarAnimationData meleeWalking = animationReferenceData[(int)AnimationType.MeleeWalking];
            Animations[(int)AnimationType.MeleeWalking] =
                new CustomAvatarAnimationPlayer(meleeWalking.Name, meleeWalking.Length,
                                             meleeWalking.Keyframes, null); 

            CustomAvatarAnimationData axe = animationReferenceData[(int)AnimationType.SwingAxe];
            Animations[(int)AnimationType.SwingAxe] =
                new CustomAvatarAnimationPlayer(axe.Name, axe.Length,
                                             axe.Keyframes, null);

            CustomAvatarAnimationData sword = animationReferenceData[(int)AnimationType.SwingSword];
            Animations[(int)AnimationType.SwingSword] =
                new CustomAvatarAnimationPlayer(sword.Name, sword.Length,
                                             sword.Keyframes, null);

            CustomAvatarAnimationData left = animationReferenceData[(int)AnimationType.PunchLeft];
            Animations[(int)AnimationType.PunchLeft] =
                new CustomAvatarAnimationPlayer(left.Name, left.Length,
                                             left.Keyframes, null);

            CustomAvatarAnimationData right = animationReferenceData[(int)AnimationType.PunchRight];
            Animations[(int)AnimationType.PunchRight] =
                new CustomAvatarAnimationPlayer(right.Name, right.Length,
                                             right.Keyframes, null);

            CustomAvatarAnimationData shoot = animationReferenceData[(int)AnimationType.Shoot];
            Animations[(int)AnimationType.Shoot] =
                new CustomAvatarAnimationPlayer(shoot.Name, shoot.Length,
                                             shoot.Keyframes, null);

            // Faint is built here before RunningGeneric and SwingGeneric, unlike the load order.
            // The order is harmless because each entry is stored under its own key.
            CustomAvatarAnimationData faint = animationReferenceData[(int)AnimationType.Faint];
            Animations[(int)AnimationType.Faint] =
                new CustomAvatarAnimationPlayer(faint.Name, faint.Length,
                                             faint.Keyframes, null);

            CustomAvatarAnimationData run= animationReferenceData[(int)AnimationType.RunningGeneric];
            Animations[(int)AnimationType.RunningGeneric] =
                new CustomAvatarAnimationPlayer(run.Name, run.Length,
                                             run.Keyframes, null);
            CustomAvatarAnimationData hammer = animationReferenceData[(int)AnimationType.SwingGeneric];
            Animations[(int)AnimationType.SwingGeneric] =
                new CustomAvatarAnimationPlayer(hammer.Name, hammer.Length,
                                             hammer.Keyframes, null);
            // Punch is a separate key and clip from PunchLeft and PunchRight, so all three can be
            // looked up and played independently.
            CustomAvatarAnimationData punch = animationReferenceData[(int)AnimationType.Punch];
            Animations[(int)AnimationType.Punch] =
                new CustomAvatarAnimationPlayer(punch.Name, punch.Length,
                                             punch.Keyframes, null);

            // Idle is the only entry not backed by loaded content, so it needs no matching key
            // in animationReferenceData.
            Animations[(int)AnimationType.Idle] = new AvatarAnimation(AvatarAnimationPreset.Stand1);

            // The caller owns the returned dictionary, so adding, replacing or removing its
            // entries leaves animationReferenceData and the results of later calls unchanged.
            return Animations;
        }
    }
}
