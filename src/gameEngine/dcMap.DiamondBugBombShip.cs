/*
 * Per-cell update handlers for diamonds, bombs, big bombs and the two creatures handled by
 * Loop1Bug and Loop1Ship. Each takes one cell's coordinates, reads its neighbours from Map,
 * classifies them through a dcTester table (Emerald, Bomb, Feld, BugShip, Special), and writes the
 * cell's new code straight into Map.fMap. When an object moves, the destination is written through
 * SetMap0 or SetMap1 and usually flagged in SearchMap, and the source cell gets a code of its own.
 * Shared state read or changed here includes the four belt direction fields, WallTime/WallActive,
 * EndTime, Map2 (player numbers) and rnd, which breaks left/right ties. Sounds are queued with
 * NewSoundVisible or NewSoundAlways.
 */
namespace DiamondCaves.gameEngine
{
  internal partial class dcMap
  {
    /// <summary>
    /// Chooses the diamond's action from the Emerald class of the cell directly below (y + 1).
    /// Codes 344 and 346 in the current cell select extra behaviour such as a sound or a wall
    /// conversion, and cases with nothing special to do hand over to Loop2Diamond.
    /// </summary>
    protected void Loop1Diamond(int x, int y)
    {
      switch (dcTester.Emerald.Test(this.Map.Get(x, y + 1)))
      {
        // Class 0 below: sound 0 plays only when the cell holds 344 and the cell below is not Feld
        // class 83; handling then continues in Loop2Diamond.
        case 0:
          if (this.Map.Get(x, y) == 344 && dcTester.Feld.Test(this.Map.Get(x, y + 1)) != 83)
          {
            this.NewSoundVisible(0, x, y);
          }
          this.Loop2Diamond(x, y);
          break;
        // Class 1 below: the diamond may slide sideways. A side qualifies when the cell at x-1 (or
        // x+1) is Feld 83 and the cell beneath that side cell is Feld 83 or higher.
        case 1:
          if (this.Map.fMap[x, y] == 344)
            this.NewSoundVisible(0, x, y);
          // The random draw only fixes which side is tried first: a result of 0 tries left then
          // right, any other result tries right then left. So when both sides qualify, the result
          // of NewInt(2) alone decides the direction.
          if (this.rnd.NewInt(2) == 0)
          {
            if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y + 1)) >= 83)
            {
              // Left move: the destination x-1 gets 310 through SetMap1 and is flagged in
              // SearchMap; the source becomes 301.
              this.SetMap1(x - 1, y, 310);
              this.Map.fMap[x, y] = 301;
              this.SearchMap.Set(x - 1, y, true);
              break;
            }
            if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y + 1)) >= 83)
            {
              // Right move: the source becomes 328 and x+1 gets 318 through SetMap0; unlike the
              // left move, no SearchMap flag is set for the destination here.
              this.Map.fMap[x, y] = 328;
              this.SetMap0(x + 1, y, 318);
              break;
            }
            // Neither side qualified, so the diamond is handled by Loop2Diamond like a non-sliding
            // case.
            this.Loop2Diamond(x, y);
            break;
          }
          // Same two side checks as above, in reverse order, for a non-zero random result.
          if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y + 1)) >= 83)
          {
            this.Map.fMap[x, y] = 328;
            this.SetMap0(x + 1, y, 318);
            break;
          }
          if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y + 1)) >= 83)
          {
            this.SetMap1(x - 1, y, 310);
            this.Map.fMap[x, y] = 301;
            this.SearchMap.Set(x - 1, y, true);
            break;
          }
          this.Loop2Diamond(x, y);
          break;
        // Class 2 below: only a cell holding 344 reacts, and only while WallTime is positive. A
        // 344 cell with WallTime at zero or below does nothing, and does not reach Loop2Diamond
        // either.
        case 2:
          if (this.Map.fMap[x, y] == 344)
          {
            if (this.WallTime > 0)
            {
              // The cell becomes 346. If the cell two rows down (y+2) is Feld 83, it receives 33
              // through SetMap0 and both y+1 and y+2 are flagged; otherwise only sound 0 plays.
              this.WallActive = true;
              this.Map.fMap[x, y] = 346;
              if (dcTester.Feld.Test(this.Map.Get(x, y + 2)) == 83)
              {
                this.SetMap0(x, y + 2, 33);
                this.SearchMap.Set(x, y + 1, true);
                this.SearchMap.Set(x, y + 2, true);
                break;
              }
              this.NewSoundVisible(0, x, y);
              break;
            }
            break;
          }
          this.Loop2Diamond(x, y);
          break;
        // Class 3 below: the cell becomes 346 whatever its current code, with sound 22. No
        // neighbour is written and Loop2Diamond is not called.
        case 3:
          this.Map.fMap[x, y] = 346;
          this.NewSoundVisible(22, x, y);
          break;
        case 4:
          // Player number for the cell below, read from Map2 before anything is written, because
          // the kill branch overwrites that Map2 entry with 20000.
          short player = this.Map2.Get(x, y + 1);
          if (this.Map.fMap[x, y] == 344)
          {
            // A shielded player only causes sound 0, and the diamond continues through
            // Loop2Diamond.
            if (this.PlayerShield(player))
            {
              this.NewSoundVisible(0, x, y);
              this.Loop2Diamond(x, y);
              break;
            }
            // The hit kills only when PlayMove is false for the cell below: the diamond and the
            // player's cell both get new codes, the player is marked not alive, sound 30 plays
            // through NewSoundAlways and EndTime is set to 0. When PlayMove is true, nothing
            // changes this step.
            if (!dcTester.PlayMove.Test(this.Map.Get(x, y + 1)))
            {
              this.Map.fMap[x, y] = 346;
              this.SetMap0(x, y + 1, 2162);
              this.Map2.Set(x, y + 1, 20000);
              this.SearchMap.Set(x, y + 1, true);
              this.SetPlayerAlive(player, false);
              this.NewSoundAlways(30);
              this.EndTime = 0;
              break;
            }
            break;
          }
          break;
        // Classes 5, 10, 11 and 16 each read one belt direction field: 5 uses BeltgDirection, 10
        // BeltrDirection, 11 BeltbDirection and 16 BeltyDirection.
        case 5:
        case 10:
        case 11:
        case 16:
          if (this.Map.fMap[x, y] == 344)
            this.NewSoundVisible(0, x, y);
          // BeltStopBeforeLeft is the default and causes no move: only BeltMoveLeft and
          // BeltMoveRight are acted on below. The inner switch repeats the outer test on the same
          // cell to pick the field.
          dcConsts.tConveyorBeltMove direction = dcConsts.tConveyorBeltMove.BeltStopBeforeLeft;
          switch (dcTester.Emerald.Test(this.Map.Get(x, y + 1)))
          {
            case 5:
              direction = this.BeltgDirection;
              break;
            case 10:
              direction = this.BeltrDirection;
              break;
            case 11:
              direction = this.BeltbDirection;
              break;
            case 16:
              direction = this.BeltyDirection;
              break;
          }
          // Example: with BeltgDirection at BeltMoveLeft over a class-5 cell and x-1 at Feld 83,
          // x-1 gets 373 through SetMap1 and is flagged, and the diamond's cell becomes 382.
          if (direction == dcConsts.tConveyorBeltMove.BeltMoveLeft && dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83)
          {
            this.SetMap1(x - 1, y, 373);
            this.Map.fMap[x, y] = 382;
            this.SearchMap.Set(x - 1, y, true);
            break;
          }
          if (direction == dcConsts.tConveyorBeltMove.BeltMoveRight && dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83)
          {
            this.SetMap0(x + 1, y, 363);
            this.Map.fMap[x, y] = 355;
            break;
          }
          // Any other direction, or a side that is not Feld 83, leaves the cell unchanged and
          // skips Loop2Diamond.
          break;
        // Class 17 below: a 344 cell writes 8001 into the cell below through SetMap0 without
        // flagging it, plays sound 0 and continues in Loop2Diamond. Other codes do nothing.
        case 17:
          if (this.Map.Get(x, y) == 344)
          {
            this.SetMap0(x, y + 1, 8001);
            this.NewSoundVisible(0, x, y);
            this.Loop2Diamond(x, y);
            break;
          }
          break;
        // Class 19 branches on the diamond's own code. 344 plays sound 0 and goes to Loop2Diamond.
        // 380 and 371 try a left or right shift, writing the same codes as the belt moves. Any
        // other code goes straight to Loop2Diamond.
        case 19:
          switch (this.Map.fMap[x, y])
          {
            case 344:
              this.NewSoundVisible(0, x, y);
              this.Loop2Diamond(x, y);
              break;
            case 380:
              if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83)
              {
                this.SetMap1(x - 1, y, 373);
                this.Map.fMap[x, y] = 382;
                this.SearchMap.Set(x - 1, y, true);
                break;
              }
              // A side cell other than Feld 83 leaves 380 or 371 as it is.
              break;
            case 371:
              if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83)
              {
                this.SetMap0(x + 1, y, 363);
                this.Map.fMap[x, y] = 355;
                break;
              }
              break;
            default:
              this.Loop2Diamond(x, y);
              break;
          }
          break;
        // Class 6 below: the diamond becomes 346, and the cell below gets 336 and is flagged,
        // without calling Loop2Diamond.
        case 6:
          this.Map.fMap[x, y] = 346;
          this.SetMap0(x, y + 1, 336);
          this.SearchMap.Set(x, y + 1, true);
          break;
        case 8:
          this.Loop2Diamond(x, y);
          break;
        // Unlisted classes behave like class 0.
        default:
          if (this.Map.fMap[x, y] == 344 && dcTester.Feld.Test(this.Map.Get(x, y + 1)) != 83)
            this.NewSoundVisible(0, x, y);
          this.Loop2Diamond(x, y);
          break;
      }
    }

    /// <summary>
    /// Handles a creature cell. If any of the four edge neighbours (no diagonals) has BugShip class
    /// 1, DoExplosion runs with true and sound 15 plays; no move is tried in that step. Otherwise
    /// the Special class of the cell's own code, 16 to 23, picks one of four directions, each with
    /// an even and an odd variant.
    /// </summary>
    protected void Loop1Bug(int x, int y)
    {
      if (dcTester.BugShip.Test(this.Map.Get(x - 1, y)) == 1 || dcTester.BugShip.Test(this.Map.Get(x, y - 1)) == 1 || (dcTester.BugShip.Test(this.Map.Get(x + 1, y)) == 1 || dcTester.BugShip.Test(this.Map.Get(x, y + 1)) == 1))
      {
        this.DoExplosion(x, y, true);
        this.NewSoundAlways(15, x, y);
      }
      else
      {
        // In each pair, the even class checks the target cell and one side neighbour, and the odd
        // class checks only the target. If the creature cannot move, it takes one of two codes in
        // place. Every listed class ends with sound 4; an unlisted class changes nothing.
        switch (dcTester.Special.Test(this.Map.fMap[x, y]))
        {
          // Class 16 moves up when y-1 is Feld 83 and x+1 is below 83. Otherwise, because && binds
          // tighter than ||, the cell becomes 4436 if x+1 is not 83 or if both x-1 and (x+1, y+1)
          // are 83 or higher, and 4373 otherwise. Example: x+1 = 83, x-1 = 90 and (x+1, y+1) = 85
          // give 4436; with x-1 = 50 the result is 4373.
          case 16:
            if (dcTester.Feld.Test(this.Map.Get(x, y - 1)) == 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y)) < 83)
            {
              this.Map.fMap[x, y] = 4301;
              this.SetMap1(x, y - 1, 4310);
              this.SearchMap.Set(x, y - 1, true);
            }
            else
              this.Map.fMap[x, y] = dcTester.Feld.Test(this.Map.Get(x + 1, y)) != 83 || dcTester.Feld.Test(this.Map.Get(x - 1, y)) >= 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y + 1)) >= 83 ? (short) 4436 : (short) 4373;
            this.NewSoundVisible(4, x, y);
            break;
          // Class 17 moves up whenever y-1 is Feld 83. Otherwise the cell becomes 4373 only if it
          // currently holds 4407, and 4436 for any other code.
          case 17:
            if (dcTester.Feld.Test(this.Map.Get(x, y - 1)) == 83)
            {
              this.Map.fMap[x, y] = 4301;
              this.SetMap1(x, y - 1, 4310);
              this.SearchMap.Set(x, y - 1, true);
            }
            else
              this.Map.fMap[x, y] = this.Map.fMap[x, y] != 4407 ? (short) 4436 : (short) 4373;
            this.NewSoundVisible(4, x, y);
            break;
          // Class 18 moves down when y+1 is Feld 83 and x-1 is below 83. Otherwise the cell
          // becomes 4418 if x-1 is not 83 or if both x+1 and (x-1, y-1) are 83 or higher, and 4391
          // otherwise.
          case 18:
            if (dcTester.Feld.Test(this.Map.Get(x, y + 1)) == 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y)) < 83)
            {
              this.Map.fMap[x, y] = 4328;
              this.SetMap0(x, y + 1, 4318);
              this.SearchMap.Set(x, y + 1, true);
            }
            else if (dcTester.Feld.Test(this.Map.Get(x, y + 1)) == 84 && dcTester.Feld.Test(this.Map.Get(x - 1, y)) < 83)
            {
              this.Map.fMap[x, y] = 4328;
              // With Feld 84 below, there is no move: the cell becomes 4328 and sound 22 plays in
              // addition to sound 4.
              this.NewSoundVisible(22, x, y);
            }
            else
              this.Map.fMap[x, y] = dcTester.Feld.Test(this.Map.Get(x - 1, y)) != 83 || dcTester.Feld.Test(this.Map.Get(x + 1, y)) >= 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y - 1)) >= 83 ? (short) 4418 : (short) 4391;
            this.NewSoundVisible(4, x, y);
            break;
          // Class 19 moves down on Feld 83 below and handles Feld 84 without a side check.
          // Otherwise the cell becomes 4391 only from 4389, and 4418 from any other code.
          case 19:
            if (dcTester.Feld.Test(this.Map.Get(x, y + 1)) == 83)
            {
              this.Map.fMap[x, y] = 4328;
              this.SetMap0(x, y + 1, 4318);
              this.SearchMap.Set(x, y + 1, true);
            }
            else if (dcTester.Feld.Test(this.Map.Get(x, y + 1)) == 84)
            {
              this.Map.fMap[x, y] = 4328;
              this.NewSoundVisible(22, x, y);
            }
            else
              this.Map.fMap[x, y] = this.Map.fMap[x, y] != 4389 ? (short) 4418 : (short) 4391;
            this.NewSoundVisible(4, x, y);
            break;
          // Class 20 moves left when x-1 is 83 or higher and y-1 is below 83. Otherwise the cell
          // becomes 4427 if y-1 is below 83 or if both y+1 and (x+1, y-1) are 83 or higher, and
          // 4400 otherwise.
          case 20:
            if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) >= 83 && dcTester.Feld.Test(this.Map.Get(x, y - 1)) < 83)
            {
              this.Map.fMap[x, y] = 4337;
              this.SetMap1(x - 1, y, 4346);
              this.SearchMap.Set(x - 1, y, true);
            }
            else
              this.Map.fMap[x, y] = dcTester.Feld.Test(this.Map.Get(x, y - 1)) < 83 || dcTester.Feld.Test(this.Map.Get(x, y + 1)) >= 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y - 1)) >= 83 ? (short) 4427 : (short) 4400;
            this.NewSoundVisible(4, x, y);
            break;
          // Class 21 moves left whenever x-1 is 83 or higher. Otherwise the cell becomes 4400 only
          // from 4398, and 4427 from any other code.
          case 21:
            if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) >= 83)
            {
              this.Map.fMap[x, y] = 4337;
              this.SetMap1(x - 1, y, 4346);
              this.SearchMap.Set(x - 1, y, true);
            }
            else
              this.Map.fMap[x, y] = this.Map.fMap[x, y] != 4398 ? (short) 4427 : (short) 4400;
            this.NewSoundVisible(4, x, y);
            break;
          // Class 22 moves right when x+1 is Feld 83 and y+1 is below 83. The target at x+1 is
          // written with SetMap0 and not flagged. Otherwise the cell becomes 4409 if y+1 is below
          // 83 or if both y-1 and (x-1, y+1) are 83 or higher, and 4382 otherwise.
          case 22:
            if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x, y + 1)) < 83)
            {
              this.Map.fMap[x, y] = 4364;
              this.SetMap0(x + 1, y, 4354);
            }
            else
              this.Map.fMap[x, y] = dcTester.Feld.Test(this.Map.Get(x, y + 1)) < 83 || dcTester.Feld.Test(this.Map.Get(x, y - 1)) >= 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y + 1)) >= 83 ? (short) 4409 : (short) 4382;
            this.NewSoundVisible(4, x, y);
            break;
          // Class 23 moves right whenever x+1 is 83 or higher. Otherwise the cell becomes 4382
          // only from 4380, and 4409 from any other code.
          case 23:
            if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) >= 83)
            {
              this.Map.fMap[x, y] = 4364;
              this.SetMap0(x + 1, y, 4354);
            }
            else
              this.Map.fMap[x, y] = this.Map.fMap[x, y] != 4380 ? (short) 4409 : (short) 4382;
            this.NewSoundVisible(4, x, y);
            break;
        }
      }
    }

    /// <summary>
    /// Sets the cell to 20000 and then lets SearchMapAround flag the surrounding cells. The order
    /// matters, because the neighbours are flagged after the cell already holds its new code.
    /// </summary>
    protected void Loop1Empty(int x, int y)
    {
      this.Map.fMap[x, y] = 20000;
      this.SearchMapAround(x, y);
    }

    /// <summary>
    /// Advances the cell's code by one in place, without neighbour checks, sounds or SearchMap
    /// changes.
    /// </summary>
    protected void Loop1Inc(int x, int y)
    {
      ++this.Map.fMap[x, y];
    }

    /// <summary>
    /// Same structure as Loop1Diamond, but classified by dcTester.Bomb and using codes from 1100 to
    /// 1188. In most classes a cell holding 1141 is turned into 1188 before anything else is tried.
    /// Several classes clear this cell's own SearchMap flag when the bomb stays put.
    /// </summary>
    protected void Loop1Bomb(int x, int y)
    {
      switch (dcTester.Bomb.Test(this.Map.Get(x, y + 1)))
      {
        // Class 0 below: 1141 becomes 1188; any other code keeps its value and only has its
        // SearchMap flag cleared.
        case 0:
          if (this.Map.fMap[x, y] == 1141)
          {
            this.Map.fMap[x, y] = 1188;
            break;
          }
          this.SearchMap.fSearchMap[x, y] = false;
          break;
        // Class 1 below: the same sideways slide as the diamond, using random side order and the
        // same test on the side cell and the cell beneath it. A left move writes 1110 at x-1 and
        // 1102 here; a right move writes 1117 at x+1 and 1126 here.
        case 1:
          if (this.Map.fMap[x, y] == 1141)
          {
            this.Map.fMap[x, y] = 1188;
            break;
          }
          if (this.rnd.NewInt(2) == 0)
          {
            if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y + 1)) >= 83)
            {
              this.SetMap1(x - 1, y, 1110);
              this.Map.fMap[x, y] = 1102;
              this.SearchMap.Set(x - 1, y, true);
              break;
            }
            if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y + 1)) >= 83)
            {
              this.Map.fMap[x, y] = 1126;
              this.SetMap0(x + 1, y, 1117);
              break;
            }
            // No side qualified, so the bomb settles as 1100 and its own SearchMap flag is
            // cleared.
            this.Map.fMap[x, y] = 1100;
            this.SearchMap.fSearchMap[x, y] = false;
            break;
          }
          if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y + 1)) >= 83)
          {
            this.Map.fMap[x, y] = 1126;
            this.SetMap0(x + 1, y, 1117);
            break;
          }
          if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y + 1)) >= 83)
          {
            this.SetMap1(x - 1, y, 1110);
            this.Map.fMap[x, y] = 1102;
            this.SearchMap.Set(x - 1, y, true);
            break;
          }
          this.Map.fMap[x, y] = 1100;
          this.SearchMap.fSearchMap[x, y] = false;
          break;
        // Class 2 below: the bomb becomes 1143 with sound 22, without the 1141 check and without
        // touching any neighbour.
        case 2:
          this.Map.fMap[x, y] = 1143;
          this.NewSoundVisible(22, x, y);
          break;
        // Belt classes for bombs are 3, 4, 5 and 10, which use the g, r, b and y fields in that
        // order. This numbering differs from the Emerald classes used by Loop1Diamond.
        case 3:
        case 4:
        case 5:
        case 10:
          if (this.Map.fMap[x, y] == 1141)
          {
            this.Map.fMap[x, y] = 1188;
            break;
          }
          dcConsts.tConveyorBeltMove direction = dcConsts.tConveyorBeltMove.BeltStopBeforeLeft;
          switch (dcTester.Bomb.Test(this.Map.Get(x, y + 1)))
          {
            case 3:
              direction = this.BeltgDirection;
              break;
            case 4:
              direction = this.BeltrDirection;
              break;
            case 5:
              direction = this.BeltbDirection;
              break;
            case 10:
              direction = this.BeltyDirection;
              break;
          }
          if (direction == dcConsts.tConveyorBeltMove.BeltMoveLeft && dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83)
          {
            this.SetMap1(x - 1, y, 1170);
            this.Map.fMap[x, y] = 1179;
            this.SearchMap.Set(x - 1, y, true);
            break;
          }
          if (direction == dcConsts.tConveyorBeltMove.BeltMoveRight && dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83)
          {
            this.SetMap0(x + 1, y, 1160);
            this.Map.fMap[x, y] = 1152;
            break;
          }
          // With the belt stopped or the side blocked, the bomb becomes 1100, but, unlike classes
          // 1 and 6, its SearchMap flag stays set.
          this.Map.fMap[x, y] = 1100;
          break;
        // Class 6 below: the bomb settles as 1100 and its flag is cleared, even if it held 1141.
        case 6:
          this.Map.fMap[x, y] = 1100;
          this.SearchMap.fSearchMap[x, y] = false;
          break;
        // Class 12 below: the bomb becomes 1143, and the cell below receives 1133 and is flagged.
        case 12:
          this.Map.fMap[x, y] = 1143;
          this.SetMap0(x, y + 1, 1133);
          this.SearchMap.Set(x, y + 1, true);
          break;
        // Class 13 below branches on the bomb's own code. 1141 becomes 1188, and 1177 and 1168 try
        // a left or right shift. Any other code becomes 1100. A blocked shift leaves 1177 or 1168
        // unchanged.
        case 13:
          switch (this.Map.fMap[x, y])
          {
            case 1141:
              this.Map.fMap[x, y] = 1188;
              break;
            case 1177:
              if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83)
              {
                this.SetMap1(x - 1, y, 1170);
                this.Map.fMap[x, y] = 1179;
                this.SearchMap.Set(x - 1, y, true);
                break;
              }
              break;
            case 1168:
              if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83)
              {
                this.SetMap0(x + 1, y, 1160);
                this.Map.fMap[x, y] = 1152;
                break;
              }
              break;
            default:
              this.Map.fMap[x, y] = 1100;
              break;
          }
          break;
        // Unlisted classes behave like class 0.
        default:
          if (this.Map.fMap[x, y] == 1141)
          {
            this.Map.fMap[x, y] = 1188;
            break;
          }
          this.SearchMap.fSearchMap[x, y] = false;
          break;
      }
    }

    /// <summary>
    /// Same logic as Loop1Bomb, with every code shifted by 400: for example 1141 becomes 1541, 1188
    /// becomes 1588, 1100 becomes 1500 and 1133 becomes 1533. Keep the two handlers in step when
    /// changing either.
    /// </summary>
    protected void Loop1BigBomb(int x, int y)
    {
      switch (dcTester.Bomb.Test(this.Map.Get(x, y + 1)))
      {
        case 0:
          if (this.Map.fMap[x, y] == 1541)
          {
            this.Map.fMap[x, y] = 1588;
            break;
          }
          this.SearchMap.fSearchMap[x, y] = false;
          break;
        case 1:
          if (this.Map.fMap[x, y] == 1541)
          {
            this.Map.fMap[x, y] = 1588;
            break;
          }
          // Random side order as in Loop1Bomb: a result of 0 tries left first, any other result
          // tries right first.
          if (this.rnd.NewInt(2) == 0)
          {
            if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y + 1)) >= 83)
            {
              this.SetMap1(x - 1, y, 1510);
              this.Map.fMap[x, y] = 1502;
              this.SearchMap.Set(x - 1, y, true);
              break;
            }
            if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y + 1)) >= 83)
            {
              this.Map.fMap[x, y] = 1526;
              this.SetMap0(x + 1, y, 1517);
              break;
            }
            this.Map.fMap[x, y] = 1500;
            this.SearchMap.fSearchMap[x, y] = false;
            break;
          }
          if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y + 1)) >= 83)
          {
            this.Map.fMap[x, y] = 1526;
            this.SetMap0(x + 1, y, 1517);
            break;
          }
          if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y + 1)) >= 83)
          {
            this.SetMap1(x - 1, y, 1510);
            this.Map.fMap[x, y] = 1502;
            this.SearchMap.Set(x - 1, y, true);
            break;
          }
          this.Map.fMap[x, y] = 1500;
          this.SearchMap.fSearchMap[x, y] = false;
          break;
        case 2:
          this.Map.fMap[x, y] = 1543;
          this.NewSoundVisible(22, x, y);
          break;
        case 3:
        case 4:
        case 5:
        case 10:
          if (this.Map.fMap[x, y] == 1541)
          {
            this.Map.fMap[x, y] = 1588;
            break;
          }
          // Belt classes 3, 4, 5 and 10 map to the g, r, b and y direction fields. If no move is
          // possible, the bomb becomes 1500 and keeps its SearchMap flag.
          dcConsts.tConveyorBeltMove direction = dcConsts.tConveyorBeltMove.BeltStopBeforeLeft;
          switch (dcTester.Bomb.Test(this.Map.Get(x, y + 1)))
          {
            case 3:
              direction = this.BeltgDirection;
              break;
            case 4:
              direction = this.BeltrDirection;
              break;
            case 5:
              direction = this.BeltbDirection;
              break;
            case 10:
              direction = this.BeltyDirection;
              break;
          }
          if (direction == dcConsts.tConveyorBeltMove.BeltMoveLeft && dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83)
          {
            this.SetMap1(x - 1, y, 1570);
            this.Map.fMap[x, y] = 1579;
            this.SearchMap.Set(x - 1, y, true);
            break;
          }
          if (direction == dcConsts.tConveyorBeltMove.BeltMoveRight && dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83)
          {
            this.SetMap0(x + 1, y, 1560);
            this.Map.fMap[x, y] = 1552;
            break;
          }
          this.Map.fMap[x, y] = 1500;
          break;
        case 6:
          this.Map.fMap[x, y] = 1500;
          this.SearchMap.fSearchMap[x, y] = false;
          break;
        case 12:
          this.Map.fMap[x, y] = 1543;
          this.SetMap0(x, y + 1, 1533);
          this.SearchMap.Set(x, y + 1, true);
          break;
        // 1577 and 1568 continue a left or right shift. 1541 becomes 1588, and any other code
        // becomes 1500.
        case 13:
          switch (this.Map.fMap[x, y])
          {
            case 1541:
              this.Map.fMap[x, y] = 1588;
              break;
            case 1577:
              if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83)
              {
                this.SetMap1(x - 1, y, 1570);
                this.Map.fMap[x, y] = 1579;
                this.SearchMap.Set(x - 1, y, true);
                break;
              }
              break;
            case 1568:
              if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83)
              {
                this.SetMap0(x + 1, y, 1560);
                this.Map.fMap[x, y] = 1552;
                break;
              }
              break;
            default:
              this.Map.fMap[x, y] = 1500;
              break;
          }
          break;
        default:
          if (this.Map.fMap[x, y] == 1541)
          {
            this.Map.fMap[x, y] = 1588;
            break;
          }
          this.SearchMap.fSearchMap[x, y] = false;
          break;
      }
    }

    /// <summary>
    /// Mirror of Loop1Bug, using Special classes 8 to 15, codes from 4001 to 4143 and sound 5. For
    /// each direction, the side neighbour checked is the opposite one from Loop1Bug: an upward move
    /// checks x-1 here and x+1 there.
    /// </summary>
    protected void Loop1Ship(int x, int y)
    {
      if (dcTester.BugShip.Test(this.Map.Get(x - 1, y)) == 1 || dcTester.BugShip.Test(this.Map.Get(x, y - 1)) == 1 || (dcTester.BugShip.Test(this.Map.Get(x + 1, y)) == 1 || dcTester.BugShip.Test(this.Map.Get(x, y + 1)) == 1))
      {
        // Passes false where Loop1Bug passes true, so DoExplosion can tell the two creatures
        // apart.
        this.DoExplosion(x, y, false);
        this.NewSoundAlways(15, x, y);
      }
      else
      {
        switch (dcTester.Special.Test(this.Map.fMap[x, y]))
        {
          // Class 8 moves up (4010 at y-1, 4001 here, flagged) when y-1 is Feld 83 and x-1 is
          // below 83. Otherwise the cell becomes 4073 if x-1 is not 83 or if both x+1 and (x-1,
          // y+1) are 83 or higher, and 4136 otherwise.
          case 8:
            if (dcTester.Feld.Test(this.Map.Get(x, y - 1)) == 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y)) < 83)
            {
              this.Map.fMap[x, y] = 4001;
              this.SetMap1(x, y - 1, 4010);
              this.SearchMap.Set(x, y - 1, true);
            }
            else
              this.Map.fMap[x, y] = dcTester.Feld.Test(this.Map.Get(x - 1, y)) != 83 || dcTester.Feld.Test(this.Map.Get(x + 1, y)) >= 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y + 1)) >= 83 ? (short) 4073 : (short) 4136;
            this.NewSoundVisible(5, x, y);
            break;
          // Class 9 moves up whenever y-1 is Feld 83. Otherwise the cell becomes 4136 only from
          // 4116, and 4073 from any other code.
          case 9:
            if (dcTester.Feld.Test(this.Map.Get(x, y - 1)) == 83)
            {
              this.Map.fMap[x, y] = 4001;
              this.SetMap1(x, y - 1, 4010);
              this.SearchMap.Set(x, y - 1, true);
            }
            else
              this.Map.fMap[x, y] = this.Map.fMap[x, y] != 4116 ? (short) 4073 : (short) 4136;
            this.NewSoundVisible(5, x, y);
            break;
          // Class 10 moves down when y+1 is Feld 83 and x+1 is below 83; Feld 84 below gives 4028
          // with sound 22 instead. Otherwise the cell becomes 4091 if x+1 is not 83 or if both x-1
          // and (x+1, y-1) are 83 or higher, and 4118 otherwise.
          case 10:
            if (dcTester.Feld.Test(this.Map.Get(x, y + 1)) == 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y)) < 83)
            {
              this.Map.fMap[x, y] = 4028;
              this.SetMap0(x, y + 1, 4018);
              this.SearchMap.Set(x, y + 1, true);
            }
            else if (dcTester.Feld.Test(this.Map.Get(x, y + 1)) == 84 && dcTester.Feld.Test(this.Map.Get(x + 1, y)) < 83)
            {
              this.Map.fMap[x, y] = 4028;
              this.NewSoundVisible(22, x, y);
            }
            else
              this.Map.fMap[x, y] = dcTester.Feld.Test(this.Map.Get(x + 1, y)) != 83 || dcTester.Feld.Test(this.Map.Get(x - 1, y)) >= 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y - 1)) >= 83 ? (short) 4091 : (short) 4118;
            this.NewSoundVisible(5, x, y);
            break;
          // Class 11 checks only the cell below for 83 and 84. Otherwise the cell becomes 4118
          // only from 4134, and 4091 from any other code.
          case 11:
            if (dcTester.Feld.Test(this.Map.Get(x, y + 1)) == 83)
            {
              this.Map.fMap[x, y] = 4028;
              this.SetMap0(x, y + 1, 4018);
              this.SearchMap.Set(x, y + 1, true);
            }
            else if (dcTester.Feld.Test(this.Map.Get(x, y + 1)) == 84)
            {
              this.Map.fMap[x, y] = 4028;
              this.NewSoundVisible(22, x, y);
            }
            else
              this.Map.fMap[x, y] = this.Map.fMap[x, y] != 4134 ? (short) 4091 : (short) 4118;
            this.NewSoundVisible(5, x, y);
            break;
          // Class 12 moves left (4046 at x-1, flagged) when x-1 is Feld 83 and y+1 is below 83.
          // Otherwise the cell becomes 4100 if y+1 is below 83 or if both y-1 and (x+1, y+1) are
          // 83 or higher, and 4127 otherwise.
          case 12:
            if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83 && dcTester.Feld.Test(this.Map.Get(x, y + 1)) < 83)
            {
              this.Map.fMap[x, y] = 4037;
              this.SetMap1(x - 1, y, 4046);
              this.SearchMap.Set(x - 1, y, true);
            }
            else
              this.Map.fMap[x, y] = dcTester.Feld.Test(this.Map.Get(x, y + 1)) < 83 || dcTester.Feld.Test(this.Map.Get(x, y - 1)) >= 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y + 1)) >= 83 ? (short) 4100 : (short) 4127;
            this.NewSoundVisible(5, x, y);
            break;
          // Class 13 moves left whenever x-1 is 83 or higher. Otherwise the cell becomes 4127 only
          // from 4143, and 4100 from any other code.
          case 13:
            if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) >= 83)
            {
              this.Map.fMap[x, y] = 4037;
              this.SetMap1(x - 1, y, 4046);
              this.SearchMap.Set(x - 1, y, true);
            }
            else
              this.Map.fMap[x, y] = this.Map.fMap[x, y] != 4143 ? (short) 4100 : (short) 4127;
            this.NewSoundVisible(5, x, y);
            break;
          // Class 14 moves right (4054 at x+1 through SetMap0, not flagged) when x+1 is 83 or
          // higher and y-1 is below 83. Otherwise the cell becomes 4082 if y-1 is below 83 or if
          // both y+1 and (x-1, y-1) are 83 or higher, and 4109 otherwise.
          case 14:
            if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) >= 83 && dcTester.Feld.Test(this.Map.Get(x, y - 1)) < 83)
            {
              this.Map.fMap[x, y] = 4064;
              this.SetMap0(x + 1, y, 4054);
            }
            else
              this.Map.fMap[x, y] = dcTester.Feld.Test(this.Map.Get(x, y - 1)) < 83 || dcTester.Feld.Test(this.Map.Get(x, y + 1)) >= 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y - 1)) >= 83 ? (short) 4082 : (short) 4109;
            this.NewSoundVisible(5, x, y);
            break;
          // Class 15 moves right whenever x+1 is 83 or higher. Otherwise the cell becomes 4109
          // only from 4125, and 4082 from any other code.
          case 15:
            if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) >= 83)
            {
              this.Map.fMap[x, y] = 4064;
              this.SetMap0(x + 1, y, 4054);
            }
            else
              this.Map.fMap[x, y] = this.Map.fMap[x, y] != 4125 ? (short) 4082 : (short) 4109;
            this.NewSoundVisible(5, x, y);
            break;
        }
      }
    }
  }
}
