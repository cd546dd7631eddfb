/*
 * Advances one map cell per call for four kinds of moving object: slime, magic wall, mole and
 * robot. Each Loop1 method classifies its own cell through dcTester.Special and the neighbours
 * through dcTester.Feld, then rewrites the cell's code in Map.fMap. When something moves, the
 * target cell is written through SetMap1 for upward and leftward steps and through SetMap0 for
 * downward and rightward ones; the matching Map2 value is copied or set, and in most branches the
 * new cell is flagged in SearchMap. Random choices come from rnd, and sounds are queued with
 * NewSoundVisible or NewSoundAlways. The robot also reads player positions, liveness and shields,
 * can mark a player dead, and then resets EndTime to 0.
 */
using System;
namespace DiamondCaves.gameEngine
{
internal partial class dcMap
{
        /// <summary>
        /// Steps one slime cell. The Special class of the cell picks the direction: class 72 draws
        /// one of four at random, while 73, 74, 75 and 76 fix it to up, right, down and left. Each
        /// direction then branches on the Feld class of the neighbour on that side. Class 83 moves
        /// the slime. A fixed list of fifteen classes hands the neighbour to SlimeContent, but only
        /// when the cell's own Feld class is 71. Any other class changes only the cell's own code.
        /// </summary>
        protected void Loop1Slime(int x, int y)
        {
            // G is the Special class of this cell and only selects the branch below. The codes
            // written later depend on a second, separate test: the Feld class of the same cell,
            // compared with 72 or 71.
            short
            G = dcTester.Special.Test(Map.fMap[x, y]);
            // Special classes other than 72 to 76 fall through this switch untouched, apart from
            // the sound queued after it.
            switch (G)
            {
                // Random-direction slime. Its four inner cases are the same blocks that classes 73
                // to 76 use on their own.
                case 72:
                    {
                        // Draws the direction for this call: 0 is up, 1 right, 2 down and 3 left.
                        // Only these four values have a case.
                        switch (rnd.NewInt(4))
                        {
                            case 0:
                                {
                                    // Neighbours are read through Map.Get, while the cell itself
                                    // is indexed straight into Map.fMap.
                                    switch (dcTester.Feld.Test(Map.Get(x, y - 1)))
                                    {
                                        // Feld class 83 above means the slime moves up. The target
                                        // cell gets its code through SetMap1, and this cell gets a
                                        // matching code. The pair is 6179 above and 6162 here when
                                        // the own Feld class is 72, otherwise 6018 and 6001.
                                        case 83:
                                            {
                                                // The own Feld test picks between the two code
                                                // pairs. Every branch of the slime code repeats this
                                                // 72-versus-other split for moves and blocks.
                                                if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                                {
                                                    SetMap1(x, y - 1, 6179);
                                                    Map.fMap[x, y] = 6162;
                                                }
                                                else
                                                {
                                                    SetMap1(x, y - 1, 6018);
                                                    Map.fMap[x, y] = 6001;
                                                }
                                                // The Map2 value travels with the slime into the new
                                                // cell, and that cell is flagged in SearchMap.
                                                Map2.Set(x, y - 1, Map2.fMap2[x, y]);
                                                SearchMap.Set(x, y - 1, true);
                                                break;
                                            }

                                        // These fifteen Feld classes get the same response in all
                                        // four directions. When the own Feld class is 71,
                                        // SlimeContent receives the neighbour's coordinates, then
                                        // this cell's coordinates, then a flag. The flag is false
                                        // for up and left and true for right and down. Otherwise
                                        // the cell becomes 6332.
                                        case 2:
                                        case 3:
                                        case 5:
                                        case 7:
                                        case 8:
                                        case 9:
                                        case 10:
                                        case 11:
                                        case 12:
                                        case 30:
                                        case 31:
                                        case 37:
                                        case 38:
                                        case 62:
                                        case 75:
                                            {
                                                // This tests for 71, not 72. A class-72 slime facing
                                                // one of these neighbours therefore takes the else
                                                // path.
                                                if (dcTester.Feld.Test(Map.fMap[x, y]) == 71)
                                                {
                                                    SlimeContent(x, y - 1, x, y, false);
                                                    // After SlimeContent, the upward direction leaves
                                                    // 6298 here. The other directions leave 6323 for
                                                    // right, 6307 for down and 6316 for left.
                                                    Map.fMap[x, y] = 6298;
                                                }
                                                else
                                                {
                                                    // 6332 is also the code a class-72 slime gets when
                                                    // fully blocked, so both blocked paths can end on
                                                    // the same value.
                                                    Map.fMap[x, y] = 6332;
                                                }

                                                break;
                                            }

                                        // Any other neighbour class stops the slime. Own Feld
                                        // class 72 gives 6332 and anything else gives 6137, and
                                        // this pair is the same in all four directions.
                                        default:
                                            {
                                                if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                                {
                                                    Map.fMap[x, y] = 6332;
                                                }
                                                else
                                                {
                                                    Map.fMap[x, y] = 6137;
                                                }

                                                break;
                                            }
                                    }

                                    break;
                                }

                            // Rightward version of the rules above. It reads x + 1 and writes the
                            // neighbour through SetMap0.
                            case 1:
                                {
                                    switch (dcTester.Feld.Test(Map.Get(x + 1, y)))
                                    {
                                        // Class 83 on the right moves the slime. The codes are
                                        // 6281 here and 6263 there for own Feld class 72,
                                        // otherwise 6120 and 6102.
                                        case 83:
                                            {
                                                if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                                {
                                                    Map.fMap[x, y] = 6281;
                                                    SetMap0(x + 1, y, 6263);
                                                }
                                                else
                                                {
                                                    Map.fMap[x, y] = 6120;
                                                    SetMap0(x + 1, y, 6102);
                                                }
                                                // Carries this cell's Map2 value into the cell the
                                                // slime moved into.
                                                Map2.Set(x + 1, y, Map2.fMap2[x, y]);
                                                break;
                                            }

                                        // Same fifteen classes as the upward case, with the same
                                        // 71 test.
                                        case 2:
                                        case 3:
                                        case 5:
                                        case 7:
                                        case 8:
                                        case 9:
                                        case 10:
                                        case 11:
                                        case 12:
                                        case 30:
                                        case 31:
                                        case 37:
                                        case 38:
                                        case 62:
                                        case 75:
                                            {
                                                if (dcTester.Feld.Test(Map.fMap[x, y]) == 71)
                                                {
                                                    // The true flag goes with a rightward neighbour, and
                                                    // SlimeContent again receives the neighbour first
                                                    // and this cell second.
                                                    SlimeContent(x + 1, y, x, y, true);
                                                    Map.fMap[x, y] = 6323;
                                                }
                                                else
                                                {
                                                    Map.fMap[x, y] = 6332;
                                                }

                                                break;
                                            }

                                        default:
                                            {
                                                if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                                {
                                                    Map.fMap[x, y] = 6332;
                                                }
                                                else
                                                {
                                                    Map.fMap[x, y] = 6137;
                                                }

                                                break;
                                            }
                                    }

                                    break;
                                }

                            // Downward version. It reads y + 1 and writes through SetMap0. Only
                            // this direction has an extra case, for Feld class 84.
                            case 2:
                                {
                                    switch (dcTester.Feld.Test(Map.Get(x, y + 1)))
                                    {
                                        // Class 83 below moves the slime. The codes are 6213 here
                                        // and 6195 below for own Feld class 72, otherwise 6052 and
                                        // 6034.
                                        case 83:
                                            {
                                                if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                                {
                                                    Map.fMap[x, y] = 6213;
                                                    SetMap0(x, y + 1, 6195);
                                                }
                                                else
                                                {
                                                    Map.fMap[x, y] = 6052;
                                                    SetMap0(x, y + 1, 6034);
                                                }
                                                Map2.Set(x, y + 1, Map2.fMap2[x, y]);
                                                SearchMap.Set(x, y + 1, true);
                                                break;
                                            }

                                        // Feld class 84 below gives the cell the same own code as
                                        // a real downward move, 6213 or 6052. The neighbour, Map2
                                        // and SearchMap are not touched.
                                        case 84:
                                            {
                                                // The same own Feld split as the move branch decides
                                                // which of the two codes applies.
                                                if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                                {
                                                    Map.fMap[x, y] = 6213;
                                                }
                                                else
                                                {
                                                    Map.fMap[x, y] = 6052;
                                                }

                                                break;
                                            }

                                        case 2:
                                        case 3:
                                        case 5:
                                        case 7:
                                        case 8:
                                        case 9:
                                        case 10:
                                        case 11:
                                        case 12:
                                        case 30:
                                        case 31:
                                        case 37:
                                        case 38:
                                        case 62:
                                        case 75:
                                            {
                                                if (dcTester.Feld.Test(Map.fMap[x, y]) == 71)
                                                {
                                                    // The downward handoff passes true, as the rightward
                                                    // one does, and then leaves 6307 here.
                                                    SlimeContent(x, y + 1, x, y, true);
                                                    Map.fMap[x, y] = 6307;
                                                }
                                                else
                                                {
                                                    Map.fMap[x, y] = 6332;
                                                }

                                                break;
                                            }

                                        default:
                                            {
                                                if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                                {
                                                    Map.fMap[x, y] = 6332;
                                                }
                                                else
                                                {
                                                    Map.fMap[x, y] = 6137;
                                                }

                                                break;
                                            }
                                    }

                                    break;
                                }

                            // Leftward version. It reads x - 1 and writes through SetMap1, like
                            // the upward direction.
                            case 3:
                                {
                                    switch (dcTester.Feld.Test(Map.Get(x - 1, y)))
                                    {
                                        // Class 83 on the left moves the slime. The codes are 6230
                                        // here and 6247 there for own Feld class 72, otherwise
                                        // 6069 and 6086.
                                        case 83:
                                            {
                                                if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                                {
                                                    Map.fMap[x, y] = 6230;
                                                    SetMap1(x - 1, y, 6247);
                                                }
                                                else
                                                {
                                                    Map.fMap[x, y] = 6069;
                                                    SetMap1(x - 1, y, 6086);
                                                }
                                                // Map2 moves left with the slime, and the new cell
                                                // is flagged in SearchMap.
                                                Map2.Set(x - 1, y, Map2.fMap2[x, y]);
                                                SearchMap.Set(x - 1, y, true);
                                                break;
                                            }

                                        case 2:
                                        case 3:
                                        case 5:
                                        case 7:
                                        case 8:
                                        case 9:
                                        case 10:
                                        case 11:
                                        case 12:
                                        case 30:
                                        case 31:
                                        case 37:
                                        case 38:
                                        case 62:
                                        case 75:
                                            {
                                                if (dcTester.Feld.Test(Map.fMap[x, y]) == 71)
                                                {
                                                    // The false flag matches the upward case, since up
                                                    // and left are the two directions that pass false.
                                                    SlimeContent(x - 1, y, x, y, false);
                                                    Map.fMap[x, y] = 6316;
                                                }
                                                else
                                                {
                                                    Map.fMap[x, y] = 6332;
                                                }

                                                break;
                                            }

                                        default:
                                            {
                                                if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                                {
                                                    Map.fMap[x, y] = 6332;
                                                }
                                                else
                                                {
                                                    Map.fMap[x, y] = 6137;
                                                }

                                                break;
                                            }
                                    }

                                    break;
                                }
                        }

                        // Ends the random-direction case, and control goes on to the closing
                        // sound.
                        break;
                    }

                // Special class 73 is the upward-only slime. Its body repeats the upward branch of
                // class 72 code for code, so changes to one should be mirrored in the other.
                case 73:
                    {
                        // Tests only the cell above, with no random draw.
                        switch (dcTester.Feld.Test(Map.Get(x, y - 1)))
                        {
                            case 83:
                                {
                                    if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                    {
                                        SetMap1(x, y - 1, 6179);
                                        Map.fMap[x, y] = 6162;
                                    }
                                    else
                                    {
                                        SetMap1(x, y - 1, 6018);
                                        Map.fMap[x, y] = 6001;
                                    }
                                    Map2.Set(x, y - 1, Map2.fMap2[x, y]);
                                    SearchMap.Set(x, y - 1, true);
                                    break;
                                }

                            case 2:
                            case 3:
                            case 5:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 30:
                            case 31:
                            case 37:
                            case 38:
                            case 62:
                            case 75:
                                {
                                    if (dcTester.Feld.Test(Map.fMap[x, y]) == 71)
                                    {
                                        SlimeContent(x, y - 1, x, y, false);
                                        Map.fMap[x, y] = 6298;
                                    }
                                    else
                                    {
                                        Map.fMap[x, y] = 6332;
                                    }

                                    break;
                                }

                            default:
                                {
                                    if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                    {
                                        Map.fMap[x, y] = 6332;
                                    }
                                    else
                                    {
                                        Map.fMap[x, y] = 6137;
                                    }

                                    break;
                                }
                        }

                        break;
                    }

                // Class 74 repeats the rightward branch of class 72 unchanged.
                case 74:
                    {
                        // Tests only the cell to the right.
                        switch (dcTester.Feld.Test(Map.Get(x + 1, y)))
                        {
                            case 83:
                                {
                                    if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                    {
                                        Map.fMap[x, y] = 6281;
                                        SetMap0(x + 1, y, 6263);
                                    }
                                    else
                                    {
                                        Map.fMap[x, y] = 6120;
                                        SetMap0(x + 1, y, 6102);
                                    }
                                    Map2.Set(x + 1, y, Map2.fMap2[x, y]);
                                    break;
                                }

                            case 2:
                            case 3:
                            case 5:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 30:
                            case 31:
                            case 37:
                            case 38:
                            case 62:
                            case 75:
                                {
                                    if (dcTester.Feld.Test(Map.fMap[x, y]) == 71)
                                    {
                                        SlimeContent(x + 1, y, x, y, true);
                                        Map.fMap[x, y] = 6323;
                                    }
                                    else
                                    {
                                        Map.fMap[x, y] = 6332;
                                    }

                                    break;
                                }

                            default:
                                {
                                    if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                    {
                                        Map.fMap[x, y] = 6332;
                                    }
                                    else
                                    {
                                        Map.fMap[x, y] = 6137;
                                    }

                                    break;
                                }
                        }

                        break;
                    }

                // Class 75 repeats the downward branch, including the class 84 case that only
                // downward movement has.
                case 75:
                    {
                        // Tests only the cell below.
                        switch (dcTester.Feld.Test(Map.Get(x, y + 1)))
                        {
                            case 83:
                                {
                                    if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                    {
                                        Map.fMap[x, y] = 6213;
                                        SetMap0(x, y + 1, 6195);
                                    }
                                    else
                                    {
                                        Map.fMap[x, y] = 6052;
                                        SetMap0(x, y + 1, 6034);
                                    }
                                    Map2.Set(x, y + 1, Map2.fMap2[x, y]);
                                    SearchMap.Set(x, y + 1, true);
                                    break;
                                }

                            // As in the random case, a class 84 neighbour below changes only this
                            // cell's code.
                            case 84:
                                {
                                    if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                    {
                                        Map.fMap[x, y] = 6213;
                                    }
                                    else
                                    {
                                        Map.fMap[x, y] = 6052;
                                    }

                                    break;
                                }

                            case 2:
                            case 3:
                            case 5:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 30:
                            case 31:
                            case 37:
                            case 38:
                            case 62:
                            case 75:
                                {
                                    if (dcTester.Feld.Test(Map.fMap[x, y]) == 71)
                                    {
                                        SlimeContent(x, y + 1, x, y, true);
                                        Map.fMap[x, y] = 6307;
                                    }
                                    else
                                    {
                                        Map.fMap[x, y] = 6332;
                                    }

                                    break;
                                }

                            default:
                                {
                                    if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                    {
                                        Map.fMap[x, y] = 6332;
                                    }
                                    else
                                    {
                                        Map.fMap[x, y] = 6137;
                                    }

                                    break;
                                }
                        }

                        break;
                    }

                // Class 76 repeats the leftward branch of class 72.
                case 76:
                    {
                        // Tests only the cell to the left.
                        switch (dcTester.Feld.Test(Map.Get(x - 1, y)))
                        {
                            case 83:
                                {
                                    if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                    {
                                        Map.fMap[x, y] = 6230;
                                        SetMap1(x - 1, y, 6247);
                                    }
                                    else
                                    {
                                        Map.fMap[x, y] = 6069;
                                        SetMap1(x - 1, y, 6086);
                                    }
                                    Map2.Set(x - 1, y, Map2.fMap2[x, y]);
                                    SearchMap.Set(x - 1, y, true);
                                    break;
                                }

                            case 2:
                            case 3:
                            case 5:
                            case 7:
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 30:
                            case 31:
                            case 37:
                            case 38:
                            case 62:
                            case 75:
                                {
                                    if (dcTester.Feld.Test(Map.fMap[x, y]) == 71)
                                    {
                                        SlimeContent(x - 1, y, x, y, false);
                                        Map.fMap[x, y] = 6316;
                                    }
                                    else
                                    {
                                        Map.fMap[x, y] = 6332;
                                    }

                                    break;
                                }

                            default:
                                {
                                    if (dcTester.Feld.Test(Map.fMap[x, y]) == 72)
                                    {
                                        Map.fMap[x, y] = 6332;
                                    }
                                    else
                                    {
                                        Map.fMap[x, y] = 6137;
                                    }

                                    break;
                                }
                        }

                        break;
                    }
            }

            // Runs on every call. This includes cells whose Special class matched no case and
            // slimes that did not move, because every path above ends with a break out of the
            // switch.
            NewSoundVisible(36, x, y);
        }
        /// <summary>
        /// Animates a magic-wall cell, but only while WallActive is set. The code counts up by one
        /// per call and wraps inside two bands: 3807 returns to 3800 and 3907 returns to 3900. For
        /// example, 3805 becomes 3806, then 3807, then 3800. No neighbour is read or written.
        /// </summary>
        protected void Loop1MagicWall(int x, int y)
        {
            // When WallActive is false the cell keeps its code and no sound is queued.
            if (WallActive)
            {
                // The wrap checks must come before the increment. Without them, 3807 would step to
                // 3808 and leave the band.
                if (Map.fMap[x, y] == 3807)
                {
                    Map.fMap[x, y] = 3800;
                }
                else if (Map.fMap[x, y] == 3907)
                {
                    Map.fMap[x, y] = 3900;
                }
                else
                {
                    // Every code other than the two band ends is simply incremented. Where it
                    // stays in range therefore depends on the value the cell already holds.
                    Map.fMap[x, y]++;
                }

                // Sound 10 is queued on each active call, once per wall cell processed.
                NewSoundVisible(10, x, y);
            }
        }
        /// <summary>
        /// Steps one mole cell. Special classes 46 to 48 look up, 49 to 51 down, 52 to 54 left and
        /// 55 to 57 right. In each group the neighbour on that side is tested in a fixed order.
        /// First comes a move into it. Next, Feld class 44 or 45 there is turned into another code.
        /// For the downward group, class 84 stops the mole. Otherwise the cell only gets a new
        /// code. The first class of each group picks that code with a random draw, and the other
        /// two use a fixed code.
        /// </summary>
        protected void Loop1Mole(int x, int y)
        {
            // Special classes outside 46 to 57 match no case, so the cell is left as it is and no
            // sound is queued.
            switch (dcTester.Special.Test(Map.fMap[x, y]))
            {
                // Upward group, first class: it has the random fallback.
                case 46:
                    {
                        // Feld class 83 above means the mole moves up. It leaves 4601 here and
                        // 4610 above through SetMap1, and the upper cell is flagged in SearchMap.
                        // Map2 is not copied for mole moves.
                        if (dcTester.Feld.Test(Map.Get(x, y - 1)) == 83)
                        {
                            Map.fMap[x, y] = 4601;
                            SetMap1(x, y - 1, 4610);
                            SearchMap.Set(x, y - 1, true);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x, y - 1)) == 44)
                        {
                            // Class 44 above becomes 3311 and the mole cell becomes 4763. Sound 23
                            // is queued here, and sound 19 is queued again at the end of the case.
                            Map.fMap[x, y] = 4763;
                            SetMap1(x, y - 1, 3311);
                            SearchMap.Set(x, y - 1, true);
                            NewSoundVisible(23, x, y);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x, y - 1)) == 45)
                        {
                            // Class 45 above becomes 3611 with the same 4763 here, so only the
                            // neighbour's new code differs from the class 44 branch.
                            Map.fMap[x, y] = 4763;
                            SetMap1(x, y - 1, 3611);
                            SearchMap.Set(x, y - 1, true);
                            NewSoundVisible(23, x, y);
                        }
                        else if (rnd.NewInt(2) == 0)
                        {
                            // The upward mole is blocked, and a coin flip picks which side to
                            // test. On 0 the right neighbour is checked: class 83 there gives
                            // 4673, anything else 4736. On 1 the left neighbour is checked: class
                            // 83 there gives 4736, anything else 4673. So if only the right side
                            // is class 83, the result is 4673 on either draw.
                            if (dcTester.Feld.Test(Map.Get(x + 1, y)) == 83)
                            {
                                Map.fMap[x, y] = 4673;
                            }
                            else
                            {
                                Map.fMap[x, y] = 4736;
                            }
                        }
                        else if (dcTester.Feld.Test(Map.Get(x - 1, y)) == 83)
                        {
                            // A free left side gives 4736, the same code that draw 0 gives when
                            // the right side is not free.
                            Map.fMap[x, y] = 4736;
                        }
                        else
                        {
                            Map.fMap[x, y] = 4673;
                        }

