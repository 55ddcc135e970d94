/*
 * Loads a zombie's assets: the shared character mesh, a skinning effect, and two extra models
 * whose walk and die clips are copied into the mesh's skinning data. It gives fixed durations to
 * the walk, run, attack, hit and die clips, starts the animation player on run, and only then
 * calls the base LoadContent with the scene.
 */
using Microsoft.Xna.Framework;
using BraveTo.SunBurn.Engine.Core;
using BraveTo.SunBurn.Framework.Graphics.Effects;
using BraveTo.SunBurn.Framework.Models;
using BraveTo.SunBurn.Framework.Primitives;
using System;

namespace GameLibrary
{
    public class ZombieLoader : Zombie
    {
        private Model walkingModel;
        private Model dieModel;
        
        public override void LoadContent(SceneInterface scene)
        {
            base.scene = scene;
            
            // Load the various animations of the character
            walkingModel = BaseGameProgram.Instance.ContentDatabase.Load<Model>("Characters/Male1/zombiewalk");
            dieModel = BaseGameProgram.Instance.ContentDatabase.Load<Model>("Characters/Male1/zombiedie");
            // Load the shared character mesh
            model = BaseGameProgram.Instance.ContentDatabase.Load<Model>("Characters/Male1/zombie1");
            // Load skinning effect
            skinningEffect = BaseGameProgram.Instance.ContentDatabase.Load<Effect>("Effects/SkinningEffect");
            // Find the stored animation information
            skinningData = model.Tag as SkinnedModel.SkinningData;
            // If a model's Tag is not SkinningData, the as cast yields null and the clip lookups
            // below fail.
            SkinnedModel.SkinningData walking = walkingModel.Tag as SkinnedModel.SkinningData;
            SkinnedModel.SkinningData die = dieModel.Tag as SkinnedModel.SkinningData;

            // Preload animations for faster switching during gameplay
            animationPlayer = new SkinnedModel.AnimationPlayer(skinningData);
            // Walking Animation to use Walking Model data
            SkinnedModel.AnimationClip walk = skinningData.AnimationClips["walk"] = walking.AnimationClips["walk"];
            // This changes the clip object taken from the walking model, since the dictionary now
            // holds that same reference.
            skinningData.AnimationClips["walk"].Duration = TimeSpan.FromMilliseconds(1458);
            SkinnedModel.AnimationClip run = skinningData.AnimationClips["run"];
            // Run lasts 324 ms against walk's 1458 ms, so the running cycle loops 4.5 times
            // faster.
            run.Duration = TimeSpan.FromMilliseconds(324);
            SkinnedModel.AnimationClip attack1 = skinningData.AnimationClips["attack1"];
            // The three attack clips share 730 ms and the two hit clips 500 ms.
            attack1.Duration = TimeSpan.FromMilliseconds(730);
            SkinnedModel.AnimationClip attack2 = skinningData.AnimationClips["attack2"];
            attack2.Duration = TimeSpan.FromMilliseconds(730);
            SkinnedModel.AnimationClip attack3 = skinningData.AnimationClips["attack3"];
            attack3.Duration = TimeSpan.FromMilliseconds(730);
            SkinnedModel.AnimationClip hit1 = skinningData.AnimationClips["hit1"];
            hit1.Duration = TimeSpan.FromMilliseconds(500);
            SkinnedModel.AnimationClip hit2 = skinningData.AnimationClips["hit2"];
            hit2.Duration = TimeSpan.FromMilliseconds(500);
            // Die Animation to use Die Model
            SkinnedModel.AnimationClip die_clip = skinningData.AnimationClips["die"] = die.AnimationClips["die"];
            // Extend duration because of bug where animation not being reset
            skinningData.AnimationClips["die"].Duration = TimeSpan.FromMilliseconds(11000);

            // Start animation
            animationPlayer.StartClip(run);
            // Called last, so base setup runs after the animation player exists and its clips are
            // configured.
            base.LoadContent(scene);
        }
    }
}
