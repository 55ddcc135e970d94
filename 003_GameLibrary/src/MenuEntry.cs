/*
 * Defines a menu item and the event args raised when it is chosen. A MenuEntry stores its text,
 * font, position and textures. OnSelectEntry raises Selected with the entry's index, and Draw
 * renders the entry each frame relative to the owning screen's offset. The selected entry pulses
 * because a ping-pong tween drives the alpha of its text color, while unselected entries draw in a
 * dimmed gray.
 */
using System;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Primitives;
using Color = BraveTo.SunBurn.Framework.Primitives.Color;
using BraveTo.SunBurn.Framework.Graphics.Sprites;
using BraveTo.SunBurn.Framework.Graphics.Textures;
using GameLibrary.Axe;

namespace GameLibrary
{
	public class MenuEntrySelectedEventArgs : EventArgs
	{
		private int index;

		public MenuEntrySelectedEventArgs(int index)
		{
			this.index = index;
		}

		public int Index
		{
			get { return this.index; }
		}
	}

	internal class MenuEntry
	{
		private string text;
		protected Font spriteFont;
		private Vector2 position;
		private string description;
		private Texture2D texture;
		private Texture2D selectedTexture;

		protected Color selectedTextColor;
		protected Color selectedColor;
		/// <summary>
		/// Gray whose alpha the constructor lowers to 180.
		/// </summary>
		protected Color unselectedColor = new Color(121, 121, 121, 255);

		protected int index;
		/// <summary>
		/// Started on creation, with values between 0 and 255 and a time of 0.4 seconds. It is only
		/// advanced in Draw, so the pulse pauses while the entry is not drawn.
		/// </summary>
		protected Tween alphaTween = new Tween(0f, 255f, time: 0.4f, easingFunction: new Function(Function.PingPong), start: true);

		public string Text
		{
			get { return text; }
			set { this.text = value; }
		}

		public Font Font
		{
			get { return spriteFont; }
			set { this.spriteFont = value; }
		}

		public Vector2 Position
		{
			get { return position; }
			set { this.position = value; }
		}
		public string Description
		{
			get { return description; }
			set { this.description = value; }
		}

		public Texture2D Texture
		{
			get { return this.texture; }
			set { this.texture = value; }
		}

		public Texture2D SelectedTexture
		{
			get { return this.selectedTexture; }
			set { this.selectedTexture = value; }
		}

		public Color SelectedTextColor
		{
			get { return this.selectedTextColor; }
		}

		public event EventHandler<MenuEntrySelectedEventArgs> Selected;

		/// <summary>
		/// Raises Selected with this entry's index; nothing happens when no handler is attached.
		/// </summary>
		protected internal virtual void OnSelectEntry()
		{
			if (Selected != null)
				Selected(this, new MenuEntrySelectedEventArgs(index));
		}

		public MenuEntry(string text, int index)
		{
			selectedColor = new Color(255, 255, 255, 225);
			selectedTextColor = Colors.OrangeRed;
			unselectedColor.A = 180;

			this.text = text;
			this.index = index;
		}

		public virtual void Update(MenuScreen screen, bool isSelected, GameTime gameTime)
		{
		}

		public virtual void Draw(MenuScreen screen, bool isSelected, GameTime gameTime)
		{
			alphaTween.Update(gameTime);
			// The tween value is cast to a byte, so it must stay between 0 and 255.
			selectedTextColor.A = (byte) alphaTween.Value;
			Color color = isSelected ? selectedTextColor : Fonts.TitleColor;	
	
			ScreenManager screenManager = screen.ScreenManager;
			SpriteBatch spriteBatch = screenManager.SpriteBatch;

			if (spriteFont != null && (!String.IsNullOrEmpty(text)))
			{
				Vector2 size = spriteFont.CalculateSize(text, Vector2.One);

				if (isSelected)
				{
					// Selected text is drawn three times at scale 1.02: a black outline, then a
					// solid white base, then the pulsing orange-red on top. Lower alpha therefore
					// fades the text toward white rather than making it vanish.
					Fonts.DrawTextOutline(spriteBatch, spriteFont, text, position + screen.offset, Color.Black, 1.02f, 1f);
					spriteBatch.DrawText(spriteFont, text, position + screen.offset, Color.White, 1.02f);
					spriteBatch.DrawText(spriteFont, text, position + screen.offset, color, 1.02f);
				}
				else
				{
					spriteBatch.DrawText(
						spriteFont,
						text,
						position + screen.offset,
						unselectedColor
					);
				}
			}
		}

		/// <summary>
		/// Requires Font to be set, because unlike Draw this method does not check for null.
		/// </summary>
		public virtual int GetHeight(MenuScreen screen)
		{
			return Font.LineSpacing;
		}
	}	
}
