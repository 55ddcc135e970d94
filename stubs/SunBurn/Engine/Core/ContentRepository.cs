// Stand-in for SunBurn's ContentRepository (BraveTo.SunBurn.Engine.Core): the editor's material and
// asset catalogue. Nothing in the game reads from it; ContentDatabase's placeholder is empty.
namespace BraveTo.SunBurn.Engine.Core
{
    public class ContentRepository
    {
    }
}
