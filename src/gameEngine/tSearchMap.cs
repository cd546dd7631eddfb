namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// One flag a cell of the map, the size of its tMap and with its edge rules: the cells that a
    /// pass of the map update has already dealt with.
    /// </summary>
    internal class tSearchMap
    {
        readonly tMap fOwner;
        internal bool[,] fSearchMap = new bool[0, 0];

        internal tSearchMap(tMap owner)
        {
            fOwner = owner;
        }

        internal void Resize(int width, int height)
        {
            fSearchMap = new bool[width, height];
        }

        internal void Set(int x, int y, bool value)
        {
            if (fOwner.Fold(ref x, ref y))
                fSearchMap[x, y] = value;
        }
    }
}
