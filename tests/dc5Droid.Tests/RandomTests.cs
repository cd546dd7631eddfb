/*
 * Checks that SetSeed(42) makes a generator created with seed 7 replay the sequence of one created
 * with 42, with NewShort(5) staying in 0 to 4.
 */
using DiamondCaves.gameEngine;
using Xunit;

namespace dc5Droid.Tests
{
    public class RandomTests
    {
        [Fact]
        public void SeededRandomReplaysItsSequenceWithinTheBound()
        {
            dcRandom a = new dcXnaRandom(42);
            dcRandom b = new dcXnaRandom(7);
            b.SetSeed(42);
            for (int i = 0; i < 1000; i++)
            {
                short v = a.NewShort(5);
                Assert.InRange(v, (short)0, (short)4);
                Assert.Equal(v, b.NewShort(5));
            }
        }
    }
}
