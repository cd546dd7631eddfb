/*
 * Rewrites integer tile codes in the game map grid. The first six methods each edit one cell. They
 * treat four blocks of sixteen consecutive codes, based at 20100, 8600, 20300 and 21602, as a base
 * plus a four-bit offset. The Sub methods set one bit (U=1, D=2, L=4, R=8), AddL and AddR clear
 * the 4 or 8 bit, and any other code is left alone. Loop1Emerald and Loop1Ruby update one gem cell
 * per call: they classify the cell below through dcTester.Emerald.Test and then move the gem
 * sideways, stop it, trigger wall or player effects, or hand over to Loop2Emerald or Loop2Ruby.
 * Both read and write the shared Map, Map2 and SearchMap grids and the fields WallTime, WallActive
 * and EndTime.
 */
using System;

namespace DiamondCaves.gameEngine
{
    internal partial class dcMap
    {
        //-----------------------------------------------------------------------------
        protected void AddL(Int32 x, Int32 y)
        {
            // von Links hinzufügen
            if (x >= -1 && x <= Map.fMapWidthPlus && y >= -1 && y <= Map.fMapHeightPlus)
            switch (Map.Get(x, y))
            {
                // Clears bit 4 of the offset, so offsets 4–7 and 12–15 drop by 4. For example,
                // 20113 (offset 13 = 8+4+1) becomes 20109 (offset 9 = 8+1). A code that already
                // lacks the bit, or lies outside the four blocks, matches no case and is not
                // written. The range check admits -1 up to the ...Plus limits, and any coordinate
                // beyond those is skipped without reading the map.
                case 20104: Map.Set(x, y, 20100); break;
                case 20105: Map.Set(x, y, 20101); break;
                case 20106: Map.Set(x, y, 20102); break;
                case 20107: Map.Set(x, y, 20103); break;
                case 20112: Map.Set(x, y, 20108); break;
                case 20113: Map.Set(x, y, 20109); break;
                case 20114: Map.Set(x, y, 20110); break;
                case 20115: Map.Set(x, y, 20111); break;

                // Same mapping for the block based at 8600: 8604→8600 through 8615→8611.
                case 8604: Map.Set(x, y, 8600); break;
                case 8605: Map.Set(x, y, 8601); break;
                case 8606: Map.Set(x, y, 8602); break;
                case 8607: Map.Set(x, y, 8603); break;
                case 8612: Map.Set(x, y, 8608); break;
                case 8613: Map.Set(x, y, 8609); break;
                case 8614: Map.Set(x, y, 8610); break;
                case 8615: Map.Set(x, y, 8611); break;

                // Same mapping for the block based at 20300: 20304→20300 through 20315→20311.
                case 20304: Map.Set(x, y, 20300); break;
                case 20305: Map.Set(x, y, 20301); break;
                case 20306: Map.Set(x, y, 20302); break;
                case 20307: Map.Set(x, y, 20303); break;
                case 20312: Map.Set(x, y, 20308); break;
                case 20313: Map.Set(x, y, 20309); break;
                case 20314: Map.Set(x, y, 20310); break;
                case 20315: Map.Set(x, y, 20311); break;

                // This block starts at 21602, not 21600, so offsets are counted from 21602. For
                // example, 21606 (offset 4) becomes 21602 and 21617 (offset 15) becomes 21613.
                case 21606: Map.Set(x, y, 21602); break;
                case 21607: Map.Set(x, y, 21603); break;
                case 21608: Map.Set(x, y, 21604); break;
                case 21609: Map.Set(x, y, 21605); break;
                case 21614: Map.Set(x, y, 21610); break;
                case 21615: Map.Set(x, y, 21611); break;
                case 21616: Map.Set(x, y, 21612); break;
                case 21617: Map.Set(x, y, 21613); break;
            }
        } // AddL()

