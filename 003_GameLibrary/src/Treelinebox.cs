/*
 * Draws a treeline skybox model. LoadContent must run first to load the model and build its fixed
 * world transform, and until it does, RenderTreeline only clears the target to black. Each mesh
 * part is drawn with depth off and with the camera's translation removed from the view. As a
 * result the treeline keeps the same apparent distance however the camera moves.
 */
using BraveTo.SunBurn.Framework.Models;
using BraveTo.SunBurn.Framework.Graphics.Effects;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Engine.Core;
using BraveTo.SunBurn.Engine.Effects;
using BraveTo.SunBurn.Engine.Components;
using BraveTo.SunBurn.Framework.Primitives;
using BraveTo.SunBurn.Framework;
using BraveTo.SunBurn.Framework.Core;

namespace GameLibrary
{
    class Treelinebox
    {
        private Model skybox;

        public void LoadContent()
        {
            skybox = BaseGameProgram.Instance.ContentDatabase.Load<Model>("Skybox/Treeline/treeline");


            // The model is scaled to 0.98, moved 5 units along -Z, stood upright about X, and then
            // turned about Y by -π/2 - 0.7·π/2 = -0.85π radians. The order matters because each
            // matrix applies after the one before it.
            skyboxWorld = Matrix.CreateScale(.98f) * Matrix.CreateTranslation(new Vector3(0, 0, -5)) * Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateRotationY(-MathHelper.PiOver2 - (MathHelper.PiOver2 * .7f));
        }

        Matrix skyboxWorld = Matrix.Identity;

        // the skybox models draw code

        public void RenderTreeline(ISceneState scenestate)
        {
            GraphicsDevice device = Platform.Instance.GraphicsDevice;

            if (skybox == null)
            {
                // Without a model the colour target is cleared too, so the frame starts black.
                device.Clear(ClearOptions.Target | ClearOptions.DepthBuffer | ClearOptions.Stencil, Color.Black, 1.0f, 0);
            }
            else
            {
                // With a model only depth and stencil are cleared, and the colour target is left
                // for the skybox to cover.
                device.Clear(ClearOptions.DepthBuffer | ClearOptions.Stencil, Color.Black, 1.0f, 0);

                device.BlendState = BlendState.AlphaBlend;
                // Depth testing and writing are off, so the skybox leaves the depth buffer as
                // cleared for whatever draws afterward.
                device.DepthStencilState = DepthStencilState.None;
                device.RasterizerState = RasterizerState.CullCounterClockwise;
                device.SetSamplerState(SamplerState.AnisotropicClamp, 0);
                // Samplers 1 to 7 get the same clamping state as sampler 0, so no bound texture
                // wraps at its edges.
                for (int i = 1; i < 8; ++i)
                {
                    device.SetSamplerState(SamplerState.AnisotropicClamp, i);
                }
                Matrix view = scenestate.View;
                // Zeroing the translation keeps only the camera's rotation, so the model travels
                // with the camera.
                view.Translation = Vector3.Zero;

                foreach (ModelMesh skybox_mesh in skybox.Meshes)
                {

                    foreach (ModelMeshPart meshpart in skybox_mesh.MeshParts)
                    {
                        DefaultEffect skyboxEffect = meshpart.Effect as DefaultEffect;

                        // Mesh parts whose effect is not a DefaultEffect are skipped and not
                        // drawn.
                        if (skyboxEffect == null)
                        {
                            continue;
                        }

                        skyboxEffect.DirectionalLightEnabled = false;
                        skyboxEffect.DiffuseColor = new Vector3(1f, 1f, 1f);
                        skyboxEffect.View = view;
                        skyboxEffect.World = this.skyboxWorld;
                        skyboxEffect.Projection = scenestate.Projection;

                        skyboxEffect.Apply();

                        device.SetBuffers(meshpart.IndexBuffer, meshpart.VertexBuffer, meshpart.VertexOffset);
                        device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, meshpart.NumVertices, meshpart.StartIndex, meshpart.PrimitiveCount);
                    }
                }
                // This restores the default depth state so later drawing is depth tested again.
                device.DepthStencilState = DepthStencilState.Default;
            }
        }
    }

}
