/*
 * Song choices, where None takes value 1 after the single song entry at 0.
 */
namespace GameLibrary
{
    public enum SongType
    {
        Bruises,
        None
    }
}