        //-----------------------------------------------------------------------------
        protected void AddR(Int32 x, Int32 y)
        {
            // von Rechts hinzufügen
            if (x >= -1 && x <= Map.fMapWidthPlus && y >= -1 && y <= Map.fMapHeightPlus)
            switch (Map.Get(x, y))
            {
                // Clears bit 8, so offsets 8–15 drop by 8 and any 4, 2 or 1 bits stay. For
                // example, 20112 (offset 12 = 8+4) becomes 20104. Calling AddR after SubR on the
                // same cell restores the starting code.
                case 20108: Map.Set(x, y, 20100); break;
                case 20109: Map.Set(x, y, 20101); break;
                case 20110: Map.Set(x, y, 20102); break;
                case 20111: Map.Set(x, y, 20103); break;
                case 20112: Map.Set(x, y, 20104); break;
                case 20113: Map.Set(x, y, 20105); break;
                case 20114: Map.Set(x, y, 20106); break;
                case 20115: Map.Set(x, y, 20107); break;

                // Block 8600: 8608–8615 map to 8600–8607.
                case 8608: Map.Set(x, y, 8600); break;
                case 8609: Map.Set(x, y, 8601); break;
                case 8610: Map.Set(x, y, 8602); break;
                case 8611: Map.Set(x, y, 8603); break;
                case 8612: Map.Set(x, y, 8604); break;
                case 8613: Map.Set(x, y, 8605); break;
                case 8614: Map.Set(x, y, 8606); break;
                case 8615: Map.Set(x, y, 8607); break;

                // Block 20300: 20308–20315 map to 20300–20307.
                case 20308: Map.Set(x, y, 20300); break;
                case 20309: Map.Set(x, y, 20301); break;
                case 20310: Map.Set(x, y, 20302); break;
                case 20311: Map.Set(x, y, 20303); break;
                case 20312: Map.Set(x, y, 20304); break;
                case 20313: Map.Set(x, y, 20305); break;
                case 20314: Map.Set(x, y, 20306); break;
                case 20315: Map.Set(x, y, 20307); break;

                // Block 21602: 21610–21617 map to 21602–21609.
                case 21610: Map.Set(x, y, 21602); break;
                case 21611: Map.Set(x, y, 21603); break;
                case 21612: Map.Set(x, y, 21604); break;
                case 21613: Map.Set(x, y, 21605); break;
                case 21614: Map.Set(x, y, 21606); break;
                case 21615: Map.Set(x, y, 21607); break;
                case 21616: Map.Set(x, y, 21608); break;
                case 21617: Map.Set(x, y, 21609); break;
            }
        } // AddR()


        //-----------------------------------------------------------------------------
        protected void SubU(Int32 x, Int32 y)
        {
            // Sets bit 1, so each even offset gains 1: 20100→20101, 20114→20115. Odd offsets
            // already carry the bit and have no case, so repeated calls leave the code where it
            // is.
            if (x >= -1 && x <= Map.fMapWidthPlus && y >= -1 && y <= Map.fMapHeightPlus)
            switch (Map.Get(x, y))
            {
                case 20100: Map.Set(x, y, 20101); break;
                case 20102: Map.Set(x, y, 20103); break;
                case 20104: Map.Set(x, y, 20105); break;
                case 20106: Map.Set(x, y, 20107); break;
                case 20108: Map.Set(x, y, 20109); break;
                case 20110: Map.Set(x, y, 20111); break;
                case 20112: Map.Set(x, y, 20113); break;
                case 20114: Map.Set(x, y, 20115); break;

                // Block 8600: even codes 8600–8614 gain 1.
                case 8600: Map.Set(x, y, 8601); break;
                case 8602: Map.Set(x, y, 8603); break;
                case 8604: Map.Set(x, y, 8605); break;
                case 8606: Map.Set(x, y, 8607); break;
                case 8608: Map.Set(x, y, 8609); break;
                case 8610: Map.Set(x, y, 8611); break;
                case 8612: Map.Set(x, y, 8613); break;
                case 8614: Map.Set(x, y, 8615); break;

                // Block 20300: even codes 20300–20314 gain 1.
                case 20300: Map.Set(x, y, 20301); break;
                case 20302: Map.Set(x, y, 20303); break;
                case 20304: Map.Set(x, y, 20305); break;
                case 20306: Map.Set(x, y, 20307); break;
                case 20308: Map.Set(x, y, 20309); break;
                case 20310: Map.Set(x, y, 20311); break;
                case 20312: Map.Set(x, y, 20313); break;
                case 20314: Map.Set(x, y, 20315); break;

                // Block 21602: the even codes here are the even offsets from 21602, so 21602→21603
                // up to 21616→21617.
                case 21602: Map.Set(x, y, 21603); break;
                case 21604: Map.Set(x, y, 21605); break;
                case 21606: Map.Set(x, y, 21607); break;
                case 21608: Map.Set(x, y, 21609); break;
                case 21610: Map.Set(x, y, 21611); break;
                case 21612: Map.Set(x, y, 21613); break;
                case 21614: Map.Set(x, y, 21615); break;
                case 21616: Map.Set(x, y, 21617); break;
            }
        } // SubU()

