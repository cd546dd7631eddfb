/*
 * Builds the game's graphics lookup tables and picks the source rectangle of the shield graphic
 * from how much shield time is left. The constructor creates the play-block, block, text and
 * block-position tables and initialises the position table. GetShieldRect turns the remaining time
 * into a step from 0 to 31 and maps that step to a 47x47 cell on a sheet. The method reuses one
 * rectangle field for every call; only its X and Y change.
 */
using Microsoft.Xna.Framework;

namespace DiamondCaves.gameEngine
{
    internal partial class dcXnaGfxArray
    {
        internal dcXnaGfxArray()
        {
            PlayBlocks = new tPlayBlocks();
            Blocks = new tBlocks();
            TextArray = new tTextArray();
            BlockXY = new tBlockXY();
            // Width and height are set once here. GetShieldRect only overwrites X and Y.
            tmpRect = new Rectangle { Width = 47, Height = 47 };
            // Called after every table exists, so the position table is ready before the
            // constructor returns.
            BlockXY.Init();
        }

        internal Rectangle GetShieldRect(int maxShieldTime, int curShieldTime)
        {
            // Scales the remaining time to 0..31. For example, max 100 and current 50 gives
            // 31/100*50 = 15.5, which truncates to 15.
            var gfx = (int)((31f / maxShieldTime) * curShieldTime);

            // Set the rectangle Y coord according to the shield strength...
            if (gfx <= 31 && gfx >= 22)
            {
                tmpRect.Y = 353;
            }
            else if (gfx <= 21 && gfx >= 12)
            {
                tmpRect.Y = 401;
            }
            else if (gfx <= 11 && gfx >= 2)
            {
                tmpRect.Y = 449;
            }
            else
            {
                tmpRect.Y = 497;
            }

            // Within a band, the highest step sits in the first column and each lower step moves
            // one 48-pixel column right. So step 15 gets X 289 and, with Y 401 from above, the
            // cell at (289, 401). Steps 1 and 0 use the first two columns of the last row.
            switch (gfx)
            {
                case 1:
                case 11:
                case 21:
                case 31:
                    tmpRect.X = 1;
                    break;

                case 0:
                case 10:
                case 20:
                case 30:
                    tmpRect.X = 49;
                    break;

                case 9:
                case 19:
                case 29:
                    tmpRect.X = 97;
                    break;

                case 8:
                case 18:
                case 28:
                    tmpRect.X = 145;
                    break;

                case 7:
                case 17:
                case 27:
                    tmpRect.X = 193;
                    break;

                case 6:
                case 16:
                case 26:
                    tmpRect.X = 241;
                    break;

                case 5:
                case 15:
                case 25:
                    tmpRect.X = 289;
                    break;

                case 4:
                case 14:
                case 24:
                    tmpRect.X = 337;
                    break;

                case 3:
                case 13:
                case 23:
                    tmpRect.X = 385;
                    break;

                case 2:
                case 12:
                case 22:
                    tmpRect.X = 433;
                    break;
            }

            // Rectangle is a struct, so the caller gets a copy, and later calls do not change it.
            return tmpRect;
        }

        /// <summary>
        /// Maps a play-block index to a value. Lookups run in constant time from a table filled
        /// once at construction.
        /// </summary>
        internal class tPlayBlocks
        {
            private readonly short[] TestPlayBlocks;

            internal short Get(short index)
            {
                // No range check here. An index outside 0..97 throws IndexOutOfRangeException.
                return TestPlayBlocks[index];
            }

            internal tPlayBlocks()
            {
                TestPlayBlocks = new short[98];
                Init();
            }

