// Stand-in for SunBurn's collection of pad states (BraveTo.SunBurn.Framework.Input): one frame's
// four pads, player number 0..3 being PlayerIndex One..Four.
namespace BraveTo.SunBurn.Framework.Input
{
    public class GamePadStateCollection
    {
        private readonly GamePadState[] pads;

        internal GamePadStateCollection(GamePadState[] pads)
        {
            this.pads = pads;
        }

        /// <summary>
        /// The pad's state, or null when that pad is not connected.
        /// </summary>
        public GamePadState GetByPlayerNumber(int playerNumber)
        {
            if (playerNumber < 0 || playerNumber >= pads.Length)
                return null;
            return pads[playerNumber];
        }
    }
}