        //-----------------------------------------------------------------------------
        protected void SubD(Int32 x, Int32 y)
        {
            // Sets bit 2 by adding 2 to offsets 0, 1, 4, 5, 8, 9, 12 and 13. For example, 20305
            // (offset 5 = 4+1) becomes 20307 (offset 7). Offsets that already have bit 2 have no
            // case, so the result never spills into the next group of four.
            if (x >= -1 && x <= Map.fMapWidthPlus && y >= -1 && y <= Map.fMapHeightPlus)
                switch (Map.Get(x, y))
                {
                    case 20100: Map.Set(x, y, 20102); break;
                    case 20101: Map.Set(x, y, 20103); break;
                    case 20104: Map.Set(x, y, 20106); break;
                    case 20105: Map.Set(x, y, 20107); break;
                    case 20108: Map.Set(x, y, 20110); break;
                    case 20109: Map.Set(x, y, 20111); break;
                    case 20112: Map.Set(x, y, 20114); break;
                    case 20113: Map.Set(x, y, 20115); break;

                    // Block 8600 follows the same offset pattern.
                    case 8600: Map.Set(x, y, 8602); break;
                    case 8601: Map.Set(x, y, 8603); break;
                    case 8604: Map.Set(x, y, 8606); break;
                    case 8605: Map.Set(x, y, 8607); break;
                    case 8608: Map.Set(x, y, 8610); break;
                    case 8609: Map.Set(x, y, 8611); break;
                    case 8612: Map.Set(x, y, 8614); break;
                    case 8613: Map.Set(x, y, 8615); break;

                    case 20300: Map.Set(x, y, 20302); break;
                    case 20301: Map.Set(x, y, 20303); break;
                    case 20304: Map.Set(x, y, 20306); break;
                    case 20305: Map.Set(x, y, 20307); break;
                    case 20308: Map.Set(x, y, 20310); break;
                    case 20309: Map.Set(x, y, 20311); break;
                    case 20312: Map.Set(x, y, 20314); break;
                    case 20313: Map.Set(x, y, 20315); break;

                    // Block 21602 follows the same pattern, with offsets counted from 21602.
                    case 21602: Map.Set(x, y, 21604); break;
                    case 21603: Map.Set(x, y, 21605); break;
                    case 21606: Map.Set(x, y, 21608); break;
                    case 21607: Map.Set(x, y, 21609); break;
                    case 21610: Map.Set(x, y, 21612); break;
                    case 21611: Map.Set(x, y, 21613); break;
                    case 21614: Map.Set(x, y, 21616); break;
                    case 21615: Map.Set(x, y, 21617); break;
                } // switch()
        } // SubD()


        //-----------------------------------------------------------------------------
        protected void SubL(Int32 x, Int32 y)
        {
            // Sets bit 4 by adding 4 to offsets 0–3 and 8–11, which undoes AddL. For example, 8609
            // becomes 8613, and AddL maps 8613 back to 8609.
            if (x >= -1 && x <= Map.fMapWidthPlus && y >= -1 && y <= Map.fMapHeightPlus)
                switch (Map.Get(x, y))
                {
                    case 20100: Map.Set(x, y, 20104); break;
                    case 20101: Map.Set(x, y, 20105); break;
                    case 20102: Map.Set(x, y, 20106); break;
                    case 20103: Map.Set(x, y, 20107); break;
                    case 20108: Map.Set(x, y, 20112); break;
                    case 20109: Map.Set(x, y, 20113); break;
                    case 20110: Map.Set(x, y, 20114); break;
                    case 20111: Map.Set(x, y, 20115); break;

                    case 8600: Map.Set(x, y, 8604); break;
                    case 8601: Map.Set(x, y, 8605); break;
                    case 8602: Map.Set(x, y, 8606); break;
                    case 8603: Map.Set(x, y, 8607); break;
                    case 8608: Map.Set(x, y, 8612); break;
                    case 8609: Map.Set(x, y, 8613); break;
                    case 8610: Map.Set(x, y, 8614); break;
                    case 8611: Map.Set(x, y, 8615); break;

                    // Block 20300: 20300–20303 and 20308–20311 gain 4.
                    case 20300: Map.Set(x, y, 20304); break;
                    case 20301: Map.Set(x, y, 20305); break;
                    case 20302: Map.Set(x, y, 20306); break;
                    case 20303: Map.Set(x, y, 20307); break;
                    case 20308: Map.Set(x, y, 20312); break;
                    case 20309: Map.Set(x, y, 20313); break;
                    case 20310: Map.Set(x, y, 20314); break;
                    case 20311: Map.Set(x, y, 20315); break;

                    case 21602: Map.Set(x, y, 21606); break;
                    case 21603: Map.Set(x, y, 21607); break;
                    case 21604: Map.Set(x, y, 21608); break;
                    case 21605: Map.Set(x, y, 21609); break;
                    case 21610: Map.Set(x, y, 21614); break;
                    case 21611: Map.Set(x, y, 21615); break;
                    case 21612: Map.Set(x, y, 21616); break;
                    case 21613: Map.Set(x, y, 21617); break;
                } // switch()
        } // SubL()

