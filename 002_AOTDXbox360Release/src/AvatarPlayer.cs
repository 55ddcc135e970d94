using GameLibrary;
using GameLibrary.Axe;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using BraveTo.SunBurn.Engine.Core;
using BraveTo.SunBurn.Engine.Lights;
using BraveTo.SunBurn.Engine.Rendering;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using GameTime = BraveTo.SunBurn.Framework.Core.GameTime;
/**
 * Player supporting following:
 * - avatar rendering
 * - different animations
 * - equipping items to avatar
 */
namespace AOTD_Xbox360Release {
  /// <summary>
  /// Renders the player as the signed-in gamer's avatar, loops its animations, tracks its bones in
  /// world space and attaches held items to a bone.
  /// </summary>
  public class AvatarPlayer : Player {
    private ItemRenderer itemRenderer = new ItemRenderer();
    private ItemWorldHelper itemWorldHelper = new ItemWorldHelper();
    private static Vector3 UP = new Vector3(0.0f, 1.0f, 0.0f);
    private Matrix worldXNA;
    private Matrix viewXNA;
    private Matrix projectionXNA;
    private Dictionary<int, IAvatarAnimation> animations;
    public List<Matrix> bonesWorldSpace;

    public AvatarPlayer() : base() {
      calculateEyePosition = false;
    }

    override public void LoadContent(SceneInterface scene) {
      base.LoadContent(scene);
      itemRenderer.LoadContent(scene);
      // Avatars have 71 bones; the list is pre-filled with identities so BonesToWorldSpace can
      // assign by index without growing the list.
      bonesWorldSpace = new List<Matrix>(71);

      for (int i = 0; i < 71; i++) {
        bonesWorldSpace.Add(Matrix.Identity);
      }

      var device = Platform.Instance.GraphicsDevice;

      worldXNA = Matrix.Identity;

      animations = AvatarUtil.CreateAnimationData();
    }

    override public void UpdateRemote(GameTime gameTime) {
      base.UpdateRemote(gameTime);
      // Remote players loop Idle and RunningGeneric, their walk, while the local player loops only
      // Idle and Walk; any other animation plays once and stops.
      bool shouldLoop = currentAnimationType == AnimationType.Idle
        || currentAnimationType == AnimationType.RunningGeneric;

      // Throws if the current animation type has no entry in the dictionary built by
      // AvatarUtil.CreateAnimationData.
      animations[(int) currentAnimationType].Update(gameTime.ElapsedGameTime, shouldLoop);
    }

    override public void Update(GameTime gameTime) {
      base.Update(gameTime);
      bool shouldLoop = currentAnimationType == AnimationType.Idle
  || currentAnimationType == AnimationType.Walk;
      animations[(int) currentAnimationType].Update(gameTime.ElapsedGameTime, shouldLoop);

      // Debug builds tune the held item with pad one; fists have no item to tune.
      if (BaseGameProgram.DEBUG && currentItem != ItemTypes.Fists) {
        itemWorldHelper.HandleInput(itemRenderer.itemMap[(int)currentItem]);
      }
    }

    override public void GunFired() {
      if (currentItem == ItemTypes.Pistol) {
        Item item = itemRenderer.itemMap[(int)ItemTypes.Pistol];
        item.AttackEvent();
      }
    }

    override public void DrawAfterRendering(GameTime gameTime, BraveTo.SunBurn.Framework.Primitives.Matrix view, BraveTo.SunBurn.Framework.Primitives.Matrix projection) {
      if (currentItem == ItemTypes.Pistol) {
        Item item = itemRenderer.itemMap[(int)currentItem];
        item.DrawAfterRendering(gameTime, view, projection, this);
      }
      if (BaseGameProgram.DEBUG) {
        itemWorldHelper.Draw();
      }
    }

    override public void Draw(GameTime gameTime, BraveTo.SunBurn.Framework.Primitives.Matrix cameraView, BraveTo.SunBurn.Framework.Primitives.Matrix cameraProjection) {
      viewXNA = XnaMathUtil.toXnaMatrix(cameraView);
      projectionXNA = XnaMathUtil.toXnaMatrix(cameraProjection);
      worldXNA = XnaMathUtil.toXnaMatrix(World);

      if (isRemote) {
        // For remote players the world matrix is rebuilt from the synced Yaw, Pitch and Position,
        // replacing the one taken from World.
        worldXNA = Matrix.CreateScale(1) * Matrix.CreateFromYawPitchRoll(Yaw, Pitch, 0) * Matrix.CreateTranslation(XnaMathUtil.toXnaVector3(Position));
      }
      CompositeLighting lighting = scene.LightManager.GetCompositeLighting(collisionBounds, 0.0F, LightingType.Dynamic);

      //set shader technique
      if (avatarRenderer != null) {
        avatarRenderer.World = worldXNA;
        avatarRenderer.Projection = projectionXNA;
        avatarRenderer.View = viewXNA;

        avatarRenderer.AmbientLightColor = XnaMathUtil.toXnaVector3(lighting.AmbientColor);
        avatarRenderer.LightColor = XnaMathUtil.toXnaVector3(lighting.DiffuseColor);
        avatarRenderer.LightDirection = XnaMathUtil.toXnaVector3(lighting.Direction);
        avatarRenderer.Draw(animations[(int)currentAnimationType]);

        //update the bones world space
        BonesToWorldSpace();
      }

      itemRenderer.Draw(gameTime, lighting, this, cameraView, cameraProjection);
    }

