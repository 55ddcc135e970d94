namespace GameLibrary.Input
{
    /// <summary>
    /// The console has no touch screen, so this source never reports any input.
    /// </summary>
    public class TouchInputSource : BaseInputSource
    {
        protected override void CalculateMovement()
        {
        }
    }
}