        //-----------------------------------------------------------------------------
        protected void SubR(Int32 x, Int32 y)
        {
            // Sets bit 8 by adding 8 to offsets 0–7. For example, 21605 (offset 3 from 21602)
            // becomes 21613 (offset 11). Offsets 8–15 are left alone.
            if (x >= -1 && x <= Map.fMapWidthPlus && y >= -1 && y <= Map.fMapHeightPlus)
                switch (Map.Get(x, y))
                {
                    case 20100: Map.Set(x, y, 20108); break;
                    case 20101: Map.Set(x, y, 20109); break;
                    case 20102: Map.Set(x, y, 20110); break;
                    case 20103: Map.Set(x, y, 20111); break;
                    case 20104: Map.Set(x, y, 20112); break;
                    case 20105: Map.Set(x, y, 20113); break;
                    case 20106: Map.Set(x, y, 20114); break;
                    case 20107: Map.Set(x, y, 20115); break;

                    // Block 8600: 8600–8607 map to 8608–8615.
                    case 8600: Map.Set(x, y, 8608); break;
                    case 8601: Map.Set(x, y, 8609); break;
                    case 8602: Map.Set(x, y, 8610); break;
                    case 8603: Map.Set(x, y, 8611); break;
                    case 8604: Map.Set(x, y, 8612); break;
                    case 8605: Map.Set(x, y, 8613); break;
                    case 8606: Map.Set(x, y, 8614); break;
                    case 8607: Map.Set(x, y, 8615); break;

                    case 20300: Map.Set(x, y, 20308); break;
                    case 20301: Map.Set(x, y, 20309); break;
                    case 20302: Map.Set(x, y, 20310); break;
                    case 20303: Map.Set(x, y, 20311); break;
                    case 20304: Map.Set(x, y, 20312); break;
                    case 20305: Map.Set(x, y, 20313); break;
                    case 20306: Map.Set(x, y, 20314); break;
                    case 20307: Map.Set(x, y, 20315); break;

                    case 21602: Map.Set(x, y, 21610); break;
                    case 21603: Map.Set(x, y, 21611); break;
                    case 21604: Map.Set(x, y, 21612); break;
                    case 21605: Map.Set(x, y, 21613); break;
                    case 21606: Map.Set(x, y, 21614); break;
                    case 21607: Map.Set(x, y, 21615); break;
                    case 21608: Map.Set(x, y, 21616); break;
                    case 21609: Map.Set(x, y, 21617); break;
                    // This explicit default writes nothing, the same as the unmatched codes in the
                    // other five switches.
                    default:
                        break;
                } // switch()
        } // SubR()