    public override void PlayAnimation(AnimationType animation) {
      // Rewinds to the start even when the same animation is requested again, so replaying an
      // attack restarts it.
      getAnimations()[(int)animation].CurrentPosition = TimeSpan.Zero;
      currentAnimationType = animation;
    }

    /// <summary>
    /// Creates the animations lazily, because this path can run before LoadContent has been called.
    /// </summary>
    public Dictionary<int, IAvatarAnimation> getAnimations() {
      //Fixing crash when loading up from previous save
      //loadUpFromSave doesn't call LoadContent
      if (animations == null) {
        animations = AvatarUtil.CreateAnimationData();
      }
      return animations;
    }

    public IAvatarAnimation getCurrentAnimation() {
      return getAnimations()[(int)currentAnimationType];
    }

    public void BonesToWorldSpace() {
      if (avatarRenderer != null) {
        if (avatarRenderer.State == AvatarRendererState.Ready) {
          BonesToWorldSpace(avatarRenderer, getCurrentAnimation(), bonesWorldSpace);
          if (!neckOffsetSet) {
            neckOffsetSet = true;
            // Set once, on the first ready frame: the Y of bone 14 plus the absolute player Y
            // gives the eye height, e.g. 1.5 + |-0.2| = 1.7.
            EyeOffset.Y = (bonesWorldSpace[14].Translation.Y) + Math.Abs(Position.Y);
            Debug.WriteLine("Done setting neck : " + EyeOffset.Y);
          }
        }
      }
    }
    /// <summary>
    /// Gets the bone positions cooresponding to an animation and places
    /// them in world space.
    /// </summary>
    /// <param name="renderer">The avatar renderer</param>
    /// <param name="animation">The animation to get the positions from.</param>
    /// <param name="boneToUpdate">The bones to update with the given animation.</param>
    private void BonesToWorldSpace(AvatarRenderer renderer, IAvatarAnimation animation, List<Matrix> boneToUpdate) {
      // Access the necessary bind poses and parent bone data about the avatar.
      IList<Matrix> bindPose = renderer.BindPose;
      IList<Matrix> animationBones = animation.BoneTransforms;
      IList<int> parentBones = renderer.ParentBones;
      //compute the pose of all the bones in world space
      for (int boneIndex = 0; boneIndex < 71; boneIndex++) {
        Matrix parentMatrix;

        if (parentBones[boneIndex] != -1) {
          parentMatrix = boneToUpdate[parentBones[boneIndex]];
        } else {
          // Root bones hang off the renderer's world matrix, which Draw sets just before this
          // runs.
          parentMatrix = renderer.World;
        }

        // Child transform order: animation pose, then bind pose, then the parent's world
        // transform.
        boneToUpdate[boneIndex] = Matrix.Multiply(Matrix.Multiply(animationBones[boneIndex], bindPose[boneIndex]), parentMatrix);
      }
    }

    #region Avatar Load
    private void LoadAvatarDescription(IAsyncResult result) {
      // Finish the avatar reading process.
      avatarDescription = AvatarDescription.EndGetFromGamer(result);

      // Only a valid description gets a renderer; otherwise avatarRenderer stays null and Draw
      // skips the avatar entirely.
      if (avatarDescription.IsValid) {
        avatarRenderer = new AvatarRenderer(avatarDescription);
        avatarRenderer.Projection = projectionXNA;
      }
    }
    #endregion
    /// <summary>
    /// This is the request to load up the avatar for a gamer.
    /// </summary>
    /// <param name="gamer">The gamer that should can currently sign in</param>
    public void LoadAvatar(Gamer gamer) {
      // Asynchronous: the renderer only exists after LoadAvatarDescription runs, so callers must
      // allow avatarRenderer to be null.
      AvatarDescription.BeginGetFromGamer(gamer, LoadAvatarDescription, null);
    }

    public override void EndGetProfile(IAsyncResult result) {
    }
  }
}
