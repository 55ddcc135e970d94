// Stand-in for SunBurn's Keys (BraveTo.SunBurn.Framework.Input): the keys the game reads, with the
// numeric values of MonoGame's (XNA's) Keys, so the two convert by a cast.
using XnaKeys = Microsoft.Xna.Framework.Input.Keys;

namespace BraveTo.SunBurn.Framework.Input
{
    public enum Keys
    {
        Enter = (int)XnaKeys.Enter,
        Escape = (int)XnaKeys.Escape,
        Space = (int)XnaKeys.Space,
        PageUp = (int)XnaKeys.PageUp,
        PageDown = (int)XnaKeys.PageDown,
        Left = (int)XnaKeys.Left,
        Up = (int)XnaKeys.Up,
        Right = (int)XnaKeys.Right,
        Down = (int)XnaKeys.Down,
        A = (int)XnaKeys.A,
        D = (int)XnaKeys.D,
        E = (int)XnaKeys.E,
        N = (int)XnaKeys.N,
        P = (int)XnaKeys.P,
        Q = (int)XnaKeys.Q,
        S = (int)XnaKeys.S,
        U = (int)XnaKeys.U,
        W = (int)XnaKeys.W,
        X = (int)XnaKeys.X,
        NumPad2 = (int)XnaKeys.NumPad2,
        NumPad4 = (int)XnaKeys.NumPad4,
        NumPad6 = (int)XnaKeys.NumPad6,
        NumPad7 = (int)XnaKeys.NumPad7,
        NumPad8 = (int)XnaKeys.NumPad8,
        NumPad9 = (int)XnaKeys.NumPad9
    }
}
