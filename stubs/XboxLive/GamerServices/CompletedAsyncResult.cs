// Part of the Xbox LIVE stand-in (Microsoft.Xna.Framework.GamerServices): the IAsyncResult of an
// operation that finished before its Begin call returned.
using System;
using System.Threading;

namespace Microsoft.Xna.Framework.GamerServices
{
    internal sealed class CompletedAsyncResult : IAsyncResult
    {
        public CompletedAsyncResult(object asyncState)
        {
            AsyncState = asyncState;
        }

        public object AsyncState { get; }

        public WaitHandle AsyncWaitHandle { get; } = new ManualResetEvent(true);

        public bool CompletedSynchronously
        {
            get { return true; }
        }

        public bool IsCompleted
        {
            get { return true; }
        }
    }
}
