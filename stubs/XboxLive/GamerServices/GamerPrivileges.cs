// Stand-in for XNA 4.0's GamerPrivileges (Microsoft.Xna.Framework.GamerServices): what a signed-in
// profile may do. Both privileges start allowed; unlike XNA they are settable, for tests.
namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerPrivileges
    {
        public bool AllowOnlineSessions { get; set; } = true;

        public bool AllowPurchaseContent { get; set; } = true;
    }
}