                        // Sound 19 is queued for every outcome in this group, move or not.
                        NewSoundVisible(19, x, y);
                        break;
                    }

                // Class 47 follows 46 through the move and conversion tests. When blocked, it
                // always takes 4673, with no draw and no side check.
                case 47:
                    {
                        if (dcTester.Feld.Test(Map.Get(x, y - 1)) == 83)
                        {
                            Map.fMap[x, y] = 4601;
                            SetMap1(x, y - 1, 4610);
                            SearchMap.Set(x, y - 1, true);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x, y - 1)) == 44)
                        {
                            Map.fMap[x, y] = 4763;
                            SetMap1(x, y - 1, 3311);
                            SearchMap.Set(x, y - 1, true);
                            NewSoundVisible(23, x, y);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x, y - 1)) == 45)
                        {
                            Map.fMap[x, y] = 4763;
                            SetMap1(x, y - 1, 3611);
                            SearchMap.Set(x, y - 1, true);
                            NewSoundVisible(23, x, y);
                        }
                        else
                        {
                            // Fixed fallback for class 47. It is one of the two codes that class
                            // 46 chooses between.
                            Map.fMap[x, y] = 4673;
                        }

                        NewSoundVisible(19, x, y);
                        break;
                    }

                // Class 48 follows the same tests, with 4736 as its fixed fallback.
                case 48:
                    {
                        if (dcTester.Feld.Test(Map.Get(x, y - 1)) == 83)
                        {
                            Map.fMap[x, y] = 4601;
                            SetMap1(x, y - 1, 4610);
                            SearchMap.Set(x, y - 1, true);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x, y - 1)) == 44)
                        {
                            Map.fMap[x, y] = 4763;
                            SetMap1(x, y - 1, 3311);
                            SearchMap.Set(x, y - 1, true);
                            NewSoundVisible(23, x, y);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x, y - 1)) == 45)
                        {
                            Map.fMap[x, y] = 4763;
                            SetMap1(x, y - 1, 3611);
                            SearchMap.Set(x, y - 1, true);
                            NewSoundVisible(23, x, y);
                        }
                        else
                        {
                            Map.fMap[x, y] = 4736;
                        }

                        NewSoundVisible(19, x, y);
                        break;
                    }

                // Downward group. Class 83 below moves the mole through SetMap0, leaving 4628 here
                // and 4618 below.
                case 49:
                    {
                        if (dcTester.Feld.Test(Map.Get(x, y + 1)) == 83)
                        {
                            Map.fMap[x, y] = 4628;
                            SetMap0(x, y + 1, 4618);
                            SearchMap.Set(x, y + 1, true);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x, y + 1)) == 44)
                        {
                            // Classes 44 and 45 below become 3310 and 3610, with 4772 here. The
                            // upward group writes 3311 and 3611 for the same classes.
                            Map.fMap[x, y] = 4772;
                            SetMap0(x, y + 1, 3310);
                            SearchMap.Set(x, y + 1, true);
                            NewSoundVisible(23, x, y);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x, y + 1)) == 45)
                        {
                            Map.fMap[x, y] = 4772;
                            SetMap0(x, y + 1, 3610);
                            SearchMap.Set(x, y + 1, true);
                            NewSoundVisible(23, x, y);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x, y + 1)) == 84)
                        {
                            // Feld class 84 below stops the mole with the same own code as a move,
                            // 4628, and queues sound 22. The lower cell is left untouched.
                            Map.fMap[x, y] = 4628;
                            NewSoundVisible(22, x, y);
                        }
                        else if (rnd.NewInt(2) == 0)
                        {
                            // Blocked below, the draw mirrors class 46 with the sides swapped. On
                            // 0 the left neighbour is tested: class 83 gives 4691, otherwise 4718.
                            // On 1 the right neighbour is tested: class 83 gives 4718, otherwise
                            // 4691.
                            if (dcTester.Feld.Test(Map.Get(x - 1, y)) == 83)
                            {
                                Map.fMap[x, y] = 4691;
                            }
                            else
                            {
                                Map.fMap[x, y] = 4718;
                            }
                        }
                        else if (dcTester.Feld.Test(Map.Get(x + 1, y)) == 83)
                        {
                            // A free right side gives 4718, matching what draw 0 gives when the
                            // left side is not free.
                            Map.fMap[x, y] = 4718;
                        }
                        else
                        {
                            Map.fMap[x, y] = 4691;
                        }

                        NewSoundVisible(19, x, y);
                        break;
                    }

                // Class 51 repeats the downward tests, including the 84 stop. It falls back to
                // 4718 without a draw.
                case 51:
                    {
                        if (dcTester.Feld.Test(Map.Get(x, y + 1)) == 83)
                        {
                            Map.fMap[x, y] = 4628;
                            SetMap0(x, y + 1, 4618);
                            SearchMap.Set(x, y + 1, true);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x, y + 1)) == 44)
                        {
                            Map.fMap[x, y] = 4772;
                            SetMap0(x, y + 1, 3310);
                            SearchMap.Set(x, y + 1, true);
                            NewSoundVisible(23, x, y);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x, y + 1)) == 45)
                        {
                            Map.fMap[x, y] = 4772;
                            SetMap0(x, y + 1, 3610);
                            SearchMap.Set(x, y + 1, true);
                            NewSoundVisible(23, x, y);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x, y + 1)) == 84)
                        {
                            Map.fMap[x, y] = 4628;
                            NewSoundVisible(22, x, y);
                        }
                        else
                        {
                            // Fixed fallback for class 51.
                            Map.fMap[x, y] = 4718;
                        }
                        NewSoundVisible(19, x, y);
                        break;
                    }

                // Class 50 is identical to 51 except that its fixed fallback is 4691.
                case 50:
                    {
                        if (dcTester.Feld.Test(Map.Get(x, y + 1)) == 83)
                        {
                            Map.fMap[x, y] = 4628;
                            SetMap0(x, y + 1, 4618);
                            SearchMap.Set(x, y + 1, true);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x, y + 1)) == 44)
                        {
                            Map.fMap[x, y] = 4772;
                            SetMap0(x, y + 1, 3310);
                            SearchMap.Set(x, y + 1, true);
                            NewSoundVisible(23, x, y);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x, y + 1)) == 45)
                        {
                            Map.fMap[x, y] = 4772;
                            SetMap0(x, y + 1, 3610);
                            SearchMap.Set(x, y + 1, true);
                            NewSoundVisible(23, x, y);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x, y + 1)) == 84)
                        {
                            Map.fMap[x, y] = 4628;
                            NewSoundVisible(22, x, y);
                        }
                        else
                        {
                            Map.fMap[x, y] = 4691;
                        }

                        NewSoundVisible(19, x, y);
                        break;
                    }

                // Leftward group. The tests below apply to classes 52, 53 and 54.
                case 52:
                    {
                        // This test uses >= 83, so Feld class 84 or any higher class on the left
                        // also lets the mole move. The move leaves 4637 here and 4646 there
                        // through SetMap1.
                        if (dcTester.Feld.Test(Map.Get(x - 1, y)) >= 83)
                        {
                            Map.fMap[x, y] = 4637;
                            SetMap1(x - 1, y, 4646);
                            SearchMap.Set(x - 1, y, true);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x - 1, y)) == 44)
                        {
                            // Classes 44 and 45 on the left become 3311 or 3611, the same codes
                            // the upward group writes, with 4745 here.
                            Map.fMap[x, y] = 4745;
                            SetMap1(x - 1, y, 3311);
                            SearchMap.Set(x - 1, y, true);
                            NewSoundVisible(23, x, y);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x - 1, y)) == 45)
                        {
                            Map.fMap[x, y] = 4745;
                            SetMap1(x - 1, y, 3611);
                            SearchMap.Set(x - 1, y, true);
                            NewSoundVisible(23, x, y);
                        }
                        else if (rnd.NewInt(2) == 0)
                        {
                            // Blocked on the left, the draw picks the side. On 0 the cell below is
                            // tested with >= 83: 4727 if it passes, 4700 if not. On 1 the cell
                            // above is tested with == 83: 4700 if it matches, 4727 if not.
                            if (dcTester.Feld.Test(Map.Get(x, y + 1)) >= 83)
                            {
                                Map.fMap[x, y] = 4727;
                            }
                            else
                            {
                                Map.fMap[x, y] = 4700;
                            }
                        }
                        else if (dcTester.Feld.Test(Map.Get(x, y - 1)) == 83)
                        {
                            // A class 83 cell above gives 4700, the code draw 0 gives when the
                            // cell below is not free.
                            Map.fMap[x, y] = 4700;
                        }
                        else
                        {
                            Map.fMap[x, y] = 4727;
                        }

                        NewSoundVisible(19, x, y);
                        break;
                    }

                // Class 54 repeats the leftward tests and falls back to 4727 without a draw.
                case 54:
                    {
                        if (dcTester.Feld.Test(Map.Get(x - 1, y)) >= 83)
                        {
                            Map.fMap[x, y] = 4637;
                            SetMap1(x - 1, y, 4646);
                            SearchMap.Set(x - 1, y, true);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x - 1, y)) == 44)
                        {
                            Map.fMap[x, y] = 4745;
                            SetMap1(x - 1, y, 3311);
                            SearchMap.Set(x - 1, y, true);
                            NewSoundVisible(23, x, y);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x - 1, y)) == 45)
                        {
                            Map.fMap[x, y] = 4745;
                            SetMap1(x - 1, y, 3611);
                            SearchMap.Set(x - 1, y, true);
                            NewSoundVisible(23, x, y);
                        }
                        else
                        {
                            // Fixed fallback for class 54.
                            Map.fMap[x, y] = 4727;
                        }
                        NewSoundVisible(19, x, y);
                        break;
                    }

                // Class 53 is identical to 54 except that its fallback is 4700.
                case 53:
                    {
                        if (dcTester.Feld.Test(Map.Get(x - 1, y)) >= 83)
                        {
                            Map.fMap[x, y] = 4637;
                            SetMap1(x - 1, y, 4646);
                            SearchMap.Set(x - 1, y, true);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x - 1, y)) == 44)
                        {
                            Map.fMap[x, y] = 4745;
                            SetMap1(x - 1, y, 3311);
                            SearchMap.Set(x - 1, y, true);
                            NewSoundVisible(23, x, y);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x - 1, y)) == 45)
                        {
                            Map.fMap[x, y] = 4745;
                            SetMap1(x - 1, y, 3611);
                            SearchMap.Set(x - 1, y, true);
                            NewSoundVisible(23, x, y);
                        }
                        else
                        {
                            // Fixed fallback for class 53.
                            Map.fMap[x, y] = 4700;
                        }

                        NewSoundVisible(19, x, y);
                        break;
                    }

                // Rightward group, first class. Moves go through SetMap0, leaving 4664 here and
                // 4654 on the right.
                case 55:
                    {
                        // Class 55 tests == 83 here, while classes 56 and 57 test >= 83. So a
                        // class 84 neighbour on the right lets only those two move.
                        if (dcTester.Feld.Test(Map.Get(x + 1, y)) == 83)
                        {
                            Map.fMap[x, y] = 4664;
                            SetMap0(x + 1, y, 4654);
                            SearchMap.Set(x + 1, y, true);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x + 1, y)) == 44)
                        {
                            // Classes 44 and 45 on the right become 3310 or 3610, with 4754 here.
                            // In this group sound 23 is queued at the neighbour's position, not
                            // the mole's.
                            Map.fMap[x, y] = 4754;
                            SetMap0(x + 1, y, 3310);
                            NewSoundVisible(23, x + 1, y);
                            SearchMap.Set(x + 1, y, true);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x + 1, y)) == 45)
                        {
                            Map.fMap[x, y] = 4754;
                            SetMap0(x + 1, y, 3610);
                            NewSoundVisible(23, x + 1, y);
                            SearchMap.Set(x + 1, y, true);
                        }
                        else if (rnd.NewInt(2) == 0)
                        {
                            // Blocked on the right, the draw picks the side. On 0 the cell above
                            // is tested with == 83: 4709 if it matches, otherwise 4682. On 1 the
                            // cell below is tested with >= 83: 4682 if it passes, otherwise 4709.
                            if (dcTester.Feld.Test(Map.Get(x, y - 1)) == 83)
                            {
                                Map.fMap[x, y] = 4709;
                            }
                            else
                            {
                                Map.fMap[x, y] = 4682;
                            }
                        }
                        else if (dcTester.Feld.Test(Map.Get(x, y + 1)) >= 83)
                        {
                            // A free cell below gives 4682, matching what draw 0 gives when the
                            // cell above is not class 83.
                            Map.fMap[x, y] = 4682;
                        }
                        else
                        {
                            Map.fMap[x, y] = 4709;
                        }

                        NewSoundVisible(19, x, y);
                        break;
                    }

                // Class 56 uses >= 83 for its move test and falls back to 4709.
                case 56:
                    {
                        // Any Feld class of 83 or above on the right takes the move branch.
                        if (dcTester.Feld.Test(Map.Get(x + 1, y)) >= 83)
                        {
                            Map.fMap[x, y] = 4664;
                            SetMap0(x + 1, y, 4654);
                            SearchMap.Set(x + 1, y, true);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x + 1, y)) == 44)
                        {
                            Map.fMap[x, y] = 4754;
                            SetMap0(x + 1, y, 3310);
                            NewSoundVisible(23, x + 1, y);
                            SearchMap.Set(x + 1, y, true);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x + 1, y)) == 45)
                        {
                            Map.fMap[x, y] = 4754;
                            SetMap0(x + 1, y, 3610);
                            NewSoundVisible(23, x + 1, y);
                            SearchMap.Set(x + 1, y, true);
                        }
                        else
                        {
                            // Fixed fallback for class 56.
                            Map.fMap[x, y] = 4709;
                        }

                        NewSoundVisible(19, x, y);
                        break;
                    }

                // Class 57 matches 56 except that it falls back to 4682.
                case 57:
                    {
                        if (dcTester.Feld.Test(Map.Get(x + 1, y)) >= 83)
                        {
                            Map.fMap[x, y] = 4664;
                            SetMap0(x + 1, y, 4654);
                            SearchMap.Set(x + 1, y, true);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x + 1, y)) == 44)
                        {
                            Map.fMap[x, y] = 4754;
                            SetMap0(x + 1, y, 3310);
                            NewSoundVisible(23, x + 1, y);
                            SearchMap.Set(x + 1, y, true);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x + 1, y)) == 45)
                        {
                            Map.fMap[x, y] = 4754;
                            SetMap0(x + 1, y, 3610);
                            NewSoundVisible(23, x + 1, y);
                            SearchMap.Set(x + 1, y, true);
                        }
                        else
                        {
                            // Fixed fallback for class 57.
                            Map.fMap[x, y] = 4682;
                        }

                        NewSoundVisible(19, x, y);
                        break;
                    }
            }
        }
        /// <summary>
        /// Steps one robot cell. Special class 30 only resets the cell to 4973. Class 29 first
        /// fixes a target, then on a coin flip tries one vertical step toward it, otherwise one
        /// horizontal step. A step into Feld class 83 moves the robot. A step into class 19 or 20
        /// meets a player, who may be killed. Most other outcomes leave the robot as 4973, and a
        /// failed kill test leaves it unchanged.
        /// </summary>
        protected void Loop1Robot(int x, int y)
        {
            // Special classes other than 29 and 30 leave the cell untouched.
            switch (dcTester.Special.Test(Map.fMap[x, y]))
            {
                case 29:
                    {
                        // -99999 is the no-target value throughout. It is assigned when no player
                        // can be chosen, and every later check compares against it. Distance1 and
                        // Distance2 stay 0 unless both players were compared for the X target.
                        int Distance1 = 0;
                        int Distance2 = 0;
                        int DestX = 0;
                        int DestY = 0;
                        // A RobotX above -99999 overrides player tracking for X, and the wrap
                        // adjustment below is then skipped.
                        if (RobotX > -99999)
                        {
                            DestX = RobotX;
                        }
                        else
                        {
                            // With numPlayer equal to 1, the nearer of two living players is
                            // chosen by Manhattan distance, with ties going to player 1. With any
                            // other numPlayer, only player 1 is considered.
                            if (numPlayer == 1)
                            {
                                if (PlayerAlive(2))
                                {
                                    if (PlayerAlive(1))
                                    {
                                        // Example: a robot at (5,5), player 1 at (9,5) and player
                                        // 2 at (5,7) give distances 4 and 2, so player 2 becomes
                                        // the target.
                                        Distance1 = Math.Abs(PlayerX(1) - x) + Math.Abs(PlayerY(1) - y);
                                        Distance2 = Math.Abs(PlayerX(2) - x) + Math.Abs(PlayerY(2) - y);
                                        if (Distance2 < Distance1)
                                        {
                                            DestX = PlayerX(2);
                                        }
                                        else
                                        {
                                            DestX = PlayerX(1);
                                        }
                                    }
                                    else
                                    {
                                        // Only player 2 is alive, so player 2 is the target with
                                        // no distance check.
                                        DestX = PlayerX(2);
                                    }
                                }
                                else if (PlayerAlive(1))
                                {
                                    DestX = PlayerX(1);
                                }
                                else
                                {
                                    // No living player leaves X at the no-target value, and the
                                    // robot will only reset to 4973.
                                    DestX = -99999;
                                }
                            }
                            else if (PlayerAlive(1))
                            {
                                DestX = PlayerX(1);
                            }
                            else
                            {
                                DestX = -99999;
                            }

                            // On a horizontally wrapping map, the target X is shifted by
                            // Map.fMapWidthPlus when that shortens the gap. The bool & evaluates
                            // both sides, which is harmless here because both are plain reads.
                            if (DestX > -99999 & Map.infiniteH)
                            {
                                // Example: with Map.fMapWidthPlus 40, x = 2 and DestX = 38, |2 -
                                // 38| = 36 is more than |2 - 38 + 40| = 4. DestX becomes -2, and
                                // the robot heads left across the edge.
                                if (Math.Abs(x - DestX) > Math.Abs(x - DestX + Map.fMapWidthPlus))
                                {
                                    DestX -= Map.fMapWidthPlus;
                                }
                                else if (Math.Abs(x - DestX) > Math.Abs(x - DestX - Map.fMapWidthPlus))
                                {
                                    DestX += Map.fMapWidthPlus;
                                }
                            }
                        }

                        // Y is only resolved when an X target exists. Otherwise the robot simply
                        // becomes 4973.
                        if (DestX > -99999)
                        {
                            // RobotY overrides the Y target in the same way. If RobotX was set but
                            // RobotY was not, both distances are still 0, so the comparison below
                            // picks player 1 whenever both are alive.
                            if (RobotY > -99999)
                            {
                                DestY = RobotY;
                            }
                            else
                            {
                                // Repeats the X player choice, so X and Y normally come from the
                                // same player.
                                if (numPlayer == 1)
                                {
                                    if (PlayerAlive(2))
                                    {
                                        if (PlayerAlive(1))
                                        {
                                            if (Distance2 < Distance1)
                                            {
                                                DestY = PlayerY(2);
                                            }
                                            else
                                            {
                                                DestY = PlayerY(1);
                                            }
                                        }
                                        else
                                        {
                                            DestY = PlayerY(2);
                                        }
                                    }
                                    else if (PlayerAlive(1))
                                    {
                                        DestY = PlayerY(1);
                                    }
                                    else
                                    {
                                        DestY = -99999;
                                    }
                                }
                                else if (PlayerAlive(1))
                                {
                                    DestY = PlayerY(1);
                                }
                                else
                                {
                                    DestY = -99999;
                                }

                                // Vertical wrap works like the horizontal one, using
                                // Map.fMapHeightPlus and Map.infiniteV.
                                if (DestY > -99999 & Map.infiniteV)
                                {
                                    if (Math.Abs(y - DestY) > Math.Abs(y - DestY + Map.fMapHeightPlus))
                                    {
                                        DestY -= Map.fMapHeightPlus;
                                    }
                                    else if (Math.Abs(y - DestY) > Math.Abs(y - DestY - Map.fMapHeightPlus))
                                    {
                                        DestY += Map.fMapHeightPlus;
                                    }
                                }
                            }

                            // FOUND holds the Feld class of the one neighbour tested this call.
                            short FOUND;
                            // A draw of 0 tries only the vertical axis, and a draw of 1 only the
                            // horizontal one. A robot already level with its target on the drawn
                            // axis waits that call, even if the other axis still differs.
                            if (rnd.NewInt(2) == 0)
                            {
                                if (y > DestY)
                                {
                                    // Moving up, because the target row is above.
                                    FOUND = dcTester.Feld.Test(Map.Get(x, y - 1));
                                    // Class 83 above moves the robot: it leaves 4901 here and 4910
                                    // above through SetMap1, flags the new cell and queues sound
                                    // 6.
                                    if (FOUND == 83)
                                    {
                                        Map.fMap[x, y] = 4901;
                                        SetMap1(x, y - 1, 4910);
                                        SearchMap.Set(x, y - 1, true);
                                        NewSoundVisible(6, x, y);
                                        break;
                                    }
                                    else if (FOUND == 19 || FOUND == 20)
                                    {
                                        // Classes 19 and 20 are treated as a player cell. Map2
                                        // there gives the number passed to PlayerShield and
                                        // SetPlayerAlive.
                                        int nx = Map2.Get(x, y - 1);
                                        if (PlayerShield(nx))
                                        {
                                            // A shielded player stops the robot as 4973, and the
                                            // player's cell is not changed.
                                            Map.fMap[x, y] = 4973;
                                            break;
                                        }
                                        else if (Map.Get(x, y - 1) != 0 && Map.Get(x, y - 1) != 20003)
                                        {
                                            // The kill only goes ahead when the player cell's Map
                                            // code is 0 or 20003. For any other code the case ends
                                            // here with the robot cell untouched.
                                            break;
                                        }
                                        else
                                        {
                                            // Kill: the robot takes the same code as a plain
                                            // upward move. The player's cell becomes 2163 with
                                            // Map2 20000, and the player is marked dead. Sound 30
                                            // plays regardless of visibility, and EndTime is reset
                                            // to 0.
                                            Map.fMap[x, y] = 4901;
                                            SetMap1(x, y - 1, 2163);
                                            Map2.Set(x, y - 1, 20000);
                                            SetPlayerAlive(nx, false);
                                            NewSoundAlways(30);
                                            SearchMap.Set(x, y - 1, true);
                                            EndTime = 0;
                                            break;
                                        }
                                    }

                                    // Any other class above stops the robot as 4973.
                                    Map.fMap[x, y] = 4973;
                                    break;
                                }
                                else if (y < DestY)
                                {
                                    // Moving down, because the target row is below.
                                    FOUND = dcTester.Feld.Test(Map.Get(x, y + 1));
                                    // Class 83 below gives 4928 here and 4918 below through
                                    // SetMap0.
                                    if (FOUND == 83)
                                    {
                                        Map.fMap[x, y] = 4928;
                                        SetMap0(x, y + 1, 4918);
                                        NewSoundVisible(6, x, y);
                                        SearchMap.Set(x, y + 1, true);
                                        break;
                                    }
                                    else if (FOUND == 19 || FOUND == 20)
                                    {
                                        // Same shield and Map-code tests as the upward player
                                        // case.
                                        int nx = Map2.Get(x, y + 1);
                                        if (PlayerShield(nx))
                                        {
                                            Map.fMap[x, y] = 4973;
                                            break;
                                        }
                                        else if (Map.Get(x, y + 1) != 0 && Map.Get(x, y + 1) != 20003)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            // A downward kill writes 2162 rather than 2163,
                                            // matching the SetMap0 side.
                                            Map.fMap[x, y] = 4928;
                                            SetMap0(x, y + 1, 2162);
                                            Map2.Set(x, y + 1, 20000);
                                            SetPlayerAlive(nx, false);
                                            NewSoundAlways(30);
                                            SearchMap.Set(x, y + 1, true);
                                            EndTime = 0;
                                            break;
                                        }
                                    }
                                    else if (FOUND == 84)
                                    {
                                        // Feld class 84 below sets 4928 and queues sound 22
                                        // without moving anything, as in the mole and slime
                                        // downward cases.
                                        Map.fMap[x, y] = 4928;
                                        NewSoundVisible(22, x, y);
                                        break;
                                    }

                                    // Any other class below stops the robot as 4973.
                                    Map.fMap[x, y] = 4973;
                                    break;
                                }
                                else
                                {
                                    // Already on the target row, so there is no vertical step this
                                    // call.
                                    Map.fMap[x, y] = 4973;
                                    break;
                                }
                            }
                            else if (x < DestX)
                            {
                                // Horizontal draw, moving right because the target column is to
                                // the right.
                                FOUND = dcTester.Feld.Test(Map.Get(x + 1, y));
                                // Class 83 on the right gives 4964 here and 4954 there through
                                // SetMap0. Sound 6 is queued at the new cell's position.
                                if (FOUND == 83)
                                {
                                    Map.fMap[x, y] = 4964;
                                    SetMap0(x + 1, y, 4954);
                                    NewSoundVisible(6, x + 1, y);
                                    break;
                                }
                                else if (FOUND == 19 || FOUND == 20)
                                {
                                    // Player on the right: same shield and Map-code tests as the
                                    // vertical cases.
                                    int nx = Map2.Get(x + 1, y);
                                    if (PlayerShield(nx))
                                    {
                                        Map.fMap[x, y] = 4973;
                                        break;
                                    }
                                    else if (Map.Get(x + 1, y) != 0 && Map.Get(x + 1, y) != 20003)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        // A rightward kill writes 2162 and Map2 20000, as the
                                        // downward one does.
                                        Map.fMap[x, y] = 4964;
                                        SetMap0(x + 1, y, 2162);
                                        Map2.Set(x + 1, y, 20000);
                                        SetPlayerAlive(nx, false);
                                        NewSoundAlways(30);
                                        EndTime = 0;
                                        break;
                                    }
                                }

                                // Any other class on the right stops the robot as 4973.
                                Map.fMap[x, y] = 4973;
                                break;
                            }
                            else if (x > DestX)
                            {
                                // Moving left, because the target column is to the left.
                                FOUND = dcTester.Feld.Test(Map.Get(x - 1, y));
                                // Class 83 on the left gives 4937 here and 4946 there through
                                // SetMap1, and the new cell is flagged in SearchMap.
                                if (FOUND == 83)
                                {
                                    Map.fMap[x, y] = 4937;
                                    SetMap1(x - 1, y, 4946);
                                    NewSoundVisible(6, x, y);
                                    SearchMap.Set(x - 1, y, true);
                                    break;
                                }
                                else if (FOUND == 19 || FOUND == 20)
                                {
                                    // Player on the left: same shield and Map-code tests.
                                    int nx = Map2.Get(x - 1, y);
                                    if (PlayerShield(nx))
                                    {
                                        Map.fMap[x, y] = 4973;
                                        break;
                                    }
                                    else if (Map.Get(x - 1, y) != 0 && Map.Get(x - 1, y) != 20003)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        // A leftward kill writes 2163, as the upward one does,
                                        // with Map2 20000.
                                        Map.fMap[x, y] = 4937;
                                        SetMap1(x - 1, y, 2163);
                                        Map2.Set(x - 1, y, 20000);
                                        SetPlayerAlive(nx, false);
                                        NewSoundAlways(30);
                                        SearchMap.Set(x - 1, y, true);
                                        EndTime = 0;
                                        break;
                                    }
                                }

                                // Any other class on the left stops the robot as 4973.
                                Map.fMap[x, y] = 4973;
                                break;
                            }
                            else
                            {
                                // Already in the target column, so there is no horizontal step
                                // this call.
                                Map.fMap[x, y] = 4973;
                                break;
                            }
                        }
                        else
                        {
                            // No target at all, so the robot idles as 4973.
                            Map.fMap[x, y] = 4973;
                        }

                        break;
                    }

                // Special class 30 goes straight to 4973 without looking at players or neighbours.
                case 30:
                    {
                        // 4973 is the same code class 29 writes whenever it is blocked or has no
                        // target.
                        Map.fMap[x, y] = 4973;
                        break;
                    }
            }
        }
    }
}
