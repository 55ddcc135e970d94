/*
 * Interface that returns an AudioInstance from an integer flags argument on each call.
 */
namespace GameLibrary.Axe.Audio
{
    public interface AudioInstanceFactory
    {
        AudioInstance NewInstance(int flags);
    }
}
