/*
 * Lets a developer tune an item's placement live with the first gamepad and shows the values on
 * screen. HandleInput copies the item's Offset and DefaultRotation into a six-slot array, changes
 * the selected slot from the buttons, and writes all six values back. Draw prints the array and
 * the selected slot's name. Because Draw shows the values from the last HandleInput call, it
 * should follow HandleInput in a frame.
 */
using Microsoft.Xna.Framework.Input;
using BraveTo.SunBurn.Framework.Graphics.Sprites;
using BraveTo.SunBurn.Framework.Primitives;
using GameLibrary;

namespace AOTD_Xbox360Release
{
    public class ItemWorldHelper
    {
        // OBJECT POSITION VARIABLES++++++++++++
        Vector2 offsetPos = new Vector2(10.0f, 10.0f);
        Vector2 rotationPos = new Vector2(10.0f, 40.0f);
        Vector2 selectedPos = new Vector2(10.0f, 100.0f);
        /// <summary>
        /// Slots 0 to 2 hold Offset X, Y and Z, and slots 3 to 5 hold DefaultRotation X, Y and Z,
        /// matching offsetNames by index.
        /// </summary>
        private float[] offsets = new float [6];
        private string[] offsetNames = new string [] {"Pos X", "Pos Y", "Pos Z", "Rotation X", "Rotation Y", "Rotation Z"};
        private int selectedOffset = 0;


        private GamePadState currentGamePadState;
        private GamePadState lastGamePadState;
        SpriteBatch spriteBatch = new SpriteBatch();

        public void HandleInput(Item item)
        {
            offsets[0] = item.Offset.X;
            offsets[1] = item.Offset.Y;
            offsets[2] = item.Offset.Z;
            offsets[3] = item.DefaultRotation.X;
            offsets[4] = item.DefaultRotation.Y;
            offsets[5] = item.DefaultRotation.Z;

            // Keeping the previous state lets the D-pad act only on the frame it goes down, while
            // the shoulder buttons change values on every call they are held.
            lastGamePadState = currentGamePadState;
            currentGamePadState = GamePad.GetState(Microsoft.Xna.Framework.PlayerIndex.One);
            
            // OFFSETS ++++++++++++++++++++++++++++++
            // Press DPad Up to cycle through Offsets
            // +RH Bumber to lower, +LH bumber to increase
            // ++++++++++++
            if (currentGamePadState.Buttons.LeftShoulder == ButtonState.Pressed)
            {
                // Each call with the bumper held adds 0.01, so 60 calls move the value by 0.6.
                offsets[selectedOffset] += 0.01f;
            }
            else if (currentGamePadState.Buttons.RightShoulder == ButtonState.Pressed)
            {
                if (selectedOffset == 6)
                {
                    if (offsets[selectedOffset] < 0.2)
                    {
                        offsets[selectedOffset] -= 0.001f;
                    }
                    else
                    {
                        offsets[selectedOffset] -= 0.01f;
                    }
                }
                else offsets[selectedOffset] -= 0.01f;
            }
            else if (currentGamePadState.DPad.Up == ButtonState.Pressed && lastGamePadState.DPad.Up != ButtonState.Pressed)
            {
                // Wraps from slot 5 back to 0, so repeated presses cycle through all six values.
                selectedOffset++;
                if (selectedOffset == offsets.Length) { selectedOffset = 0; }
            }

            item.Offset.X = offsets[0];
            item.Offset.Y = offsets[1];
            item.Offset.Z = offsets[2];
            item.DefaultRotation.X = offsets[3];
            item.DefaultRotation.Y = offsets[4];
            item.DefaultRotation.Z = offsets[5];

            // +++++ OFFSETS ++++++++++
        }

        public void Draw()
        {
            spriteBatch.Begin(SpriteSortMode.Deferred);
            spriteBatch.DrawText(Fonts.Orion24, "Object Position X" + offsets[0] + " Y: " + offsets[1] + " Z: " + offsets[2]
                ,  offsetPos, Color.White);
            spriteBatch.DrawText(Fonts.Orion24, "Rotation X: " + offsets[3] + " Y: " + offsets[4] + " Z: " + offsets[5], rotationPos, Color.White);
            spriteBatch.DrawText(Fonts.Orion24, "Selected: " + offsetNames[selectedOffset], selectedPos, Color.White);
            spriteBatch.End();
        }
    }
}
