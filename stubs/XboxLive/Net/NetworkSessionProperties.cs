// Stand-in for XNA 4.0's NetworkSessionProperties (Microsoft.Xna.Framework.Net). The game passes
// null wherever it is asked for properties, so the stand-in's sessions carry none and Find matches
// on none.
namespace Microsoft.Xna.Framework.Net
{
    public class NetworkSessionProperties
    {
    }
}
