/*
 * Holds lookup tables of short values and of pixel positions. The tBlocks methods switch fixed
 * slots of its table between two preset value sets: the light pair writes one group of slots and
 * the switch pair writes another. tTextArray maps a code from 0 to 255 to a small index, and
 * tBlockXY maps an index to an x/y pixel position laid out in 32-pixel steps. The text table fills
 * itself on construction, but the position table stays all (0,0) until Init is called.
 */
namespace DiamondCaves.gameEngine
{
    partial class dcXnaGfxArray
    {
        internal partial class tBlocks
        {
            internal tBlocks()
            {
                // Valid indices run from 0 to 22122, and every entry starts at zero.
                this.TestBlocks = new short[22123];

                this.Init();
            }

            /// <summary>
            /// LightOff resets the same slots, so a slot added here also needs a reset there.
            /// Within 5137–5169 this method skips 5143–5145, 5152–5154 and 5161–5162.
            /// </summary>
            internal void LightOn()
            {
                this.TestBlocks[21600] = 1131;
                this.TestBlocks[21601] = 1132;
                // Fills 16 consecutive slots with consecutive values, so slot 21602 gets 1103 and
                // slot 21617 gets 1118.
                for (short Index = 21602; Index <= 21617; Index += 1)
                {
                    this.TestBlocks[(int)Index] = (short)(1103 + (Index - 21602));
                }
                // Most of these slots come in pairs of equal values, with untouched gap slots
                // between the groups.
                this.TestBlocks[5137] = 1125;
                this.TestBlocks[5138] = 1125;
                this.TestBlocks[5139] = 1126;
                this.TestBlocks[5140] = 1126;
                this.TestBlocks[5141] = 1127;
                this.TestBlocks[5142] = 1127;
                this.TestBlocks[5146] = 1128;
                this.TestBlocks[5147] = 1128;
                this.TestBlocks[5148] = 1129;
                this.TestBlocks[5149] = 1129;
                this.TestBlocks[5150] = 1130;
                this.TestBlocks[5151] = 1130;
                this.TestBlocks[5155] = 1122;
                this.TestBlocks[5156] = 1122;
                this.TestBlocks[5157] = 1123;
                this.TestBlocks[5158] = 1123;
                this.TestBlocks[5159] = 1124;
                this.TestBlocks[5160] = 1124;
                this.TestBlocks[5163] = 1118;
                this.TestBlocks[5164] = 1119;
                this.TestBlocks[5165] = 1119;
                this.TestBlocks[5166] = 1120;
                this.TestBlocks[5167] = 1120;
                this.TestBlocks[5168] = 1121;
                this.TestBlocks[5169] = 1121;
                // Every third slot from 21102 to 21114 gets its own value, and LightOff sets these
                // five to 253 instead of 0.
                this.TestBlocks[21102] = 1134;
                this.TestBlocks[21105] = 1135;
                this.TestBlocks[21108] = 1136;
                this.TestBlocks[21111] = 1137;
                this.TestBlocks[21114] = 1138;
            }

            /// <summary>
            /// Sets the slots written by LightOn back to 0, except the five every-third slots,
            /// which become 253.
            /// </summary>
            internal void LightOff()
            {
                this.TestBlocks[21600] = 0;
                this.TestBlocks[21601] = 0;
                for (short Index = 21602; Index <= 21617; Index += 1)
                {
                    this.TestBlocks[(int)Index] = 0;
                }
                // Clears the whole span 5137–5169, including the gap slots LightOn leaves alone,
                // so all of them end up 0.
                for (short Index = 5137; Index <= 5169; Index += 1)
                {
                    this.TestBlocks[(int)Index] = 0;
                }
                this.TestBlocks[21102] = 253;
                this.TestBlocks[21105] = 253;
                this.TestBlocks[21108] = 253;
                this.TestBlocks[21111] = 253;
                this.TestBlocks[21114] = 253;
            }

