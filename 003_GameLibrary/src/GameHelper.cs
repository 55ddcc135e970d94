/*
 * Maps a bool to the display text "On" or "Off".
 */
namespace GameLibrary
{
  public static class GameHelper
  {
    public static string getOnOffStringForBool(bool b)
    {
      return b ? "On" : "Off";
    }
  }
}
