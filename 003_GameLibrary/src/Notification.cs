/*
 * A notification that rises from y 750 to 480 at x 640 with a bouncing tween over 1.9 seconds,
 * then fades its alpha from 255 to 10 over 0.7 seconds. Update advances the fade only after the
 * move finishes, and IsCompleted reports the end of the fade. Reset rewinds both tweens so an
 * instance can be reused.
 */
using System.Text;
using GameLibrary.Axe;
using BraveTo.SunBurn.Framework.Core;
using BraveTo.SunBurn.Framework.Primitives;

namespace GameLibrary
{
	public class Notification
	{
		private const float x = 640;
		private const float startPositionY = 750;
		private const float endPositionY = 480;

		private const float startAlpha = 255;
		private const float endAlpha = 10;

		private const float moveTimeSeconds = 1.9f;
		private const float fadeTimeSeconds = 0.7f;

		public Tween moveTween = new Tween(startPositionY, endPositionY, moveTimeSeconds, new Function(Function.TinyBounce));
		public Tween alphaTween = new Tween(startAlpha, endAlpha, fadeTimeSeconds);
		/// <summary>
		/// Capacity and maximum capacity are both 64, so appending beyond 64 characters throws.
		/// </summary>
		public StringBuilder message = new StringBuilder(64, 64);

		public Color color = new Color(255, 255, 255, 255);
		public Color outline = new Color(0, 0, 0, 255);
		public Vector2 Position = new Vector2(x, startPositionY);

		public void Reset()
		{
			moveTween.Reset();
			alphaTween.Reset();
			color.A = (byte) startAlpha;
			outline.A = (byte) startAlpha;
			Position.Y = startPositionY;
		}

		public bool IsCompleted()
		{
			return alphaTween.IsComplete();
		}

		public void Update(GameTime gameTime)
		{
			moveTween.Update(gameTime);
			// The fade waits for the move, so alpha stays at 255 for the first 1.9 seconds.
			if (moveTween.IsComplete())
			{
				alphaTween.Update(gameTime);
			}

			color.A = (byte) alphaTween.Value;
			outline.A = (byte) alphaTween.Value;

			Position.Y = moveTween.Value;
		}

		public static Notification Create()
		{
			return new Notification();
		}
	}
}