            /// <summary>
            /// Writes the last three slots of the 22123-entry table. TurnSwitchOff writes the same
            /// slots, each value one lower: 1676, 1674 and 1678.
            /// </summary>
            internal void TurnSwitchOn()
            {
                this.TestBlocks[22120] = 1677;
                this.TestBlocks[22121] = 1675;
                this.TestBlocks[22122] = 1679;
            }

            internal void TurnSwitchOff()
            {
                this.TestBlocks[22120] = 1676;
                this.TestBlocks[22121] = 1674;
                this.TestBlocks[22122] = 1678;
            }
        }

        /// <summary>
        /// Lookup from a code from 0 to 255 to a small index, filled once by the constructor.
        /// </summary>
        internal class tTextArray
        {
            private readonly short[] TestTextArray;

            /// <summary>
            /// Indices 0–255 return the filled values and 256–22122 return 0, because Init never
            /// writes them. A negative index, or one above 22122, throws IndexOutOfRangeException.
            /// </summary>
            internal short Get(short index)
            {
                return this.TestTextArray[(int)index];
            }

            private void Init()
            {
                // Every code first gets 35, so any code not listed below falls back to 35. Code 63
                // is later set to 35 explicitly as well.
                for (short Index = 0; Index <= 255; Index += 1)
                {
                    this.TestTextArray[(int)Index] = 35;
                }
                this.TestTextArray[32] = 0;
                // Codes 97–122 and 65–90 pair up 32 apart, and both codes of a pair get the same
                // value from 1 to 26 in order. For example, 98 and 66 both give 2, and 122 and 90
                // both give 26.
                this.TestTextArray[97] = 1;
                this.TestTextArray[65] = 1;
                this.TestTextArray[98] = 2;
                this.TestTextArray[66] = 2;
                this.TestTextArray[99] = 3;
                this.TestTextArray[67] = 3;
                this.TestTextArray[100] = 4;
                this.TestTextArray[68] = 4;
                this.TestTextArray[101] = 5;
                this.TestTextArray[69] = 5;
                this.TestTextArray[102] = 6;
                this.TestTextArray[70] = 6;
                this.TestTextArray[103] = 7;
                this.TestTextArray[71] = 7;
                this.TestTextArray[104] = 8;
                this.TestTextArray[72] = 8;
                this.TestTextArray[105] = 9;
                this.TestTextArray[73] = 9;
                this.TestTextArray[106] = 10;
                this.TestTextArray[74] = 10;
                this.TestTextArray[107] = 11;
                this.TestTextArray[75] = 11;
                this.TestTextArray[108] = 12;
                this.TestTextArray[76] = 12;
                this.TestTextArray[109] = 13;
                this.TestTextArray[77] = 13;
                this.TestTextArray[110] = 14;
                this.TestTextArray[78] = 14;
                this.TestTextArray[111] = 15;
                this.TestTextArray[79] = 15;
                this.TestTextArray[112] = 16;
                this.TestTextArray[80] = 16;
                this.TestTextArray[113] = 17;
                this.TestTextArray[81] = 17;
                this.TestTextArray[114] = 18;
                this.TestTextArray[82] = 18;
                this.TestTextArray[115] = 19;
                this.TestTextArray[83] = 19;
                this.TestTextArray[116] = 20;
                this.TestTextArray[84] = 20;
                this.TestTextArray[117] = 21;
                this.TestTextArray[85] = 21;
                this.TestTextArray[118] = 22;
                this.TestTextArray[86] = 22;
                this.TestTextArray[119] = 23;
                this.TestTextArray[87] = 23;
                this.TestTextArray[120] = 24;
                this.TestTextArray[88] = 24;
                this.TestTextArray[121] = 25;
                this.TestTextArray[89] = 25;
                this.TestTextArray[122] = 26;
                this.TestTextArray[90] = 26;
                // Three more pairs, again 32 apart, get 27, 28 and 29.
                this.TestTextArray[228] = 27;
                this.TestTextArray[196] = 27;
                this.TestTextArray[246] = 28;
                this.TestTextArray[214] = 28;
                this.TestTextArray[252] = 29;
                this.TestTextArray[220] = 29;
                this.TestTextArray[46] = 30;
                this.TestTextArray[33] = 31;
                this.TestTextArray[58] = 32;
                this.TestTextArray[62] = 33;
                this.TestTextArray[60] = 34;
                this.TestTextArray[63] = 35;
                this.TestTextArray[169] = 36;
                this.TestTextArray[95] = 38;
                this.TestTextArray[94] = 37;
                this.TestTextArray[42] = 39;
                this.TestTextArray[43] = 40;
                this.TestTextArray[45] = 41;
                this.TestTextArray[39] = 42;
                this.TestTextArray[40] = 43;
                this.TestTextArray[41] = 44;
                // Codes 48–57 get 45–54, so each value is its code minus 3; for example, 52 gives
                // 49.
                this.TestTextArray[48] = 45;
                this.TestTextArray[49] = 46;
                this.TestTextArray[50] = 47;
                this.TestTextArray[51] = 48;
                this.TestTextArray[52] = 49;
                this.TestTextArray[53] = 50;
                this.TestTextArray[54] = 51;
                this.TestTextArray[55] = 52;
                this.TestTextArray[56] = 53;
                this.TestTextArray[57] = 54;
            }

