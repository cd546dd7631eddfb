/*
 * Tests build small maps in memory, place a few cells, call PrepareForGame once the cells are set,
 * then advance the simulation with Run and compare single cells or whole columns with what should
 * result. NewMap writes every cell of the grid, with walls on the chosen border and empty cells
 * elsewhere. It also attaches handlers that answer as if no player existed, so the map can update
 * without a game around it. Each tick count given to Run is larger than the distance involved, for
 * example 20 ticks for a fall of three cells.
 */
using System.Linq;
using DiamondCaves.gameEngine;
using Xunit;

namespace dc5Droid.Tests
{
    /// <summary>
    /// The map simulation as the game loop drives it: cells set, PrepareForGame, then
    /// UpdateMap1 and UpdateMap2 each tick. The rule tables (dcTester) are the running program's.
    /// </summary>
    [Collection(nameof(RunningGame))]
    public class MapTests
    {
        /// <summary>
        /// Cell codes as fMap holds them; NewMap writes every cell, so the only codes on a test map
        /// are these and the ones a test sets itself.
        /// </summary>
        const short Empty = 20000;
        const short Wall = 20500;
        const short Earth = 20100;
        const short Boulder = 0;

        /// <summary>
        /// A map of the given size with a wall on every cell of the border rows and columns named.
        /// </summary>
        static dcMap NewMap(int w, int h, bool wallTopBottom)
        {
            // The random source is seeded with 1 so every run replays the same sequence; the sound
            // argument is null, so these maps are built without a sound object.
            dcMap map = new dcMap(new dcXnaRandom(1), null, w, h);
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    // Columns 0 and w - 1 are always wall; rows 0 and h - 1 are wall only when
                    // wallTopBottom is set. For w = 3 this leaves column 1 as the one open column.
                    bool border = x == 0 || x == w - 1 || (wallTopBottom && (y == 0 || y == h - 1));
                    map.Map.fMap[x, y] = border ? Wall : Empty;
                    map.SearchMap.fSearchMap[x, y] = true;
                }
            // The handlers the game and its renderer attach; no player is on these maps.
            map.OnPlayerShield += p => false;
            map.OnPlayerAlive += p => false;
            map.OnPlayerX += p => -1;
            map.OnPlayerY += p => -1;
            map.OnSetPlayerAlive += (p, v) => { };
            map.OnSetPlayerNoMove += (p, v) => { };
            map.OnSetPlayerDead += (p, v) => { };
            map.OnSetPlayerAnim += (p, v) => { };
            map.OnSetPlayerX += (p, v) => { };
            map.OnSetPlayerY += (p, v) => { };
            map.OnDoLight += b => { };
            map.OnTurnChange += b => { };
            map.OnLightgBlockChanged += b => { };
            map.OnLightyBlockChanged += b => { };
            map.OnLightrBlockChanged += b => { };
            map.OnLightbBlockChanged += b => { };
            map.OnRepgChanged += b => { };
            map.OnRepyChanged += b => { };
            map.OnReprChanged += b => { };
            map.OnRepbChanged += b => { };
            map.OnCanTurn += () => true;
            map.OnIsVisible += (x, y) => true;
            return map;
        }

        /// <summary>
        /// One tick is UpdateMap1 then UpdateMap2, in that order, the same pair the game loop
        /// calls.
        /// </summary>
        static void Run(dcMap map, int ticks)
        {
            for (int i = 0; i < ticks; i++)
            {
                map.UpdateMap1();
                map.UpdateMap2();
            }
        }

        /// <summary>
        /// Reads rows 0 through fMapHeight inclusive; the tests expect h values back, six for a map
        /// six high, so fMapHeight is the last row index.
        /// </summary>
        static short[] Column(dcMap map, int x)
        {
            return Enumerable.Range(0, map.Map.fMapHeight + 1).Select(y => map.Map.fMap[x, y]).ToArray();
        }

