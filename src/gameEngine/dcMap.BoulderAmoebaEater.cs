/*
 * Advances single map cells by one simulation step. Loop1Boulder reacts to the class of the cell
 * beneath (x, y). Loop1Amoeba1 and Loop1Amoeba2 randomly spread into one neighbouring cell, and
 * Loop1Eater steps or turns according to a phase read from its own cell. All four read neighbours
 * through Map.Get and the dcTester class tests, write the new code of the cell into Map.fMap, and
 * flag touched cells in SearchMap. Cells to the left or above are written with SetMap1, and cells
 * to the right or below with SetMap0. Player hits go through Map2, PlayerShield and
 * SetPlayerAlive, and set EndTime to 0.
 */
namespace DiamondCaves.gameEngine
{
  using global::System;

  partial class dcMap
  {
    /// <summary>
    /// Handles one cell by classing the cell directly below it with dcTester.Boulder.Test and
    /// choosing the outcome from that class. The current code of the cell matters too: many
    /// branches act only when it equals 41 and otherwise just clear the cell to 0.
    /// </summary>
    protected void Loop1Boulder(int x, int y)
    {
      int below = this.Map.Get(x, y + 1);
      // The raw code is narrowed to short before testing. Several branches below re-read the raw
      // code with Map.Get or dcTester.Feld.Test instead of reusing this class.
      int belowBml = dcTester.Boulder.Test((short) below);
      // Any class without its own case falls to the default branch at the end, which clears the
      // cell and its SearchMap flag.
      switch (belowBml)
      {
        // Class 0 clears the cell and its search flag. The sound plays only when the cell held 41
        // and the raw code below does not test as 83 in the Feld class.
        case 0:
          if (this.Map.Get(x, y) == 41 && dcTester.Feld.Test(this.Map.Get(x, y + 1)) != 83) this.NewSoundVisible(2, x, y);

          this.Map.fMap[x, y] = 0;
          this.SearchMap.fSearchMap[x, y] = false;
          break;

        // Class 15 clears the cell and its search flag without any sound.
        case 15:
          this.Map.fMap[x, y] = 0;
          this.SearchMap.fSearchMap[x, y] = false;
          break;

        // Class 14 ignores the current code: the cell becomes 43, the cell below becomes 33, and
        // the cell below is flagged.
        case 14:
          this.Map.fMap[x, y] = 43;
          this.SetMap0(x, y + 1, 33);
          this.SearchMap.Set(x, y + 1, true);
          break;
        // Class 1 plays a sound if the cell held 41, then tries to slide sideways. A side counts
        // as open when it tests 83 and the cell under it tests 83 or higher; with neither side
        // open the cell is cleared.
        case 1:
          if (this.Map.fMap[x, y] == 41) this.NewSoundVisible(2, x, y);

          // A coin flip decides which side is tried first. With 0 the left side is tried before
          // the right, otherwise the right before the left, so a cell with both sides open does
          // not always slide the same way.
          if (this.rnd.NewInt(2) == 0)
          {
            if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y + 1)) >= 83)
            {
              // A left slide writes 10 into the left neighbour and flags it, and leaves 2 in the
              // old cell. A right slide writes 17 to the right and leaves 26, with no search flag
              // set here.
              this.SetMap1(x - 1, y, 10);
              this.Map.fMap[x, y] = 2;
              this.SearchMap.Set(x - 1, y, true);
            }
            else if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y + 1)) >= 83)
            {
              this.Map.fMap[x, y] = 26;
              this.SetMap0(x + 1, y, 17);
            }
            else
            {
              this.Map.fMap[x, y] = 0;
              this.SearchMap.fSearchMap[x, y] = false;
            }
          }
          else
          {
            if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y + 1)) >= 83)
            {
              this.Map.fMap[x, y] = 26;
              this.SetMap0(x + 1, y, 17);
            }
            else if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y + 1)) >= 83)
            {
              this.SetMap1(x - 1, y, 10);
              this.Map.fMap[x, y] = 2;
              this.SearchMap.Set(x - 1, y, true);
            }
            else
            {
              this.Map.fMap[x, y] = 0;
              this.SearchMap.fSearchMap[x, y] = false;
            }
          }

          break;
        // Classes 5, 25, 10, 2 and 20 share one pattern. If the cell held the trigger code it
        // converts the cell below, and otherwise it tries left then right, with no random order.
        // Unlike class 1, the cell under the side must test exactly 83.
        case 5:
          // With code 41 the cell is emptied and the cell below becomes 1187 and is flagged for
          // search.
          if (this.Map.fMap[x, y] == 41)
          {
            this.Map.fMap[x, y] = 0;
            this.SetMap0(x, y + 1, 1187);
            this.SearchMap.Set(x, y + 1, true);
          }
          else if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y + 1)) == 83)
          {
            this.SetMap1(x - 1, y, 10);
            this.Map.fMap[x, y] = 2;
            this.SearchMap.Set(x - 1, y, true);
          }
          else if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y + 1)) == 83)
          {
            this.Map.fMap[x, y] = 26;
            this.SetMap0(x + 1, y, 17);
          }
          else this.Map.fMap[x, y] = 0;

          break;
        case 25:
          if (this.Map.fMap[x, y] == 41)
          {
            this.Map.fMap[x, y] = 43;
            this.SetMap0(x, y + 1, 1587);
            this.SearchMap.Set(x, y + 1, true);
          }
          else if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y + 1)) == 83)
          {
            this.SetMap1(x - 1, y, 10);
            this.Map.fMap[x, y] = 2;
            this.SearchMap.Set(x - 1, y, true);
          }
          else if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y + 1)) == 83)
          {
            this.Map.fMap[x, y] = 26;
            this.SetMap0(x + 1, y, 17);
          }
          else this.Map.fMap[x, y] = 0;

          break;
        // Class 10 triggers on code 41 or 59. It adds NutScore to Score, counts one NutCracked,
        // and plays sound 18.
        case 10:
          if (this.Map.Get(x, y) == 41 || this.Map.Get(x, y) == 59)
          {
            this.Map.fMap[x, y] = 0;
            this.SetMap0(x, y + 1, 987);
            this.SearchMap.Set(x, y + 1, true);
            this.Score += this.NutScore;
            this.NewSoundVisible(18, x, y);
            this.NutCracked++;
          }
          else if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y + 1)) == 83)
          {
            this.SetMap1(x - 1, y, 10);
            this.Map.fMap[x, y] = 2;
            this.SearchMap.Set(x - 1, y, true);
          }
          else if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y + 1)) == 83)
          {
            this.Map.fMap[x, y] = 26;
            this.SetMap0(x + 1, y, 17);
          }
          else this.Map.fMap[x, y] = 0;

          break;
        // Class 2 turns the cell into 61 and the cell below into 51, plays sound 11, and counts
        // one DiamondsDestroyed.
        case 2:
          if (this.Map.fMap[x, y] == 41)
          {
            this.Map.fMap[x, y] = 61;
            this.SetMap0(x, y + 1, 51);
            this.SearchMap.Set(x, y + 1, true);
            this.NewSoundVisible(11, x, y);
            this.DiamondsDestroyed++;
          }
          else if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y + 1)) == 83)
          {
            this.SetMap1(x - 1, y, 10);
            this.Map.fMap[x, y] = 2;
            this.SearchMap.Set(x - 1, y, true);
          }
          else if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y + 1)) == 83)
          {
            this.Map.fMap[x, y] = 26;
            this.SetMap0(x + 1, y, 17);
          }
          else this.Map.fMap[x, y] = 0;

          break;
        // Class 20 empties the cell, writes 1798 below, plays sound 52, and counts one
        // PearlsDestroyed.
        case 20:
          if (this.Map.fMap[x, y] == 41)
          {
            this.Map.fMap[x, y] = 0;
            this.SetMap0(x, y + 1, 1798);
            this.SearchMap.Set(x, y + 1, true);
            this.NewSoundVisible(52, x, y);
            this.PearlsDestroyed++;
          }
          else if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y + 1)) == 83)
          {
            this.SetMap1(x - 1, y, 10);
            this.Map.fMap[x, y] = 2;
            this.SearchMap.Set(x - 1, y, true);
          }
          else if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y + 1)) == 83)
          {
            this.Map.fMap[x, y] = 26;
            this.SetMap0(x + 1, y, 17);
          }
          else this.Map.fMap[x, y] = 0;

          break;
        // The four classes 13, 18, 19 and 22 each map to their own direction field:
        // BeltgDirection, BeltrDirection, BeltbDirection and BeltyDirection. The cell moves
        // sideways only if that direction is a move and the cell on that side tests 83; otherwise
        // it is cleared.
        case 13:
        case 18:
        case 19:
        case 22:
        {
          dcConsts.tConveyorBeltMove looptype;
          if (this.Map.fMap[x, y] == 41) this.NewSoundVisible(2, x, y);

          // This starting value is neither BeltMoveLeft nor BeltMoveRight, so if the inner switch
          // matched no case, the cell would simply be cleared.
          looptype = dcConsts.tConveyorBeltMove.BeltStopBeforeLeft;
          switch (dcTester.Boulder.Test(this.Map.Get(x, y + 1)))
          {
            case 13:
              looptype = this.BeltgDirection;
              break;
            case 18:
              looptype = this.BeltrDirection;
              break;
            case 19:
              looptype = this.BeltbDirection;
              break;
            case 22:
              looptype = this.BeltyDirection;
              break;
          }
          
          // A left move writes 188 into the left neighbour and flags it, leaving 197. A right move
          // writes 178 and leaves 170, the same pairs used for codes 195 and 186 in class 26.
          if (looptype == dcConsts.tConveyorBeltMove.BeltMoveLeft && dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83)
          {
            this.SetMap1(x - 1, y, 188);
            this.Map.fMap[x, y] = 197;
            this.SearchMap.Set(x - 1, y, true);
          }
          else if (looptype == dcConsts.tConveyorBeltMove.BeltMoveRight && dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83)
          {
            this.SetMap0(x + 1, y, 178);
            this.Map.fMap[x, y] = 170;
          }
          else this.Map.fMap[x, y] = 0;

          break;
        }
        // Classes 3 and 17 convert unconditionally: the cell becomes 87 or 137, and the cell below
        // becomes 2300 or 2400 and is flagged.
        case 3:
          this.Map.fMap[x, y] = 87;
          this.SetMap0(x, y + 1, 2300);
          this.SearchMap.Set(x, y + 1, true);
          break;
        case 17:
          this.Map.fMap[x, y] = 137;
          this.SetMap0(x, y + 1, 2400);
          this.SearchMap.Set(x, y + 1, true);
          break;
        // Class 4 only changes the cell to 43 and plays sound 22; the cell below is left
        // untouched.
        case 4:
          this.Map.fMap[x, y] = 43;
          this.NewSoundVisible(22, x, y);
          break;
        // Classes 6, 7 and 9 follow one shape. On code 41 the cell becomes 43, the cell below gets
        // a class-specific code and a search flag, and the matching score is added and counter
        // incremented. Any other code just clears the cell.
        case 6:
          if (this.Map.fMap[x, y] == 41)
          {
            this.Map.fMap[x, y] = 43;
            this.SetMap0(x, y + 1, 4144);
            this.SearchMap.Set(x, y + 1, true);
            this.Score += this.ShipScore;
            this.ShipsSmashed++;
          }
          else this.Map.fMap[x, y] = 0;

          break;

        case 7:
          if (this.Map.fMap[x, y] == 41)
          {
            this.Map.fMap[x, y] = 43;
            this.SetMap0(x, y + 1, 4444);
            this.SearchMap.Set(x, y + 1, true);
            this.Score += this.BugScore;
            this.BugSmashed++;
          }
          else this.Map.fMap[x, y] = 0;

          break;

        // Class 8 differs from 6, 7 and 9 by leaving 61 instead of 43 in the cell.
        case 8:
          if (this.Map.fMap[x, y] == 41)
          {
            this.Score += this.EaterScore;
            this.EaterSmashed++;
            this.Map.fMap[x, y] = 61;
            this.SetMap0(x, y + 1, 5932);
            this.SearchMap.Set(x, y + 1, true);
          }
          else this.Map.fMap[x, y] = 0;

          break;
        // Class 24 scores on code 41 and picks one of two codes for the cell below. Here the Feld
        // test reads Map.fMap directly rather than Map.Get, and no search flag is set.
        case 24:
          if (this.Map.fMap[x, y] == 41)
          {
            this.Score += this.SlimeScore;
            this.SlimeSmashed++;
            this.Map.fMap[x, y] = 61;
            if (dcTester.Feld.Test(this.Map.fMap[x, y + 1]) == 72
              )
              this.SetMap0(x, y + 1, 6363);
            else this.SetMap0(x, y + 1, 6356);
          }
          else this.Map.fMap[x, y] = 0;

          break;
        case 9:
          if (this.Map.fMap[x, y] == 41)
          {
            this.Map.fMap[x, y] = 43;
            this.SetMap0(x, y + 1, 4989);
            this.SearchMap.Set(x, y + 1, true);
            this.Score += this.RobotScore;
            this.RobotSmashed++;
          }
          else this.Map.fMap[x, y] = 0;

          break;
        // Class 11 acts only on code 41. With WallTime above zero it marks WallActive and turns
        // the cell into 43.
        case 11:
          if (this.Map.fMap[x, y] == 41)
          {
            if (this.WallTime > 0)
            {
              this.WallActive = true;
              this.Map.fMap[x, y] = 43;
              // The code 536 is written two rows down, and only if that cell tests 83. Both rows
              // beneath are flagged so the next pass visits them.
              if (dcTester.Feld.Test(this.Map.Get(x, y + 2)) == 83)
              {
                this.SetMap0(x, y + 2, 536);
                this.SearchMap.Set(x, y + 1, true);
                this.SearchMap.Set(x, y + 2, true);
              }
            }
            else this.NewSoundVisible(2, x, y);
          }
          else this.Map.fMap[x, y] = 0;

          break;
        // Class 23 writes 8001 below only when the cell holds 41. Any other code leaves the cell
        // unchanged, unlike most other classes.
        case 23:
          if (this.Map.Get(x, y) == 41)
          {
            this.SetMap0(x, y + 1, 8001);
            this.NewSoundVisible(2, x, y);
            this.Map.fMap[x, y] = 0;
          }

          break;

        // Class 26 branches on the cell's own code. 41 is emptied with a sound, and codes 195 and
        // 186 try to move left or right.
        case 26:
          switch (this.Map.fMap[x, y])
          {
            case 41:
              this.NewSoundVisible(2, x, y);
              this.Map.fMap[x, y] = 0;
              break;
            // If the left cell does not test 83, code 195 stays in place unchanged rather than
            // being cleared; code 186 behaves the same way to the right.
            case 195:
              if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83)
              {
                this.SetMap1(x - 1, y, 188);
                this.Map.fMap[x, y] = 197;
                this.SearchMap.Set(x - 1, y, true);
              }

              break;
            case 186:
              if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83)
              {
                this.SetMap0(x + 1, y, 178);
                this.Map.fMap[x, y] = 170;
              }

              break;
            default:
              this.Map.fMap[x, y] = 0;
              break;
          }

          break;

        // Class 12 looks up the cell below in Map2, not Map. That value is what PlayerShield and
        // SetPlayerAlive receive.
        case 12:
          int below2 = this.Map2.Get(x, y + 1);
          if (this.Map.fMap[x, y] == 41)
          {
            // A shielded target makes the cell vanish with a sound and clears its search flag; the
            // target is not touched.
            if (this.PlayerShield(below2))
            {
              this.NewSoundVisible(2, x, y);
              this.Map.fMap[x, y] = 0;
              this.SearchMap.fSearchMap[x, y] = false;
            }
            else
            {
              // Otherwise the cell becomes 43, the cell below 2162, and Map2 there 20000. The
              // player value read before is marked not alive, and EndTime is reset to 0.
              this.Map.fMap[x, y] = 43;
              this.SetMap0(x, y + 1, 2162);
              this.Map2.Set(x, y + 1, 20000);
              this.SearchMap.Set(x, y + 1, true);

              this.SetPlayerAlive(below2, false);

              this.NewSoundAlways(30);
              this.EndTime = 0;
            }
          }
          else
          {
            this.Map.fMap[x, y] = 0;
          }

          break;
        default:
          // Here the check uses fMap directly but otherwise matches class 0: a sound plays only
          // for code 41 with the cell below not testing 83, then the cell and its flag are
          // cleared.
          if (this.Map.fMap[x, y] == 41 && dcTester.Feld.Test(this.Map.Get(x, y + 1)) != 83) this.NewSoundVisible(2, x, y);

          this.Map.fMap[x, y] = 0;
          this.SearchMap.fSearchMap[x, y] = false;
          break;
      }
    }

    // loop for amoeba type 1

    protected void Loop1Amoeba1(int x, int y)
    {
      // Growth is a chance per call: the larger Amoeba1Time, the more often the threshold is
      // beaten. A random direction 0 to 3 then picks up, down, left or right.
      if (this.rnd.NewInt(1999) < this.Amoeba1Time)
        switch (this.rnd.NewInt(4))
        {
          case 0:
            // Only a neighbour whose Bomb class is 11 or higher is taken over; any lower class
            // blocks growth in that direction for this call.
            if (dcTester.Bomb.Test(this.Map.Get(x, y - 1)) >= 11)
            {
              this.SetMap1(x, y - 1, 3302);
              // After growing into the new cell, the three cells around it other than the source
              // are checked. For example, growing up from (5, 5) writes (5, 4) and checks (5, 3)
              // up, (4, 4) left and (6, 4) right.
              this.CheckEarthUp(x, y - 2);
              this.CheckEarthLeft(x - 1, y - 1);
              this.CheckEarthRight(x + 1, y - 1);
              this.SearchMap.Set(x, y - 1, true);
            }

            break;
          case 1:
            if (dcTester.Bomb.Test(this.Map.Get(x, y + 1)) >= 11)
            {
              this.SetMap0(x, y + 1, 3301);
              this.CheckEarthLeft(x - 1, y + 1);
              this.CheckEarthRight(x + 1, y + 1);
              this.CheckEarthDown(x, y + 2);
              this.SearchMap.Set(x, y + 1, true);
            }

            break;
          case 2:
            if (dcTester.Bomb.Test(this.Map.Get(x - 1, y)) >= 11)
            {
              this.SetMap1(x - 1, y, 3302);
              this.CheckEarthUp(x - 1, y - 1);
              this.CheckEarthLeft(x - 2, y);
              this.CheckEarthDown(x - 1, y + 1);
              this.SearchMap.Set(x - 1, y, true);
            }

            break;
          case 3:
            if (dcTester.Bomb.Test(this.Map.Get(x + 1, y)) >= 11)
            {
              this.SetMap0(x + 1, y, 3301);
              this.SearchMap.Set(x + 1, y, true);
              this.CheckEarthUp(x + 1, y - 1);
              this.CheckEarthRight(x + 2, y);
              this.CheckEarthDown(x + 1, y + 1);
            }

            break;
        }
    }

    // loop for amoeba type 2

    protected void Loop1Amoeba2(int x, int y)
    {
      // Same chance and direction scheme as Loop1Amoeba1, but driven by Amoeba2Time and writing
      // 3602 and 3601 instead of 3302 and 3301.
      if (this.rnd.NewInt(1999) < this.Amoeba2Time)
        switch (this.rnd.NewInt(4))
        {
          case 0:
            if (dcTester.Bomb.Test(this.Map.Get(x, y - 1)) >= 11)
            {
              this.SetMap1(x, y - 1, 3602);
              this.CheckEarthUp(x, y - 2);
              this.CheckEarthLeft(x - 1, y - 1);
              this.CheckEarthRight(x + 1, y - 1);
              this.SearchMap.Set(x, y - 1, true);
            }

            break;
          case 1:
            if (dcTester.Bomb.Test(this.Map.Get(x, y + 1)) >= 11)
            {
              this.SetMap0(x, y + 1, 3601);
              this.CheckEarthLeft(x - 1, y + 1);
              this.CheckEarthRight(x + 1, y + 1);
              this.CheckEarthDown(x, y + 2);
              this.SearchMap.Set(x, y + 1, true);
            }

            break;
          case 2:
            if (dcTester.Bomb.Test(this.Map.Get(x - 1, y)) >= 11)
            {
              this.SetMap1(x - 1, y, 3602);
              this.CheckEarthUp(x - 1, y - 1);
              this.CheckEarthLeft(x - 2, y);
              this.CheckEarthDown(x - 1, y + 1);
              this.SearchMap.Set(x - 1, y, true);
            }

            break;
          case 3:
            if (dcTester.Bomb.Test(this.Map.Get(x + 1, y)) >= 11)
            {
              this.SetMap0(x + 1, y, 3601);
              this.SearchMap.Set(x + 1, y, true);
              this.CheckEarthUp(x + 1, y - 1);
              this.CheckEarthRight(x + 2, y);
              this.CheckEarthDown(x + 1, y + 1);
            }

            break;
        }
    }

    // loop for specials (eater type)

    protected void Loop1Eater(int x, int y)
    {
      // The cell's own code is reduced to a phase with dcTester.Special.Test. Phase 24 picks a
      // random direction each call, and phases 25 to 28 act on up, right, down and left
      // respectively.
      var phase = dcTester.Special.Test(this.Map.fMap[x, y]);
      if (phase == 24)
      {
        // Values 0 to 3 select up, right, down and left. The target cell is classed with
        // dcTester.Feld.Test.
        var r = this.rnd.NewInt(4);

        switch (r)
        {
          case 0:
            int up = dcTester.Feld.Test(this.Map.Get(x, y - 1));
            // Class 3 is eaten: DiamondsEaten rises, the neighbour becomes the arrival code, and
            // the cell becomes the matching departure code. Class 83 does the same pair of writes
            // without counting.
            if (up == 3)
            {
              this.SetMap1(x, y - 1, 5924);
              this.Map.fMap[x, y] = 5873;
              this.SearchMap.Set(x, y - 1, true);
              this.DiamondsEaten++;
            }
            else if (up == 83)
            {
              this.SetMap1(x, y - 1, 5810);
              this.Map.fMap[x, y] = 5801;
              this.SearchMap.Set(x, y - 1, true);
            }
            else if (up == 19 || up == 20)
            {
              // For classes 19 and 20 the target's Map2 value is looked up and handed to
              // PlayerShield and SetPlayerAlive.
              var stone = this.Map2.Get(x, y - 1);
              if (this.PlayerShield(stone))
              {
                this.Map.fMap[x, y] = 5907;
                this.NewSoundVisible(3, x, y);
              }
              else if (this.Map.Get(x, y - 1) == 0 || this.Map.Get(x, y - 1) == 20003)
              {
                // The kill only happens when the target's raw Map code is 0 or 20003. If it is
                // unshielded with any other code, nothing changes in this call.
                this.Map.fMap[x, y] = 5801;
                this.SetMap1(x, y - 1, 2163);
                this.Map2.Set(x, y - 1, 20000);
                this.SetPlayerAlive(stone, false);
                this.NewSoundAlways(30);
                this.SearchMap.Set(x, y - 1, true);
                this.EndTime = 0;
              }
            }
            else
            {
              // Any other class blocks the eater: the cell becomes 5907 and sound 3 plays.
              this.Map.fMap[x, y] = 5907;
              this.NewSoundVisible(3, x, y);
            }

            break;
          case 1:
            int right = dcTester.Feld.Test(this.Map.Get(x + 1, y));
            switch (right)
            {
              case 3:
                this.Map.fMap[x, y] = 5898;
                // Moving right writes with SetMap0 and sets no search flag for the target, in both
                // the diamond and the 83 branch.
                this.SetMap0(x + 1, y, 5923);
                this.DiamondsEaten++;
                break;

              case 83:
                this.Map.fMap[x, y] = 5864;
                this.SetMap0(x + 1, y, 5854);
                break;

              case 19:
              case 20:
                int stone = this.Map2.Get(x + 1, y);
                if (this.PlayerShield(stone))
                {
                  this.Map.fMap[x, y] = 5907;
                  this.NewSoundVisible(3, x, y);
                }
                else if (this.Map.Get(x + 1, y) == 0 || this.Map.Get(x + 1, y) == 20003)
                {
                  this.Map.fMap[x, y] = 5864;
                  this.SetMap0(x + 1, y, 2162);
                  this.Map2.Set(x + 1, y, 20000);
                  this.SetPlayerAlive(stone, false);
                  this.NewSoundAlways(30);
                  this.EndTime = 0;
                }

                break;

              default:
                this.Map.fMap[x, y] = 5907;
                this.NewSoundVisible(3, x, y);
                break;
            }

            break;

          case 2:
            int down = dcTester.Feld.Test(this.Map.Get(x, y + 1));
            switch (down)
            {
              case 83:
                this.Map.fMap[x, y] = 5828;
                this.SetMap0(x, y + 1, 5818);
                this.SearchMap.Set(x, y + 1, true);
                break;

              case 3:
                this.Map.fMap[x, y] = 5882;
                this.SetMap0(x, y + 1, 5923);
                this.SearchMap.Set(x, y + 1, true);
                this.DiamondsEaten++;
                break;

              // Only the downward step has a case for class 84: the cell turns to 5828 and plays
              // sound 22 without writing below.
              case 84:
                this.Map.fMap[x, y] = 5828;
                this.NewSoundVisible(22, x, y);
                break;

              case 19:
              case 20:
                int stone = this.Map2.Get(x, y + 1);
                if (this.PlayerShield(stone))
                {
                  this.Map.fMap[x, y] = 5907;
                  this.NewSoundVisible(3, x, y);
                }
                else if (this.Map.Get(x, y + 1) == 0 || this.Map.Get(x, y + 1) == 20003)
                {
                  this.Map.fMap[x, y] = 5828;
                  this.SetMap0(x, y + 1, 2162);
                  this.Map2.Set(x, y + 1, 20000);
                  this.SetPlayerAlive(stone, false);
                  this.NewSoundAlways(30);
                  this.SearchMap.Set(x, y + 1, true);
                  this.EndTime = 0;
                }

                break;

              default:
                this.Map.fMap[x, y] = 5907;
                this.NewSoundVisible(3, x, y);
                break;
            }
            break;

          case 3:
            int left = dcTester.Feld.Test(this.Map.Get(x - 1, y));
            switch (left)
            {
              case 3:
                this.Map.fMap[x, y] = 5891;
                this.SetMap1(x - 1, y, 5924);
                this.SearchMap.Set(x - 1, y, true);
                this.DiamondsEaten++;
                break;
              case 83:
                this.Map.fMap[x, y] = 5837;
                this.SetMap1(x - 1, y, 5846);
                this.SearchMap.Set(x - 1, y, true);
                break;
              case 19:
              case 20:
                int stone = this.Map2.Get(x - 1, y);
                if (this.PlayerShield(stone))
                {
                  this.Map.fMap[x, y] = 5907;
                  this.NewSoundVisible(3, x, y);
                }
                else if (this.Map.Get(x - 1, y) == 0 || this.Map.Get(x - 1, y) == 20003)
                {
                  this.Map.fMap[x, y] = 5837;
                  this.SetMap1(x - 1, y, 2163);
                  this.Map2.Set(x - 1, y, 20000);
                  this.SetPlayerAlive(stone, false);
                  this.NewSoundAlways(30);
                  this.SearchMap.Set(x - 1, y, true);
                  this.EndTime = 0;
                }

                break;
              default:
                this.Map.fMap[x, y] = 5907;
                this.NewSoundVisible(3, x, y);
                break;
            }

            break;
        }
      }
      else
      {
        // Phases 25 to 28 repeat the four direction branches of phase 24 without a random pick.
        // Any phase outside 24 to 28 leaves the cell unchanged.
        switch (phase)
        {
          case 25:
            int up = dcTester.Feld.Test(this.Map.Get(x, y - 1));
            if (up == 3)
            {
              this.SetMap1(x, y - 1, 5924);
              this.Map.fMap[x, y] = 5873;
              this.SearchMap.Set(x, y - 1, true);
              this.DiamondsEaten++;
            }
            else if (up == 83)
            {
              this.SetMap1(x, y - 1, 5810);
              this.Map.fMap[x, y] = 5801;
              this.SearchMap.Set(x, y - 1, true);
            }
            else if (up == 19 || up == 20)
            {
              // In these fixed phases an unshielded target in class 19 or 20 is always hit. There
              // is no check that the raw Map code is 0 or 20003.
              int stone = this.Map2.Get(x, y - 1);
              if (this.PlayerShield(stone))
              {
                this.Map.fMap[x, y] = 5907;
                this.NewSoundVisible(3, x, y);
              }
              else
              {
                this.Map.fMap[x, y] = 5801;
                this.SetMap1(x, y - 1, 2163);
                this.Map2.Set(x, y - 1, 20000);
                this.SetPlayerAlive(stone, false);
                this.NewSoundAlways(30);
                this.SearchMap.Set(x, y - 1, true);
                this.EndTime = 0;
              }
            }
            else
            {
              this.Map.fMap[x, y] = 5907;
              this.NewSoundVisible(3, x, y);
            }

            break;
          case 26:
            // Same right-hand outcomes as random direction 1, including writing with SetMap0 and
            // setting no search flag.
            int right = dcTester.Feld.Test(this.Map.Get(x + 1, y));
            switch (right)
            {
              case 3:
                this.Map.fMap[x, y] = 5898;
                this.SetMap0(x + 1, y, 5923);
                this.DiamondsEaten++;
                break;

              case 83:
                this.Map.fMap[x, y] = 5864;
                this.SetMap0(x + 1, y, 5854);
                break;

              case 19:
              case 20:
                int stone = this.Map2.Get(x + 1, y);
                if (this.PlayerShield(stone))
                {
                  this.Map.fMap[x, y] = 5907;
                  this.NewSoundVisible(3, x, y);
                }
                else
                {
                  this.Map.fMap[x, y] = 5864;
                  this.SetMap0(x + 1, y, 2162);
                  this.Map2.Set(x + 1, y, 20000);
                  this.SetPlayerAlive(stone, false);
                  this.NewSoundAlways(30);
                  this.EndTime = 0;
                }

                break;

              default:
                this.Map.fMap[x, y] = 5907;
                this.NewSoundVisible(3, x, y);
                break;
            }

            break;

          case 27:
            // Same downward outcomes as random direction 2, including the class 84 case that
            // leaves the cell below untouched.
            int down = dcTester.Feld.Test(this.Map.Get(x, y + 1));
            switch (down)
            {
              case 83:
                this.Map.fMap[x, y] = 5828;
                this.SetMap0(x, y + 1, 5818);
                this.SearchMap.Set(x, y + 1, true);
                break;
              case 3:
                this.Map.fMap[x, y] = 5882;
                this.SetMap0(x, y + 1, 5923);
                this.SearchMap.Set(x, y + 1, true);
                this.DiamondsEaten++;
                break;

              case 84:
                this.Map.fMap[x, y] = 5828;
                this.NewSoundVisible(22, x, y);
                break;

              case 19:
              case 20:
                int stone = this.Map2.Get(x, y + 1);
                if (this.PlayerShield(stone))
                {
                  this.Map.fMap[x, y] = 5907;
                  this.NewSoundVisible(3, x, y);
                }
                else
                {
                  this.Map.fMap[x, y] = 5828;
                  this.SetMap0(x, y + 1, 2162);
                  this.Map2.Set(x, y + 1, 20000);
                  this.SetPlayerAlive(stone, false);
                  this.NewSoundAlways(30);
                  this.SearchMap.Set(x, y + 1, true);
                  this.EndTime = 0;
                }

                break;

              default:
                this.Map.fMap[x, y] = 5907;
                this.NewSoundVisible(3, x, y);
                break;
            }

            break;

          case 28:
            // Same left-hand outcomes as random direction 3: the target is written with SetMap1
            // and flagged for search.
            int left = dcTester.Feld.Test(this.Map.Get(x - 1, y));
            switch (left)
            {
              case 3:
                this.Map.fMap[x, y] = 5891;
                this.SetMap1(x - 1, y, 5924);
                this.SearchMap.Set(x - 1, y, true);
                this.DiamondsEaten++;
                break;
              case 83:
                this.Map.fMap[x, y] = 5837;
                this.SetMap1(x - 1, y, 5846);
                this.SearchMap.Set(x - 1, y, true);
                break;
              case 19:
              case 20:
                int stone = this.Map2.Get(x - 1, y);
                if (this.PlayerShield(stone))
                {
                  this.Map.fMap[x, y] = 5907;
                  this.NewSoundVisible(3, x, y);
                }
                else
                {
                  this.Map.fMap[x, y] = 5837;
                  this.SetMap1(x - 1, y, 2163);
                  this.Map2.Set(x - 1, y, 20000);
                  this.SetPlayerAlive(stone, false);
                  this.NewSoundAlways(30);
                  this.SearchMap.Set(x - 1, y, true);
                  this.EndTime = 0;
                }

                break;
              default:
                this.Map.fMap[x, y] = 5907;
                this.NewSoundVisible(3, x, y);
                break;
            }

            break;
        }
      }
    }
  }
}