            /// <summary>
            /// Each of the 98 slots is written exactly once, so the order of these statements does
            /// not matter. Indices 0-37 map to themselves. Several runs rise and then fall again:
            /// 33-40 give 33..37..34, 41-48 give 38..42..39, 82-89 give 76..80..77 and 90-97 give
            /// 81..85..82. Runs 50-65 and 66-81 map linearly to 44-59 and 60-75.
            /// </summary>
            private void Init()
            {
                TestPlayBlocks[0] = 0;

                TestPlayBlocks[17] = 17; TestPlayBlocks[18] = 18; TestPlayBlocks[19] = 19;
                TestPlayBlocks[20] = 20; TestPlayBlocks[21] = 21; TestPlayBlocks[22] = 22;
                TestPlayBlocks[23] = 23; TestPlayBlocks[24] = 24; TestPlayBlocks[25] = 25;
                TestPlayBlocks[26] = 26; TestPlayBlocks[27] = 27; TestPlayBlocks[28] = 28;
                TestPlayBlocks[29] = 29; TestPlayBlocks[30] = 30; TestPlayBlocks[31] = 31;
                TestPlayBlocks[32] = 32;

                TestPlayBlocks[1] = 1; TestPlayBlocks[2] = 2; TestPlayBlocks[3] = 3;
                TestPlayBlocks[4] = 4; TestPlayBlocks[5] = 5; TestPlayBlocks[6] = 6;
                TestPlayBlocks[7] = 7; TestPlayBlocks[8] = 8; TestPlayBlocks[9] = 9;
                TestPlayBlocks[10] = 10; TestPlayBlocks[11] = 11; TestPlayBlocks[12] = 12;
                TestPlayBlocks[13] = 13; TestPlayBlocks[14] = 14; TestPlayBlocks[15] = 15;
                TestPlayBlocks[16] = 16;

                TestPlayBlocks[41] = 38; TestPlayBlocks[42] = 39; TestPlayBlocks[43] = 40;
                TestPlayBlocks[44] = 41; TestPlayBlocks[45] = 42; TestPlayBlocks[46] = 41;
                TestPlayBlocks[47] = 40; TestPlayBlocks[48] = 39;

                TestPlayBlocks[33] = 33; TestPlayBlocks[34] = 34; TestPlayBlocks[35] = 35;
                TestPlayBlocks[36] = 36; TestPlayBlocks[37] = 37; TestPlayBlocks[38] = 36;
                TestPlayBlocks[39] = 35; TestPlayBlocks[40] = 34;

                TestPlayBlocks[49] = 43;

                TestPlayBlocks[66] = 60; TestPlayBlocks[67] = 61; TestPlayBlocks[68] = 62;
                TestPlayBlocks[69] = 63; TestPlayBlocks[70] = 64; TestPlayBlocks[71] = 65;
                TestPlayBlocks[72] = 66; TestPlayBlocks[73] = 67; TestPlayBlocks[74] = 68;
                TestPlayBlocks[75] = 69; TestPlayBlocks[76] = 70; TestPlayBlocks[77] = 71;
                TestPlayBlocks[78] = 72; TestPlayBlocks[79] = 73; TestPlayBlocks[80] = 74;
                TestPlayBlocks[81] = 75;

                TestPlayBlocks[50] = 44; TestPlayBlocks[51] = 45; TestPlayBlocks[52] = 46;
                TestPlayBlocks[53] = 47; TestPlayBlocks[54] = 48; TestPlayBlocks[55] = 49;
                TestPlayBlocks[56] = 50; TestPlayBlocks[57] = 51; TestPlayBlocks[58] = 52;
                TestPlayBlocks[59] = 53; TestPlayBlocks[60] = 54; TestPlayBlocks[61] = 55;
                TestPlayBlocks[62] = 56; TestPlayBlocks[63] = 57; TestPlayBlocks[64] = 58;
                TestPlayBlocks[65] = 59;

                TestPlayBlocks[90] = 81; TestPlayBlocks[91] = 82; TestPlayBlocks[92] = 83;
                TestPlayBlocks[93] = 84; TestPlayBlocks[94] = 85; TestPlayBlocks[95] = 84;
                TestPlayBlocks[96] = 83; TestPlayBlocks[97] = 82;

                TestPlayBlocks[82] = 76; TestPlayBlocks[83] = 77; TestPlayBlocks[84] = 78;
                TestPlayBlocks[85] = 79; TestPlayBlocks[86] = 80; TestPlayBlocks[87] = 79;
                TestPlayBlocks[88] = 78; TestPlayBlocks[89] = 77;
            }
        }

        internal partial class tBlocks
        {
            private readonly short[] TestBlocks;

            internal short Get(short index)
            {
                // Indices outside 0..22122, including negatives, return 0 instead of reading the
                // array.
                if (index >= 0 && index <= 22122)
                    return TestBlocks[index];
                return 0;
            }

            internal void Set(short index, short value)
            {
                // Unlike Get, Set has no range guard, so an index outside the array throws.
                TestBlocks[index] = value;
            }
        }
    }
}
