namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// The map's grid of tile codes, indexed [x, y]. fMapWidth and fMapHeight are the last indices
    /// (loops run to them inclusive), fMapWidthPlus and fMapHeightPlus the sizes. An axis that is
    /// infinite joins its edges: coordinates beyond it fold back into the grid.
    /// </summary>
    internal class tMap
    {
        /// <summary>
        /// What Get returns for a cell beyond an edge that does not wrap: no tile table classes it
        /// as wall or beam, and explosions stop at it.
        /// </summary>
        internal const short OffMap = -1;

        internal short[,] fMap = new short[0, 0];
        internal short fMapWidth = -1;
        internal short fMapHeight = -1;
        internal short fMapWidthPlus;
        internal short fMapHeightPlus;
        internal bool infiniteH;
        internal bool infiniteV;

        internal void Resize(int width, int height)
        {
            fMap = new short[width, height];
            fMapWidthPlus = (short)width;
            fMapHeightPlus = (short)height;
            fMapWidth = (short)(width - 1);
            fMapHeight = (short)(height - 1);
        }

        internal bool IsInMap(int x, int y)
        {
            return x >= 0 && y >= 0 && x <= fMapWidth && y <= fMapHeight;
        }

        /// <summary>
        /// True for a cell beyond an edge that every crossed axis wraps.
        /// </summary>
        internal bool IsInfinite(int x, int y)
        {
            bool outH = x < 0 || x > fMapWidth;
            bool outV = y < 0 || y > fMapHeight;
            return (outH || outV) && (!outH || infiniteH) && (!outV || infiniteV);
        }

        /// <summary>
        /// Folds a coordinate into the grid; false when it lies beyond an edge that does not wrap.
        /// </summary>
        internal bool Fold(ref int x, ref int y)
        {
            if (IsInMap(x, y))
                return true;
            if (!IsInfinite(x, y))
                return false;
            x = ((x % fMapWidthPlus) + fMapWidthPlus) % fMapWidthPlus;
            y = ((y % fMapHeightPlus) + fMapHeightPlus) % fMapHeightPlus;
            return true;
        }

        internal short Get(int x, int y)
        {
            return Fold(ref x, ref y) ? fMap[x, y] : OffMap;
        }

        internal void Set(int x, int y, short value)
        {
            if (Fold(ref x, ref y))
                fMap[x, y] = value;
        }
    }
}
