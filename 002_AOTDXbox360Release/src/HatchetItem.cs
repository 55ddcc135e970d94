/*
 * Sets up the hatchet as a held item with a fixed model, scale, offset, rotation and bone 49. Each
 * draw copies that bone's world matrix from the player before the base draw.
 */
using BraveTo.SunBurn.Framework.Models;
using Microsoft.Xna.Framework.GamerServices;
using BraveTo.SunBurn.Framework.Primitives;
using BraveTo.SunBurn.Engine.Rendering;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Engine.Lights;
using GameLibrary;

namespace AOTD_Xbox360Release {
  class HatchetItem : Item {
    public HatchetItem(Model model) {
      this.model = model;

      Offset = new Vector3(-0.00f, 0.133f, 0.059f);
      DefaultRotation = new Vector3(1.23f, -0.35f, 0.67f);


      Scale = 0.027f;

      BoneBinding = (AvatarBone)49;
    }

    override public void Draw(GameTime gameTime, CompositeLighting lighting, AvatarPlayer player, Matrix view, Matrix projection) {
      // AvatarPlayer.Draw fills bonesWorldSpace just before it draws items.
      WorldBoneSpace = XnaMathUtil.toSunburnMatrix(player.bonesWorldSpace[(int)BoneBinding], WorldBoneSpace);
      base.Draw(gameTime, lighting, player, view, projection);
    }
  }
}
