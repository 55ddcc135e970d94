/*
 * Builds a zombie that loads its own model and skinning effect but plays an already-loaded
 * zombie's animations. LoadClone stores the scene and creates the animation player. It then copies
 * the eight named clips from the source into this model's clip table, and base.LoadContent fills
 * in the animation names and lock tweens last. LoadClone must run before Update or Draw, because
 * it is what sets animationPlayer and skinningEffect.
 */
using BraveTo.SunBurn.Engine.Components;
using BraveTo.SunBurn.Engine.Core;
using BraveTo.SunBurn.Engine.Rendering;
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Graphics.Effects;
using BraveTo.SunBurn.Framework.Models;
using BraveTo.SunBurn.Framework.Primitives;
using System;
using SkinnedModel;

namespace GameLibrary
{
    public class ZombieClone : Zombie
    {
        public void LoadClone(SceneInterface scene, String assetPath, Zombie toClone)
        {
            this.scene = scene;

            model = BaseGameProgram.Instance.ContentDatabase.Load<Model>(assetPath);
            skinningEffect = BaseGameProgram.Instance.ContentDatabase.Load<Effect>("Effects/SkinningEffect");          
            skinningData = model.Tag as SkinningData;
            animationPlayer = new AnimationPlayer(skinningData);

            // Assigning through the indexer adds or replaces each clip here. A missing key on the
            // source zombie throws KeyNotFoundException.
            skinningData.AnimationClips["walk"] = toClone.skinningData.AnimationClips["walk"];
            skinningData.AnimationClips["run"] = toClone.skinningData.AnimationClips["run"];
            skinningData.AnimationClips["attack1"] = toClone.skinningData.AnimationClips["attack1"];
            skinningData.AnimationClips["attack2"] = toClone.skinningData.AnimationClips["attack2"];
            skinningData.AnimationClips["attack3"] = toClone.skinningData.AnimationClips["attack3"];

            skinningData.AnimationClips["hit1"] = toClone.skinningData.AnimationClips["hit1"];
            skinningData.AnimationClips["hit2"] = toClone.skinningData.AnimationClips["hit2"];

            skinningData.AnimationClips["die"] = toClone.skinningData.AnimationClips["die"];

            base.LoadContent(scene);
        }
    }
}
