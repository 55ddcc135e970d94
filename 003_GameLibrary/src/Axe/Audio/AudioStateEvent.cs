/*
 * Callback type that receives an audio instance with its new state first and its old state second.
 */
using BraveTo.SunBurn.Framework.Audio;
namespace GameLibrary.Axe.Audio
{
    public delegate void AudioStateEvent(AudioInstance instance, SoundState newState, SoundState oldState);

}
