namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// The second layer of the map, the size of its tMap and with its edge rules: 20000 is
    /// nothing, 1 and 2 mark a player's number, any other value is the item an explosion leaves.
    /// </summary>
    internal class tMap2
    {
        internal const short Nothing = 20000;

        readonly tMap fOwner;
        internal short[,] fMap2 = new short[0, 0];

        internal tMap2(tMap owner)
        {
            fOwner = owner;
        }

        internal void Resize(int width, int height)
        {
            fMap2 = new short[width, height];
        }

        internal short Get(int x, int y)
        {
            return fOwner.Fold(ref x, ref y) ? fMap2[x, y] : Nothing;
        }

        internal void Set(int x, int y, short value)
        {
            if (fOwner.Fold(ref x, ref y))
                fMap2[x, y] = value;
        }
    }
}
