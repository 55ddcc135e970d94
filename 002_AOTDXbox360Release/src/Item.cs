/*
 * Draws a held item model attached to an avatar bone. A base Item class does the rendering, and
 * two subclasses set fixed placement values and bind to the right hand. Each subclass Draw first
 * copies the bound bone's world matrix from the AvatarPlayer into WorldBoneSpace and then calls
 * the base Draw. The base Draw combines that matrix with the item's own scale, rotation and offset
 * for every mesh part. The placement fields are public so other code, such as ItemWorldHelper, can
 * change them between frames.
 */
using System;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Models;
using BraveTo.SunBurn.Framework.Primitives;
using BraveTo.SunBurn.Engine.Lights;
using BraveTo.SunBurn.Engine.Effects.Forward;
using Microsoft.Xna.Framework.GamerServices;
using BraveTo.SunBurn.Engine.Effects;
using GameLibrary;

namespace AOTD_Xbox360Release
{
    public class Item
    {
        public float Scale;
        public AvatarBone BoneBinding;
        public Vector3 Position = new Vector3();
        /// <summary>
        /// The base Draw reads this field but never sets it. It stays identity unless a subclass or
        /// caller writes the bone matrix before drawing.
        /// </summary>
        public Matrix WorldBoneSpace= Matrix.Identity;
        public Matrix WorldOffset = new Matrix();
        public Model model;
        public Vector3 Offset = new Vector3();
        public Vector3 DefaultRotation = new Vector3();
        

        public virtual void Draw(GameTime gameTime, CompositeLighting lighting, AvatarPlayer player, Matrix view, Matrix projection)
        {
            
            // change bone
            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);

            GraphicsDevice graphics = Platform.Instance.GraphicsDevice;

            foreach (ModelMesh mesh in model.Meshes)
            {
                // The chain applies, in order, the mesh's absolute bone transform, the uniform
                // Scale, rotations about X, Y and then Z in radians, and finally the Offset
                // translation. The result is recomputed for each mesh and kept in the shared
                // WorldOffset field.
                WorldOffset = 
                transforms[mesh.ParentBone.Index] * 
                Matrix.CreateScale(Scale) * 
                Matrix.CreateRotationX(DefaultRotation.X) *
                Matrix.CreateRotationY(DefaultRotation.Y) *
                Matrix.CreateRotationZ(DefaultRotation.Z) *
                Matrix.CreateTranslation(Offset.X, Offset.Y, Offset.Z); 

                foreach (ModelMeshPart part in mesh.MeshParts)
                {
                    // Each part's world is WorldOffset followed by WorldBoneSpace. This keeps the
                    // tuning values in the bound bone's frame, so the item follows the hand as it
                    // animates.
                    LightingEffect effect = part.Effect as LightingEffect;

                    // set matrices
                    effect.World = WorldOffset * WorldBoneSpace;                    
                    effect.View = view;
                    effect.Projection = projection;

                    // dynamic lighting
                    effect.SetStaticLighting(StaticLightingEffectMode.VertexSHPerPixelEnvMap, null, ref lighting);

                    // draw
                    effect.Apply();
                    // Each part is drawn as an indexed triangle list starting at StartIndex, with
                    // the vertex offset given to SetBuffers as the base vertex.
                    graphics.SetBuffers(part.IndexBuffer, part.VertexBuffer, part.VertexOffset);
                    graphics.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, part.NumVertices,
                                                     part.StartIndex, part.PrimitiveCount);
                }
            }
        }

        public virtual void AttackEvent()
        {

        }

        public virtual void DrawAfterRendering(GameTime gameTime, Matrix view, Matrix projection, Player player)
        {
        }
    }

    class SwordItem : Item
    {
        public SwordItem(Model model)
        {
            this.model = model;
            // Rotations are in radians; for example, -0.35 on Y is about 20 degrees.
            Offset = new Vector3(0.27f, -0.06f, 0.0f);
            DefaultRotation = new Vector3(0.069f, -0.35f, -0.07f);
            Scale = 0.22f;
            BoneBinding = AvatarBone.HandRight;
            
        }

        public override void Draw(GameTime gameTime, CompositeLighting lighting, AvatarPlayer player, Matrix view, Matrix projection)
        {
            
            // The bone array is indexed by the enum cast to int. The converter overwrites every
            // element of the WorldBoneSpace passed in, so only the bone matrix reaches the result.
            WorldBoneSpace = XnaMathUtil.toSunburnMatrix(player.bonesWorldSpace[(int)BoneBinding], WorldBoneSpace);

            

            
            
            base.Draw(gameTime, lighting, player, view, projection);

            
        }

        
    }

    class ShovelItem : Item
    {
        

        public ShovelItem(Model model)
        {
            this.model = model;
            Offset = new Vector3(0.001f, 0.00f, 0.470f);
            DefaultRotation = new Vector3(1.15f, -1.670f, 0.620f);
            Scale = 0.23f;
            BoneBinding = AvatarBone.HandRight;
        }

        public override void Draw(GameTime gameTime, CompositeLighting lighting, AvatarPlayer player, Matrix view, Matrix projection)
        {
            WorldBoneSpace = XnaMathUtil.toSunburnMatrix(player.bonesWorldSpace[(int)BoneBinding], WorldBoneSpace);

            base.Draw(gameTime, lighting, player, view, projection);

        }

    }
}
