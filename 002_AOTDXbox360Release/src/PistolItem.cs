/*
 * Sets up the pistol as a held item bound to bone 49 and adds a muzzle flash. AttackEvent restarts
 * a tween, and while that tween runs, DrawAfterRendering draws a randomly rotated flash sprite
 * near the gun whose alpha follows the tween.
 */
using System;
using BraveTo.SunBurn.Framework.Models;
using Microsoft.Xna.Framework.GamerServices;
using BraveTo.SunBurn.Framework.Primitives;
using BraveTo.SunBurn.Engine.Rendering;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Engine.Lights;
using GameLibrary.Axe;
using GameLibrary;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Graphics.Sprites;

namespace AOTD_Xbox360Release {
  class PistolItem : Item {
    private Tween muzzelFlashTween = new Tween(255, 0, 0.1f);
    private GameLibrary.SpriteBatch spriteBatch = new GameLibrary.SpriteBatch();
    private Color muzzelFlashColor = new Color(255, 255, 255, 255);
    public static Random rnd = new Random();
    private Vector2 scale = new Vector2();
    public PistolItem(Model model) {
      this.model = model;
      Scale = 0.004f;


      Offset = new Vector3(-0.05f, 0.02f, 0.04f);
      DefaultRotation = new Vector3(1.56f, 0.31f, 0.25f);
      BoneBinding = (AvatarBone)49;
      // Starting complete keeps the flash hidden until the first AttackEvent.
      muzzelFlashTween.MakeComplete();
    }

    override public void Draw(GameTime gameTime, CompositeLighting lighting, AvatarPlayer player, Matrix view, Matrix projection) {
      // DrawAfterRendering also reads this WorldBoneSpace, so the flash uses the pose from the
      // last Draw.
      WorldBoneSpace = XnaMathUtil.toSunburnMatrix(player.bonesWorldSpace[(int)BoneBinding], WorldBoneSpace);
      base.Draw(gameTime, lighting, player, view, projection);
    }
    override public void AttackEvent() {
      muzzelFlashTween.Reset();
    }
    override public void DrawAfterRendering(GameTime gameTime, Matrix view, Matrix projection, Player player) {
      if (!muzzelFlashTween.IsComplete()) {
        // Moves the flash point off the grip offset in the bone's local space; only the
        // translation of the result is used below.
        var translation = Matrix.CreateTranslation(Offset.X - 0.6f, Offset.Y, Offset.Z + 0.1f);
        muzzelFlashTween.Update(gameTime);
        muzzelFlashColor.A = (byte)(muzzelFlashTween.Value);
        var combinedWorldSpace = translation * WorldBoneSpace;

        // Orientation comes only from the player's yaw, not the hand bone: the sprite is scaled
        // down, flipped about X, turned by yaw, then placed at the flash point.
        Matrix world = Matrix.CreateScale(0.003f)
           * Matrix.CreateRotationX((float)Math.PI)
           * Matrix.CreateRotationY(player.Yaw)
           * Matrix.CreateTranslation(combinedWorldSpace.Translation);
        spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied, null, DepthStencilState.DepthRead, RasterizerState.CullNone);
        // A new random angle between 0 and pi each frame varies the flash's look.
        float rotation = (float)(rnd.NextDouble() * Math.PI);
        spriteBatch.Draw(AssetLibrary.MuzzelFlash, Vector2.Zero, Vector2.One, rotation, Vector2.Zero, muzzelFlashColor, 1, true, false, false);
        spriteBatch.End(world * view * projection);
      }
    }
  }
}
