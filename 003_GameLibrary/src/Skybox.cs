/*
 * Loads a skybox model and draws it as a camera-centred background. RenderSky clears depth and
 * stencil, turns off depth testing, and draws each mesh part that uses DefaultEffect with lighting
 * off and the view's translation removed. If no model is loaded, it clears the screen to black
 * instead.
 */
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Graphics.Effects;
using BraveTo.SunBurn.Framework.Models;
using BraveTo.SunBurn.Framework.Primitives;
using BraveTo.SunBurn.Engine.Core;

namespace GameLibrary
{
  class Skybox
  {
    Matrix skyboxWorld = Matrix.Identity;

    Model skybox;

    /// <summary>
    /// Loads the skybox model and sets up its world transform.
    /// </summary>
    public void LoadContent()
    {
      skybox	= BaseGameProgram.Instance.ContentDatabase.Load<Model>(@"Skybox/skybox");
      // Combines a shift of 5 units along Z with a quarter turn about X and a turn about Y to
      // orient the model.
      skyboxWorld = Matrix.CreateTranslation(new Vector3(0f, 0f, -5.0f)) * Matrix.CreateRotationX(-MathHelper.PiOver2) * Matrix.CreateRotationY(-2.670354f);
    }

    public void RenderSky(ISceneState scenestate)
    {
      GraphicsDevice graphicsDevice = Platform.Instance.GraphicsDevice;

      if(skybox == null)
      {
        // Unlike the normal path, this also clears the color target, since nothing else fills the
        // background.
        graphicsDevice.Clear(ClearOptions.Target | ClearOptions.Stencil | ClearOptions.DepthBuffer, Color.Black, 1, 0);
        return;
      }

      //set arbitrary states for effects to render default
      graphicsDevice.Clear(ClearOptions.Stencil | ClearOptions.DepthBuffer, Color.Black, 1, 0);
      graphicsDevice.BlendState = BlendState.Opaque;
      // With depth off, the sky neither tests nor writes depth, so later scene geometry draws over
      // it. Default is restored at the end.
      graphicsDevice.DepthStencilState = DepthStencilState.None;
      graphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
      for (int i = 0; i < 8; i++)
        graphicsDevice.SetSamplerState(SamplerState.AnisotropicClamp, i);

      //determine object coordinates of the view direction
      Matrix view = scenestate.View;
      // Dropping the translation leaves only the camera's rotation, so the sky stays centred on
      // the viewer wherever they move.
      view.Translation = Vector3.Zero;

      foreach (ModelMesh mesh in skybox.Meshes)
      {
        foreach (ModelMeshPart part in mesh.MeshParts)
        {
          DefaultEffect effect = part.Effect as DefaultEffect;
          if (effect == null)
            continue;

          effect.DirectionalLightEnabled = false;
          effect.DiffuseColor = new Vector3(1,1,1);
          
          effect.View = view;
          effect.World = skyboxWorld;
          effect.Projection = scenestate.Projection;

          //apply effect
          effect.Apply();

          //set vats and draw primitives
          graphicsDevice.SetBuffers(part.IndexBuffer, part.VertexBuffer, part.VertexOffset);
          graphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList,
            0, part.NumVertices, part.StartIndex, part.PrimitiveCount);
        }
      }

      //restore depth buffer
      graphicsDevice.DepthStencilState = DepthStencilState.Default;
    }
  }
}
