/*
 * Three main menu stages, implicitly numbered 0 to 2 in the order they are declared.
 */
namespace GameLibrary
{
    public enum MainMenuState
    {
        DWLogo,
        PressStart,
        MainMenu
    }
}
