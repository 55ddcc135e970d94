using System;

using BraveTo.SunBurn.Framework.Content;
using BraveTo.SunBurn.Framework.Primitives;

namespace SkinnedModel
{
	/// <summary>
	/// Represents a single keyframe of animation.
	/// </summary>
	public class Keyframe
	{
		public Keyframe(int bone, TimeSpan time, Matrix transform)
		{
			Bone = bone;
			Time = time;
			Transform = transform;
		}


		/// <summary>
		/// Private so that only Read builds an empty keyframe and fills it through the setters.
		/// </summary>
		private Keyframe()
		{
		}

		/// <summary>
		/// Gets the index of the target bone that is animated by this keyframe.
		/// </summary>
		public int Bone
		{
			get { return this.bone; }
			set { this.bone = value; }
		}
		private int bone;
		/// <summary>
		/// Gets the time offset from the start of the animation to this keyframe.
		/// </summary>
		public TimeSpan Time
		{
			get { return this.time; }
			set { this.time = value; }
		}
		private TimeSpan time;
		/// <summary>
		/// Gets the bone transform for this keyframe.
		/// </summary>
		public Matrix Transform
		{
			get { return this.transform; }
			set { this.transform = value; }
		}
		private Matrix transform;

		/// <summary>
		/// Reads a Keyframe object from the content pipeline.
		/// </summary>
		public static Keyframe Read(ContentBinaryReader input)
		{
			// Only an XnbFormatReader is accepted; any other ContentBinaryReader throws.
			var reader = input as XnbFormatReader;

			if (reader == null)
				throw new Exception("Reader requires an xnb file stream.");

			var keyframe = new Keyframe();
			// Read order must match the content file: an Int32 bone index, then the TimeSpan, then
			// the Matrix.
			keyframe.Bone = reader.ReadInt32();
			keyframe.Time = reader.ReadObject<TimeSpan>();
			keyframe.Transform = reader.ReadObject<Matrix>();

			return keyframe;
		}
	}
}
