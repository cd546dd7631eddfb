/*
 * Declares the random source, whose bounded int and short draws, seeding and reseeding are left to
 * subclasses.
 */
namespace DiamondCaves.gameEngine;

abstract class dcRandom
{
	internal abstract int NewInt(int max);
	internal abstract short NewShort(short max);

	internal abstract void SetSeed(int seed);
	internal abstract void Randomize();
}
