/*
 * Draws a vertical menu of up to displayCount named rows, 55 pixels apart, with the selected item
 * pinned to the top row under a highlight strip. NextItem moves a single index through Items and
 * plays a menu sound on each actual move, and CurrentItem reads the item at that index.
 * LoadContent must run before Draw, because Draw needs the highlight texture. Setting Items
 * rebuilds the highlight and clip rectangles from width and displayCount.
 */
using GameLibrary.Axe;
using GameLibrary.Axe.Audio;
using BraveTo.SunBurn;
using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Graphics;
using BraveTo.SunBurn.Framework.Graphics.Sprites;
using BraveTo.SunBurn.Framework.Graphics.Textures;
using BraveTo.SunBurn.Framework.Primitives;
using System.Collections.Generic;
using System;
using System.Linq;

namespace GameLibrary
{
    public class ListSelect : Drawable
    {
        /// <summary>
        /// Row pitch in pixels. The row offsets, the highlight height and the clip height are all
        /// multiples of it.
        /// </summary>
        public const int LIST_ITEM_HEIGHT = 55;
        int width = 300;
        Vector2 position = Vector2.Zero;
        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        List<ListItem> items = new List<ListItem>();
        public List<ListItem> Items
        {
            get { return items; }
            // Assigning a new list keeps the current index. The rectangles are sized here from the
            // width and displayCount already set.
            set { items = value; Refresh(); }
        }
        Vector2 textOffset = new Vector2(7, 5);
        Vector2 subTextOffset = new Vector2(22, 28);
        private Texture2D selectedOver;
        private Rectangle selectedOverSource;
        Rectangle clipRectangle;
        private RasterizerState _rasterizerState;
        private SpriteBatch spriteBatch = new SpriteBatch();
        int index = 0;
        private int displayCount = 5; // the number of objects being displayed

        private Vector2[] itemPositions = null; // the list of item positions

        /// <summary>
        /// The other constructors chain here for the scissor-enabled rasterizer state and the
        /// default row offsets, then rebuild the offsets for their own row count.
        /// </summary>
        public ListSelect()
        {
            this._rasterizerState = Platform.Instance.GraphicsDevice.CreateRasterizerState();
            _rasterizerState.ScissorTestEnable = true;
            initListPositions();
        }

        public ListSelect(int width, Vector2 position)
            : this()
        {
            this.width = width;
            this.position = position;
            initListPositions( ); // 5 is the default for now.
        }

        public ListSelect(int displayCount, int width, Vector2 position)
            : this(  )
        {
            this.width = width;
            this.position = position;
            this.displayCount = displayCount;
            initListPositions();
        }

        public ListSelect(int displayCount)
            : this()
        {
            this.displayCount = displayCount;
            initListPositions();

        }

        // initialize all the positions for the items in the List. this posiiton will be used as an offset.
        public void initListPositions( )
        {

            // The array holds one offset per visible row, so it must be rebuilt whenever
            // displayCount changes; the constructors call this after assigning it. With
            // displayCount 5 the offsets are y = 0, 55, 110, 165 and 220.
            itemPositions = new Vector2[displayCount];

            for (int i = 0; i < displayCount; i++)
            {
                itemPositions[i] = new Vector2(0, i * LIST_ITEM_HEIGHT);
            }
        }

        private void Refresh()
        {
            // With width 300 and 5 rows, the clip area is 300 by 275 and the highlight source is
            // 300 by 55. Draw moves both to the list position.
            clipRectangle = new Rectangle(0, 0, width, LIST_ITEM_HEIGHT * displayCount); ;

            selectedOverSource = new Rectangle(0, 0, width, LIST_ITEM_HEIGHT); ;

        }

        /// <summary>
        /// gets the list item of the current selection
        /// </summary>
        /// <returns>the list item</returns>
        public ListItem CurrentItem()
        {

            // An empty list yields null instead of an index error.
            if (items.Count < 1)
            {
                return null;
            }

            return items.ElementAt(Math.Abs(index));
        }

        //  selects the next list item for the given direction
        public void NextItem(TransitionDirection direction)
        {
            // if up
            if (direction == TransitionDirection.Up)
            {
                // Up raises the index and down lowers it, clamped to 0..Count-1. At either end
                // nothing changes and no sound plays.
                if (index < items.Count - 1)
                {
                    index++;
                    AudioManager.Play(GameAudio.MenuMove, GameAudio.Menu);
                }
            }
            // if down
            else
            {
                if (index > 0)
                {
                    index--;
                    AudioManager.Play(GameAudio.MenuMove, GameAudio.Menu);
                }
            }
        }

        public void LoadContent()
        {

            ContentDatabase content = BaseGameProgram.Instance.ContentDatabase;
            selectedOver = content.Load<Texture2D>(@"UI\Menu\selectedOver");

        }

        public void Update(GameTime gameTime)
        {
        }



        public void Draw(GameTime gameTime)
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
            clipRectangle.X = (int)position.X;
            clipRectangle.Y = (int)position.Y;

            selectedOverSource.X = (int)position.X;
            selectedOverSource.Y = (int)position.Y;

            Rectangle lastClip = Platform.Instance.GraphicsDevice.ScissorRectangle;


            // The highlight is drawn at the list's top-left, behind the first row, which always
            // shows the selected item.
            spriteBatch.Draw(selectedOver, position, Vector2.One, 0,
                                Vector2.Zero, Colors.OrangeRed, 1.0f, selectedOverSource);

            for (int i = 0; i < displayCount; i++)
            {
                // Rows start at the selected item. With index 2, five rows and four items, only
                // items 2 and 3 are drawn, in rows 0 and 1, and the later rows stay empty.
                int j = i + index;

                if (j < items.Count)
                {
                    // The selected top row is white and the rest are gray.
                    Color c = i == 0 ? Color.White : Colors.Gray;
                    // The black outline is drawn first so that the colored text drawn next sits on
                    // top of it.
                    Fonts.DrawTextOutline(spriteBatch, Fonts.Orion18, items[j].Name, position + itemPositions[i] + textOffset, Color.Black, 1f, 1f);
                    spriteBatch.DrawText(Fonts.Orion18, items[j].Name, (position + itemPositions[i] + textOffset),  c);
                }
            }

            spriteBatch.End();
        }



    }
}