            internal tTextArray()
            {
                // Sized at 22123 entries, though Init writes only the first 256.
                this.TestTextArray = new short[22123];

                this.Init();
            }
        }

        /// <summary>
        /// Pixel position of one 32-pixel cell.
        /// </summary>
        internal struct sBlockXY
        {
            internal int x;
            internal int y;
        }

        /// <summary>
        /// Table of 1717 cell positions, indices 0–1716.
        /// </summary>
        internal class tBlockXY
        {
            private readonly sBlockXY[] BlockXYArray;

            /// <summary>
            /// Returns the struct by value, so changing the result leaves the table unchanged.
            /// Every index gives (0,0) until Init has run.
            /// </summary>
            internal sBlockXY Get(short index)
            {
                return this.BlockXYArray[(int)index];
            }

            /// <summary>
            /// Lays the cells out in 512-pixel square sheets of 16 by 16 cells, four sheets across
            /// 2048 pixels, then starts a new row of sheets 512 pixels lower. For index i, x = (i
            /// mod 16)·32 + ((i / 256) mod 4)·512 and y = ((i / 16) mod 16)·32 + (i / 1024)·512.
            /// For example, 1716 is in sheet 6 at column 4, row 11, which gives x = 128 + 1024 =
            /// 1152 and y = 352 + 512 = 864.
            /// </summary>
            internal void Init()
            {
                int XStep = 0;
                int XStep2 = 0;
                int YStep = 0;
                int YStep2 = 0;
                for (short Index = 0; Index <= 1716; Index += 1)
                {
                    // XStep is the column offset inside a sheet, YStep2 the row offset inside it,
                    // XStep2 the sheet's x offset and YStep the sheet's y offset.
                    this.BlockXYArray[Index].x = XStep + XStep2;
                    this.BlockXYArray[Index].y = YStep2 + YStep;
                    XStep += 32;
                    // After 16 columns, XStep wraps to 0 and the row moves down 32 pixels.
                    if (XStep == 512)
                    {
                        XStep = 0;
                        YStep2 += 32;
                        // After 16 rows, the next sheet starts 512 pixels to the right. After four
                        // sheets, the nested wrap returns to the left edge and moves down 512
                        // pixels.
                        if (YStep2 == 512)
                        {
                            YStep2 = 0;
                            XStep2 += 512;
                            if (XStep2 == 2048)
                            {
                                XStep2 = 0;
                                YStep += 512;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Does not call Init, so callers must call Init before Get or every entry stays (0,0).
            /// Calling Init again rewrites the same values.
            /// </summary>
            internal tBlockXY()
            {
                this.BlockXYArray = new sBlockXY[1717];
            }
        }
    }
}
