// Stand-in for SunBurn's SoundState (BraveTo.SunBurn.Framework.Audio).
namespace BraveTo.SunBurn.Framework.Audio
{
    public enum SoundState
    {
        Playing,
        Paused,
        Stopped
    }
}
