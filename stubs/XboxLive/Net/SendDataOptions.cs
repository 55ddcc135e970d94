// Stand-in for XNA 4.0's SendDataOptions (Microsoft.Xna.Framework.Net): the options the game sends
// with. Inside one process every packet arrives, in order, whatever the options say.
namespace Microsoft.Xna.Framework.Net
{
    public enum SendDataOptions
    {
        InOrder,
        ReliableInOrder,
    }
}
