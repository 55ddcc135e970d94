// Stand-in for XNA 4.0's NetworkSessionType (Microsoft.Xna.Framework.Net): the kind of session.
// Find lists only sessions of the kind it is asked for.
namespace Microsoft.Xna.Framework.Net
{
    public enum NetworkSessionType
    {
        PlayerMatch,
    }
}
