/*
 * Wraps System.Random behind dcRandom. A seeded constructor or SetSeed gives a repeatable
 * sequence, while the default constructor and Randomize replace the generator with a fresh one.
 */
using System;

namespace DiamondCaves.gameEngine
{
    class dcXnaRandom: dcRandom
    {
        System.Random rnd;
        internal dcXnaRandom()
        {
            rnd = new System.Random();
        }
        internal dcXnaRandom(int Seed)
        {
            rnd = new System.Random(Seed);
        }

        internal override int NewInt(int max)
        {
            // Next(max) returns values from 0 to max − 1.
            return rnd.Next(max);
        }

        internal override short NewShort(short max)
        {
            return (short)rnd.Next(max);
        }

        internal override void SetSeed(int seed)
        {
            rnd = new Random(seed);
        }

        internal override void Randomize()
        {
            rnd = new System.Random();
        }
    }
}
