/*
 * Six screen identifiers, implicitly numbered 0 to 5 in the order they are declared.
 */
namespace GameLibrary
{
    public enum Screens
    {
        GamerRequiredOkScreen,
        Credits,
        Controls,
        XBoxLiveRequired,
        DemoOnlinePlayRestricted,
        DemoNoRightsToBuy
    }
}