        //-----------------------------------------------------------------------------
        protected void Loop1Emerald(Int32 x, Int32 y)
        {
            // erst mal was drunter
            Int16 t1 = dcTester.Emerald.Test(Map.Get(x, y + 1));
            // t1 is the class of the cell directly below, and it alone selects the branch.
            // Branches that do nothing special hand the cell on to Loop2Emerald for the rest of
            // its update.
            switch (t1)
            {
                // Class 0: the tick plays only when the current code is 544 and the Feld class
                // below is not 83. Loop2Emerald runs either way.
                case 0:
                    if (Map.Get(x, y) == 544 && dcTester.Feld.Test(Map.Get(x, y + 1)) != 83)
                        NewSoundVisible(0, x, y); // Ticken
                    Loop2Emerald(x, y);
                    break;
                // Class 7 goes straight to Loop2Emerald with no sound and no check of the current
                // code.
                case 7:
                    Loop2Emerald(x, y);
                    break;
                // Class 6 stops the gem as 546, writes 536 into the cell below through SetMap0,
                // and flags that cell in SearchMap.
                case 6:
                    Map.fMap[x, y] = 546; // nix mehr fallen ...
                    SetMap0(x, y + 1, 536);
                    SearchMap.Set(x, y + 1, true);
                    break;
                // Class 1: the gem tries to roll sideways. A side qualifies only if its own Feld
                // class is 83 and the cell below that side has Feld class 83 or higher.
                case 1:
                    if (Map.fMap[x, y] == 544)
                        NewSoundVisible(0, x, y); // Ticken

                    // A result of 0 from rnd.NewInt(2) tries left first; any other result tries
                    // right first. The other side is the fallback.
                    if (rnd.NewInt(2) == 0)
                    {
                        if (dcTester.Feld.Test(Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(Map.Get(x - 1, y + 1)) >= 83)
                        {
                            // Leftward roll: the side cell gets 510 through SetMap1, the gem cell
                            // becomes 501, and the side cell is flagged in SearchMap.
                            SetMap1(x - 1, y, 510);
                            Map.fMap[x, y] = 501;
                            SearchMap.Set(x - 1, y, true);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(Map.Get(x + 1, y + 1)) >= 83)
                        {
                            // Rightward roll: the gem cell becomes 528 and the side cell gets 518
                            // through SetMap0. This path sets no SearchMap flag.
                            Map.fMap[x, y] = 528;
                            SetMap0(x + 1, y, 518);
                        }
                        else
                        {
                            // Neither side qualifies, so the cell gets the normal Loop2Emerald
                            // handling.
                            Loop2Emerald(x, y);
                        }
                    }
                    else
                    {
                        // Mirror of the branch above with right tried first. Each side writes the
                        // same codes as before.
                        if (dcTester.Feld.Test(Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(Map.Get(x + 1, y + 1)) >= 83)
                        {
                            Map.fMap[x, y] = 528;
                            SetMap0(x + 1, y, 518);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(Map.Get(x - 1, y + 1)) >= 83)
                        {
                            SetMap1(x - 1, y, 510);
                            Map.fMap[x, y] = 501;
                            SearchMap.Set(x - 1, y, true);
                        }
                        else
                        {
                            Loop2Emerald(x, y);
                        }
                    }
                    break;
                // Classes 5, 10, 11 and 16 share one branch. The only difference between them is
                // which Belt...Direction field supplies the direction.
                case 5:
                case 10:
                case 11:
                case 16:
                    if (Map.fMap[x, y] == 544)
                        NewSoundVisible(0, x, y); // Ticken
                    // Starts as BeltStopBeforeLeft, which matches neither BeltMoveLeft nor
                    // BeltMoveRight below. Unless the inner switch picks a moving direction, the
                    // gem stays put.
                    dcConsts.tConveyorBeltMove ConveyorBeltMove = dcConsts.tConveyorBeltMove.BeltStopBeforeLeft;
                    // Tests the cell below again and picks the field: 5→BeltgDirection,
                    // 10→BeltrDirection, 11→BeltbDirection, 16→BeltyDirection.
                    switch (dcTester.Emerald.Test(Map.Get(x, y + 1)))
                    {
                        case 5: ConveyorBeltMove = BeltgDirection; break;
                        case 10: ConveyorBeltMove = BeltrDirection; break;
                        case 11: ConveyorBeltMove = BeltbDirection; break;
                        case 16: ConveyorBeltMove = BeltyDirection; break;
                    }
                    // A left-moving belt carries the gem only if the left cell has Feld class 83.
                    // Unlike the roll in class 1, the cell under that side is not checked. Codes
                    // 573 and 582 follow the same SetMap1 and SearchMap pattern as the leftward
                    // roll.
                    if (ConveyorBeltMove == dcConsts.tConveyorBeltMove.BeltMoveLeft && dcTester.Feld.Test(Map.Get(x - 1, y)) == 83)
                    {
                        SetMap1(x - 1, y, 573);
                        Map.fMap[x, y] = 582;
                        SearchMap.Set(x - 1, y, true);
                    }
                    else if (ConveyorBeltMove == dcConsts.tConveyorBeltMove.BeltMoveRight && dcTester.Feld.Test(Map.Get(x + 1, y)) == 83)
                    {
                        // A rightward carry writes 563 ahead through SetMap0 and 555 into the
                        // current cell. If neither carry applies, this branch ends without calling
                        // Loop2Emerald.
                        SetMap0(x + 1, y, 563);
                        Map.fMap[x, y] = 555;
                    }
                    break;
                // Class 2 reacts only if the current code is 544; any other code goes to
                // Loop2Emerald.
                case 2:
                    if (Map.fMap[x, y] == 544)
                    {
                        // While WallTime is above 0, WallActive is set and the gem stops as 546.
                        // If the Feld class two rows down is 83, that cell gets 336 and both cells
                        // below are flagged in SearchMap. With WallTime at 0 or less, only the
                        // tick plays and the cell keeps 544.
                        if (WallTime > 0)
                        {
                            WallActive = true;
                            Map.fMap[x, y] = 546; // nix mehr fallen ...
                            if (dcTester.Feld.Test(Map.Get(x, y + 2)) == 83)
                            {
                                SetMap0(x, y + 2, 336); // zerfällt
                                SearchMap.Set(x, y + 1, true);
                                SearchMap.Set(x, y + 2, true);
                            }

                        }
                        else
                        {
                            NewSoundVisible(0, x, y); // Ticken
                        }
                    }
                    else
                    {
                        // Any other current code gets the normal Loop2Emerald handling.
                        Loop2Emerald(x, y);
                    }
                    break;
                // Class 3 stops the gem as 546 and plays sound 22. Nothing below is written.
                case 3:
                    // hier kam der Stein aus einem Magic, vor der Emerald wollen wir aber erst noch den Spieler erwischt haben
                    Map.fMap[x, y] = 546; // nix mehr fallen ...
                    NewSoundVisible(22, x, y); // Kracher!
                    break;
                // Class 17 acts only on 544: it writes 8001 into the cell below, ticks, then
                // continues in Loop2Emerald. For any other code, this call does nothing.
                case 17:
                    if (Map.Get(x, y) == 544)
                    {
                        SetMap0(x, y + 1, 8001);
                        NewSoundVisible(0, x, y); // Ticken
                        Loop2Emerald(x, y);
                    }
                    break;
                // Class 19 branches on the current code: 544 ticks and continues, 580 is pushed
                // left, 571 is pushed right, and anything else goes to Loop2Emerald.
                case 19:
                    switch (Map.fMap[x, y])
                    {
                        case 544:
                            NewSoundVisible(0, x, y); // Ticken
                            Loop2Emerald(x, y);
                            break;
                        case 580:
                            // nach links blau
                            if (dcTester.Feld.Test(Map.Get(x - 1, y)) == 83)
                            {
                                // The leftward push only needs the side's Feld class to be 83. It
                                // reuses the 573/582 pair from the leftward belt carry. If the
                                // side doesn't qualify, the cell keeps 580.
                                SetMap1(x - 1, y, 573); // Start
                                Map.fMap[x, y] = 582; // wieder Start
                                SearchMap.Set(x - 1, y, true);
                            } // if Platz
                            break;
                        case 571:
                            // nach Rechts blau
                            if (dcTester.Feld.Test(Map.Get(x + 1, y)) == 83)
                            {
                                // The rightward push uses the 563/555 pair from the rightward belt
                                // carry. If the right cell isn't class 83, the code stays 571.
                                SetMap0(x + 1, y, 563); // Start wir wollen vorne weiter schieben
                                Map.fMap[x, y] = 555; // wieder Start
                            } // if Right ist frei
                            break;
                        default:
                            Loop2Emerald(x, y);
                            break;
                    } // switch() Map.fMap[x, y]
                    break;
                // Class 4: ppp is the Map2 value of the cell below and is passed to PlayerShield
                // and SetPlayerAlive. The branch acts only while the current code is 544.
                case 4:
                    Int16 ppp = Map2.Get(x, y + 1);
                    if (Map.fMap[x, y] == 544)
                    {
                        // With a shield, the gem continues in Loop2Emerald, and the tick goes
                        // through NewSoundAlways instead of NewSoundVisible.
                        if (PlayerShield(ppp)) // der Player hat halt ne Schild an
                        {
                            // Ticken
                            NewSoundAlways(0, x, y);
                            Loop2Emerald(x, y);
                        }
                        else if (!dcTester.PlayMove.Test(Map.Get(x, y + 1)))
                        {
                            // der normale Player
                            Map.fMap[x, y] = 546; // wieder Start
                            // This path runs only when dcTester.PlayMove.Test on the cell below is
                            // false. When it is true, neither branch runs and the cell keeps 544
                            // for this call. Here the gem stops as 546, the cell below gets 2162
                            // in Map and 20000 in Map2, and that cell is flagged in SearchMap.
                            SetMap0(x, y + 1, 2162); // geplatzt
                            Map2.Set(x, y + 1, 20000); // jetzt schon impkode, tot 20001 = 0x00004e21
                            SearchMap.Set(x, y + 1, true);
                            // Player ist da unten, ist also immernoch aktiv
                            SetPlayerAlive(ppp, false); // Player ist tot
                            // Sound 30 is played without coordinates, and EndTime is then set to
                            // 0.
                            NewSoundAlways(30); // AEIAE

                            // das ist erst mal das Ende des Spiels ...
                            EndTime = 0;
                        } // if()
                    } // if()
                    break;
                // Any class not listed behaves like class 0: a conditional tick, then
                // Loop2Emerald.
                default:
                    if (Map.fMap[x, y] == 544 && dcTester.Feld.Test(Map.Get(x, y + 1)) != 83)
                        NewSoundVisible(0, x, y); // Ticken
                    Loop2Emerald(x, y);
                    break;
            } // switch() t1
        } // Loop1Emerald

        //-----------------------------------------------------------------------------
        protected void Loop1Ruby(Int32 x, Int32 y)
        {
            // erst mal was drunter
            Int16 t1 = dcTester.Emerald.Test(Map.Get(x, y + 1));
            // Same dispatch as Loop1Emerald, with resting code 744 in place of 544 and most
            // written codes shifted by 200 (546→746, 536→736, 510→710, 501→701, 573→773, 563→763).
            // Calls go to Loop2Ruby instead of Loop2Emerald.
            switch (t1)
            {
                case 0:
                    if (Map.Get(x, y) == 744 && dcTester.Feld.Test(Map.Get(x, y + 1)) != 83)
                        NewSoundVisible(0, x, y); // Ticken
                    Loop2Ruby(x, y);
                    break;
                // Class 18 replaces class 7 as the silent pass-through.
                case 18:
                    Loop2Ruby(x, y);
                    break;
                // 546 + 200 and 536 + 200 keep the shift from the emerald codes visible.
                case 6:
                    Map.fMap[x, y] = 546 + 200; // nix mehr fallen ...
                    SetMap0(x, y + 1, 536 + 200);
                    SearchMap.Set(x, y + 1, true);
                    break;
                case 1:
                    if (Map.fMap[x, y] == 744)
                        NewSoundVisible(0, x, y); // Ticken

                    // Same random side order and side rule as in Loop1Emerald. Left writes 710 and
                    // 701, right writes 728 and 718.
                    if (rnd.NewInt(2) == 0)
                    {
                        if (dcTester.Feld.Test(Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(Map.Get(x - 1, y + 1)) >= 83)
                        {
                            SetMap1(x - 1, y, 710);
                            Map.fMap[x, y] = 701;
                            SearchMap.Set(x - 1, y, true);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(Map.Get(x + 1, y + 1)) >= 83)
                        {
                            Map.fMap[x, y] = 728;
                            SetMap0(x + 1, y, 718);
                        }
                        else
                        {
                            Loop2Ruby(x, y);
                        }
                    }
                    else
                    {
                        if (dcTester.Feld.Test(Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(Map.Get(x + 1, y + 1)) >= 83)
                        {
                            Map.fMap[x, y] = 728;
                            SetMap0(x + 1, y, 718);
                        }
                        else if (dcTester.Feld.Test(Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(Map.Get(x - 1, y + 1)) >= 83)
                        {
                            SetMap1(x - 1, y, 710);
                            Map.fMap[x, y] = 701;
                            SearchMap.Set(x - 1, y, true);
                        }
                        else
                        {
                            Loop2Ruby(x, y);
                        }
                    }
                    break;
                case 5:
                case 10:
                case 11:
                case 16:
                    if (Map.fMap[x, y] == 744)
                        NewSoundVisible(0, x, y); // Ticken
                    // The belt carry matches Loop1Emerald, with 773/782 for left and 763/755 for
                    // right.
                    dcConsts.tConveyorBeltMove ConveyorBeltMove = dcConsts.tConveyorBeltMove.BeltStopBeforeLeft;
                    switch (dcTester.Emerald.Test(Map.Get(x, y + 1)))
                    {
                        case 5: ConveyorBeltMove = BeltgDirection; break;
                        case 10: ConveyorBeltMove = BeltrDirection; break;
                        case 11: ConveyorBeltMove = BeltbDirection; break;
                        case 16: ConveyorBeltMove = BeltyDirection; break;
                    }
                    if (ConveyorBeltMove == dcConsts.tConveyorBeltMove.BeltMoveLeft && dcTester.Feld.Test(Map.Get(x - 1, y)) == 83)
                    {
                        SetMap1(x - 1, y, 773);
                        Map.fMap[x, y] = 782;
                        SearchMap.Set(x - 1, y, true);
                    }
                    else if (ConveyorBeltMove == dcConsts.tConveyorBeltMove.BeltMoveRight && dcTester.Feld.Test(Map.Get(x + 1, y)) == 83)
                    {
                        SetMap0(x + 1, y, 763);
                        Map.fMap[x, y] = 755;
                    }
                    break;
                // Class 2 follows the emerald rules, with 744 as the code that reacts.
                case 2:
                    if (Map.fMap[x, y] == 744)
                    {
                        if (WallTime > 0)
                        {
                            WallActive = true;
                            Map.fMap[x, y] = 546 + 200; // nix mehr fallen ...
                            if (dcTester.Feld.Test(Map.Get(x, y + 2)) == 83)
                            {
                                // Unlike most codes here, the cell two rows down gets 1533, not
                                // 336 shifted by 200.
                                SetMap0(x, y + 2, 1533); // zerfällt
                                SearchMap.Set(x, y + 1, true);
                                SearchMap.Set(x, y + 2, true);
                            }

                        }
                        else
                        {
                            NewSoundVisible(0, x, y); // Ticken
                        }
                    }
                    else
                    {
                        Loop2Ruby(x, y);
                    }
                    break;
                case 3:
                    // hier kam der Stein aus einem Magic, vor der Emerald wollen wir aber erst noch den Spieler erwischt haben
                    Map.fMap[x, y] = 546 + 200; // nix mehr fallen ...
                    NewSoundVisible(22, x, y); // Kracher!
                    break;
                case 17:
                    if (Map.Get(x, y) == 744)
                    {
                        // 8001 is written below without any shift, exactly as in the emerald
                        // branch.
                        SetMap0(x, y + 1, 8001);
                        NewSoundVisible(0, x, y); // Ticken
                        Loop2Ruby(x, y);
                    }
                    break;
                case 19:
                    switch (Map.fMap[x, y])
                    {
                        case 744:
                            NewSoundVisible(0, x, y); // Ticken
                            Loop2Ruby(x, y);
                            break;
                        // 780 and 771 take the places of 580 and 571, with the same side test.
                        case 780:
                            // nach links blau
                            if (dcTester.Feld.Test(Map.Get(x - 1, y)) == 83)
                            {
                                SetMap1(x - 1, y, 773); // Start
                                Map.fMap[x, y] = 782; // wieder Start
                                SearchMap.Set(x - 1, y, true);
                            } // if Platz
                            break;
                        case 771:
                            // nach Rechts blau
                            if (dcTester.Feld.Test(Map.Get(x + 1, y)) == 83)
                            {
                                SetMap0(x + 1, y, 763); // Start wir wollen vorne weiter schieben
                                Map.fMap[x, y] = 755; // wieder Start
                            } // if Right ist frei
                            break;
                        default:
                            Loop2Ruby(x, y);
                            break;
                    } // switch() Map.fMap[x, y]
                    break;
                case 4:
                    // Class 4 reads ppp from Map2 and acts only while the current code is 744.
                    Int16 ppp = Map2.Get(x, y + 1);
                    if (Map.fMap[x, y] == 744)
                    {
                        if (PlayerShield(ppp)) // der Player hat halt ne Schild an
                        {
                            // Here the shield tick uses NewSoundVisible, while Loop1Emerald uses
                            // NewSoundAlways for the same case.
                            NewSoundVisible(0, x,y); // Ticken
                            Loop2Ruby(x, y);
                        }
                        else if (!dcTester.PlayMove.Test(Map.Get(x, y + 1)))
                        {
                            // der normale Player
                            Map.fMap[x, y] = 546 + 200; // wieder Start
                            // Same kill sequence as for the emerald: 2162 and 20000 are written
                            // unshifted, then the player is set not alive and EndTime becomes 0.
                            SetMap0(x, y + 1, 2162); // geplatzt
                            Map2.Set(x, y + 1, 20000); // jetzt schon impkode, tot 20001 = 0x00004e21
                            SearchMap.Set(x, y + 1, true);
                            // Player ist da unten, ist also immernoch aktiv
                            SetPlayerAlive(ppp, false); // Player ist tot
                            NewSoundAlways(30); // AEIAE

                            // das ist erst mal das Ende des Spiels ...
                            EndTime = 0;
                        } // if()
                    } // if()
                    break;
                default:
                    // Any class not listed behaves like class 0: the tick plays only for 744 when
                    // the Feld class below is not 83, then Loop2Ruby runs.
                    if (Map.fMap[x, y] == 744 && dcTester.Feld.Test(Map.Get(x, y + 1)) != 83)
                        NewSoundVisible(0, x, y); // Ticken
                    Loop2Ruby(x, y);
                    break;
            } // switch() t1
        } // Loop1Ruby
    } // Class dcMap
}
