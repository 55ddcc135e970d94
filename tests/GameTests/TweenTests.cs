/*
 * Checks Tween's timing: progress that stops at the end, Reset and MakeComplete, a PingPong
 * function that keeps cycling after it reports complete, and TinyBounce overshooting before it
 * settles. Each Run call is one Update with the given elapsed time.
 */
using System;
using BraveTo.SunBurn.Framework.Core;
using GameLibrary.Axe;
using Xunit;

namespace GameTests
{
    public class TweenTests
    {
        static void Run(Tween tween, double seconds)
        {
            tween.Update(new GameTime(TimeSpan.FromSeconds(seconds)));
        }

        [Fact]
        public void TweenReachesItsEndAfterItsDurationAndRestartsOnReset()
        {
            Tween tween = new Tween(0, 10, 2);
            Run(tween, 1);
            // One second of a 2 s tween from 0 to 10 is halfway, which is 5; the third argument
            // compares to 3 decimal places.
            Assert.Equal(5, tween.Value, 3);
            Assert.False(tween.IsComplete());

            Run(tween, 1);
            Assert.True(tween.IsComplete());
            // Time beyond the duration leaves the value on the end, 10.
            Run(tween, 5);
            Assert.Equal(10, tween.Value, 3);

            tween.Reset();
            Assert.False(tween.IsComplete());
            Assert.Equal(0, tween.Value, 3);

            tween.MakeComplete();
            Assert.True(tween.IsComplete());
            Assert.Equal(10, tween.Value, 3);

            // With false as its fourth argument, a tween counts as complete before any Update.
            Assert.True(new Tween(0, 1, 2.5f, false).IsComplete());
        }

        [Fact]
        public void PingPongGoesThereAndBackAndKeepsGoing()
        {
            Tween tween = new Tween(0, 1, 1, new Function(Function.PingPong));
            Run(tween, 0.25);
            Assert.Equal(0.5, tween.Value, 3);
            Run(tween, 0.25);
            Assert.Equal(1, tween.Value, 3);
            Run(tween, 0.5);
            // At 1 s the cycle is back at the start and reports complete, yet the next 0.5 s
            // reaches 1 again.
            Assert.Equal(0, tween.Value, 3);
            Assert.True(tween.IsComplete());
            Run(tween, 0.5);
            Assert.Equal(1, tween.Value, 3);
        }

        [Fact]
        public void TinyBounceOvershootsThenSettlesOnTheEnd()
        {
            Tween tween = new Tween(0.4f, 1.0f, 1, new Function(Function.TinyBounce));
            Run(tween, 0.66);
            // At 0.66 s of a 1 s tween the value is already past the end value of 1.0.
            Assert.True(tween.Value > 1.0f);
            Run(tween, 0.34);
            Assert.True(tween.IsComplete());
            Assert.Equal(1.0, tween.Value, 3);
        }
    }
}