        [Fact]
        public void BoulderFallsThroughEmptyCellsAndStopsOnAWall()
        {
            // Width 3 gives a single open column between walls; rows 0 and 5 are wall, so the
            // boulder at row 1 has rows 2 to 4 below it.
            dcMap map = NewMap(3, 6, true);
            map.Map.fMap[1, 1] = Boulder;
            map.PrepareForGame(-1, -1, -1, -1, false);

            Run(map, 20);

            // The boulder falls from row 1 to row 4 and rests on the wall in row 5, leaving rows 1
            // to 3 empty.
            Assert.Equal(new short[] { Wall, Empty, Empty, Empty, Boulder, Wall }, Column(map, 1));
        }

        [Fact]
        public void WrappingMapLetsABoulderFallAcrossItsBottomEdge()
        {
            // There is no top or bottom wall here; with infiniteV the column wraps, so the cell
            // below row 4 is row 0.
            dcMap map = NewMap(3, 5, false);
            map.Map.infiniteV = true;
            map.Map.fMap[1, 1] = Wall;
            map.Map.fMap[1, 3] = Boulder;
            map.PrepareForGame(-1, -1, -1, -1, false);

            // Row 6 is outside a five-row map and wraps to 6 mod 5 = 1, where the wall was placed.
            Assert.Equal(Wall, map.Map.Get(1, 6));
            Run(map, 20);

            // The boulder falls from row 3 to row 4, wraps into row 0 and stops there on the wall
            // in row 1.
            Assert.Equal(new short[] { Boulder, Wall, Empty, Empty, Empty }, Column(map, 1));
        }

        [Fact]
        public void DynamiteExplosionClearsItsThreeByThreeOnly()
        {
            // The 5 by 5 interior is all earth with the dynamite at (2, 2); the 3 by 3 block
            // around it spans columns and rows 1 to 3.
            dcMap map = NewMap(7, 7, true);
            for (int y = 1; y <= 5; y++)
                for (int x = 1; x <= 5; x++)
                    map.Map.fMap[x, y] = Earth;
            map.Map.fMap[2, 2] = 3000; // lit dynamite
            map.PrepareForGame(-1, -1, -1, -1, false);

            Run(map, 60);

            // Every interior cell is checked: the block around the dynamite must be empty and the
            // 16 cells outside it must still be earth.
            for (int y = 1; y <= 5; y++)
                for (int x = 1; x <= 5; x++)
                    Assert.Equal(x <= 3 && y <= 3 ? Empty : Earth, map.Map.fMap[x, y]);
        }

        [Fact]
        public void SwitchingRedAndBlueLightsRemovesAndRestoresTheirBeams()
        {
            dcMap map = NewMap(8, 5, true);
            map.Map.fMap[1, 3] = 8121; // blue source, shines up
            map.Map.fMap[4, 3] = 8116; // red source, shines left
            // The active flags are set as fields before PrepareForGame; later switches go through
            // the properties and the matching Changed calls.
            map.fLightrActive = true;
            map.fLightbActive = true;
            map.PrepareForGame(-1, -1, -1, -1, false);
            Run(map, 8);
            // After eight ticks the two cells left of the red source hold 8118, and the cell above
            // the blue source holds 8126.
            Assert.Equal(new short[] { 8118, 8118 }, new[] { map.Map.fMap[2, 3], map.Map.fMap[3, 3] });
            Assert.Equal(8126, map.Map.fMap[1, 2]);

            // as a player on the red switch does
            map.LightrActive = !map.LightrActive;
            map.LightrChanged();
            // Switching red off clears its beam at once, before any tick, and leaves the blue beam
            // in place.
            Assert.Equal(new short[] { Empty, Empty }, new[] { map.Map.fMap[2, 3], map.Map.fMap[3, 3] });
            Assert.Equal(8126, map.Map.fMap[1, 2]);

            map.LightrActive = !map.LightrActive;
            map.LightrChanged();
            Run(map, 8);
            // The red beam is back in both cells after eight more ticks of the update pair.
            Assert.Equal(new short[] { 8118, 8118 }, new[] { map.Map.fMap[2, 3], map.Map.fMap[3, 3] });

            map.LightbActive = !map.LightbActive;
            map.LightbChanged();
            // Switching blue off clears the cell above its source and leaves the red beam at (2,
            // 3) unchanged.
            Assert.Equal(Empty, map.Map.fMap[1, 2]);
            Assert.Equal(8118, map.Map.fMap[2, 3]);
        }
    }
}
