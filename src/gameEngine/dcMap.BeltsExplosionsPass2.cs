

/*
 * Per-cell update handlers for two scan loops over the map grid: each takes a cell position,
 * rewrites that cell's value in Map.fMap and often touches the neighbours, the Map2 layer and the
 * SearchMap flags, then queues a sound. Many handlers advance a value through a fixed numeric
 * cycle, and others pick their action from a class returned by a dcTester lookup on the
 * neighbouring cell. State is shared through the map layers, the belt directions and change flags,
 * the timers (GrassTime, WheelTime, TimeWheelTime, amoeba times) and rnd. Some Loop2 handlers
 * delegate to their Loop1 twins, and Loop1Grass falls back to Loop2Grass when it does not spread.
 */
namespace DiamondCaves.gameEngine
{
	internal partial class dcMap
	{
		#region Phase 1 methods

		#region Loop1 methods
		/// <summary>
		/// Steps a red-belt cell through one of three eight-value bands, up when BeltrDirection is
		/// BeltMoveLeft and down when it is BeltMoveRight. Moving left, 6808 becomes 6809 and is
		/// pulled back to 6801, so the band 6801..6808 repeats; moving right, 6801 becomes 6800 and
		/// is pushed to 6808. The bands 6810..6817 and 6819..6826 wrap the same way. Any other
		/// direction leaves the cell unchanged and plays no sound.
		/// </summary>
		protected void Loop1Beltr(int x, int y)
		{
			short feldRead;

			if (this.BeltrDirection == dcConsts.tConveyorBeltMove.BeltMoveLeft) {
				this.Map.fMap[x, y]++;

				// Noch nicht ganz drauf
				feldRead = this.Map.fMap[x, y];
				if (feldRead == 6809 || feldRead == 6818 || feldRead == 6827) {
					this.Map.fMap[x, y] -= 8;
				}
				NewSoundVisible(29, x, y);
			}
			else if (this.BeltrDirection == dcConsts.tConveyorBeltMove.BeltMoveRight) {
				this.Map.fMap[x, y]--;
				// Noch nicht ganz drauf
				feldRead = this.Map.fMap[x, y];
				if (feldRead == 6800 || feldRead == 6809 || feldRead == 6818) {
					this.Map.fMap[x, y] += 8;
				}
				NewSoundVisible(29, x, y);
			}
		}

		/// <summary>
		/// Same wrapping scheme as Loop1Beltr for the blue belt, with bands starting at 6901, 6910
		/// and 6919 and driven by BeltbDirection.
		/// </summary>
		protected void Loop1Beltb(int x, int y)
		{
			short feldRead;

			if (this.BeltbDirection == dcConsts.tConveyorBeltMove.BeltMoveLeft) {
				this.Map.fMap[x, y]++;
				// Noch nicht ganz drauf
				feldRead = this.Map.fMap[x, y];
				if (feldRead == 6909 || feldRead == 6918 || feldRead == 6927) {
					this.Map.fMap[x, y] -= 8;
				}
				NewSoundVisible(29, x, y);
			}
			else if (this.BeltbDirection == dcConsts.tConveyorBeltMove.BeltMoveRight) {
				this.Map.fMap[x, y]--;
				
				// Noch nicht ganz drauf
				feldRead = this.Map.fMap[x, y];
				if (feldRead == 6900 || feldRead == 6909 || feldRead == 6918) {
					this.Map.fMap[x, y] += 8;
				}
				NewSoundVisible(29, x, y);
			}
		}

		/// <summary>
		/// Same wrapping scheme for the yellow belt, with bands starting at 7001, 7010 and 7019 and
		/// driven by BeltyDirection.
		/// </summary>
		protected void Loop1Belty(int x, int y)
		{
			short feldRead;

			if (this.BeltyDirection == dcConsts.tConveyorBeltMove.BeltMoveLeft) {
				this.Map.fMap[x, y]++;

				// Noch nicht ganz drauf
				feldRead = this.Map.fMap[x, y];
				if (feldRead == 7009 || feldRead == 7018 || feldRead == 7027) {
					this.Map.fMap[x, y] -= 8;
				}
				NewSoundVisible(29, x, y);
			}
			else if (this.BeltyDirection == dcConsts.tConveyorBeltMove.BeltMoveRight) {
				this.Map.fMap[x, y]--;

				// Noch nicht ganz drauf
				feldRead = this.Map.fMap[x, y];
				if (feldRead == 7000 || feldRead == 7009 || feldRead == 7018) {
					this.Map.fMap[x, y] += 8;
				}
				NewSoundVisible(29, x, y);
			}
		}

		/// <summary>
		/// Two-step cycle: any value other than 3300 is reset to 3300, and the next call at 3300
		/// decides the drop's fate from the Feld class of the cell below. Class 83 moves it down
		/// with SetMap0 and flags that cell, and class 84 only changes its own value and plays
		/// sound 22. Class 52 turns the cell below into 8001. Classes 19 and 20 hit a player: a
		/// shielded player makes the drop end like the default case, otherwise the player is
		/// killed, Map2 below is cleared to 20000 and EndTime is zeroed. Every other class ends the
		/// drop with one of 3200..3203, assuming NewShort(4) yields 0..3.
		/// </summary>
		protected void Loop1Drop1(int x, int y)
		{
			int temp;

			if (this.Map.fMap[x, y] == 3300) {
				switch (dcTester.Feld.Test(this.Map.Get(x, y + 1))) {
					case 83:
						this.Map.fMap[x, y] = 3337;
						SetMap0(x, y + 1, 3319);
						this.SearchMap.Set(x, y + 1, true);
						break;

					case 84:
						this.Map.fMap[x, y] = 3337;
						NewSoundVisible(22, x, y);
						break;

					// The cell below is overwritten and the drop ends, rather than the drop moving
					// into it.
					case 52:
						SetMap0(x, y + 1, 8001);
						this.Map.fMap[x, y] = (short)(3200 + this.rnd.NewShort(4));
						NewSoundVisible(23, x, y);
						break;

					case 19:
					case 20:
						temp = this.Map2.Get(x, y + 1);
						// The early return skips the kill path, so the shielded player's cell and
						// Map2 value stay untouched.
						if (PlayerShield(temp)) {
							this.Map.fMap[x, y] = (short)(3200 + this.rnd.NewShort(4));
							NewSoundVisible(23, x, y);
							return;
						}
						this.Map.fMap[x, y] = 3337;
						SetMap0(x, y + 1, 2162);
						this.Map2.Set(x, y + 1, 20000);
						SetPlayerAlive(temp, false);
						NewSoundAlways(30);
						this.SearchMap.Set(x, y + 1, true);
						this.EndTime = 0;
						break;

					default:
						this.Map.fMap[x, y] = (short)(3200 + this.rnd.NewShort(4));
						NewSoundVisible(23, x, y);
						break;
				}
			}
			else {
				this.Map.fMap[x, y] = 3300;
			}
		}

		/// <summary>
		/// Mirror of Loop1Drop1 for the second drop kind, using 3600/3637/3619 and ending values of
		/// 3500 plus NewShort(4).
		/// </summary>
		protected void Loop1Drop2(int x, int y)
		{
			int temp;
		
			if (this.Map.fMap[x, y] == 3600) {
				switch (dcTester.Feld.Test(this.Map.Get(x, y + 1))) {
					case 83:
						this.Map.fMap[x, y] = 3637;
						SetMap0(x, y + 1, 3619);
						this.SearchMap.Set(x, y + 1, true);
						break;

					case 84:
						this.Map.fMap[x, y] = 3637;
						NewSoundVisible(22, x, y);
						break;

					case 52:
						SetMap0(x, y + 1, 8001);
						this.Map.fMap[x, y] = (short)(3500 + this.rnd.NewShort(4));
						NewSoundVisible(23, x, y);
						break;

					case 19:
					case 20:
						temp = this.Map2.Get(x, y + 1);
						if (PlayerShield(temp))	{
							this.Map.fMap[x, y] = (short)(3500 + this.rnd.NewShort(4));
							NewSoundVisible(23, x, y);
							return;
						}
						this.Map.fMap[x, y] = 3637;
						SetMap0(x, y + 1, 2162);
						this.Map2.Set(x, y + 1, 20000);
						SetPlayerAlive(temp, false);
						NewSoundAlways(30);
						this.SearchMap.Set(x, y + 1, true);
						this.EndTime = 0;
						break;

					default:
						this.Map.fMap[x, y] = (short)(3500 + this.rnd.NewShort(4));
						NewSoundVisible(23, x, y);
						break;
				}
			}
			else {
				this.Map.fMap[x, y] = 3600;
			}
		}

		/// <summary>
		/// Resets the cell to the earth value 20115, then CheckEarth works out its relation to the
		/// neighbours and SearchMapAround flags them for later scans.
		/// </summary>
		protected void Loop1Earth(int x, int y)
		{
			this.Map.fMap[x, y] = 20115;
			CheckEarth(x, y);
			SearchMapAround(x, y);
		}

		/// <summary>
		/// Grass spreads only when the draw from rnd.NewInt(1999) is below GrassTime, otherwise the
		/// cell gets the idle handling of Loop2Grass. On a spread it picks one of four directions
		/// at random and grows only if that neighbour's Feld class is 83; a non-83 neighbour wastes
		/// the turn. The new cell's other three neighbours are re-checked with the CheckEarth
		/// helpers so their edges match the new grass.
		/// </summary>
		protected void Loop1Grass(int x, int y)
		{
			if (this.rnd.NewInt(1999) < this.GrassTime) {
				switch (this.rnd.NewInt(4)) {
					case 0:
						// Up and left use SetMap1 with 7210, while down and right use SetMap0 with
						// 7209. Loop1Bomb2 splits SetMap1 and SetMap0 by direction in the same
						// way.
						if (dcTester.Feld.Test(this.Map.Get(x, y - 1)) == 83) {
							SetMap1(x, y - 1, 7210);
							CheckEarthUp(x, y - 2);
							CheckEarthLeft(x - 1, y - 1);
							CheckEarthRight(x + 1, y - 1);
							this.SearchMap.Set(x, y - 1, true);
							NewSoundVisible(8, x, y);
						}
						break;

					case 1:
						if (dcTester.Feld.Test(this.Map.Get(x, y + 1)) == 83) {
							SetMap0(x, y + 1, 7209);
							CheckEarthLeft(x - 1, y + 1);
							CheckEarthRight(x + 1, y + 1);
							CheckEarthDown(x, y + 2);
							this.SearchMap.Set(x, y + 1, true);
							NewSoundVisible(8, x, y);
						}
						break;

					case 2:
						if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83) {
							SetMap1(x - 1, y, 7210);
							CheckEarthUp(x - 1, y - 1);
							CheckEarthLeft(x - 2, y);
							CheckEarthDown(x - 1, y + 1);
							this.SearchMap.Set(x - 1, y, true);
							NewSoundVisible(8, x, y);
						}
						break;

					case 3:
						if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83) {
							SetMap0(x + 1, y, 7209);
							CheckEarthUp(x, y - 1);
							CheckEarthRight(x + 1, y);
							CheckEarthDown(x, y + 1);
							this.SearchMap.Set(x + 1, y, true);
							NewSoundVisible(8, x, y);
						}
						break;
				}
			}
			else {
				Loop2Grass(x, y);
			}
		}

		/// <summary>
		/// Toggles between 6520 and 6521 only on ticks where SwitchGateChange is set; any other
		/// value becomes 6520 on such a tick.
		/// </summary>
		protected void Loop1GateSwitch(int x, int y)
		{
			if (this.SwitchGateChange) {
				if (this.Map.fMap[x, y] == 6520) {
					this.Map.fMap[x, y] = 6521;
				}
				else {
					this.Map.fMap[x, y] = 6520;
				}
			}
		}

		/// <summary>
		/// Rewrites a belt-switch cell only if its own belt colour changed this tick. The Feld
		/// class identifies the colour: 29 green, 33 red, 34 blue, 48 yellow. Its base value is
		/// then offset by BeltArray for the current direction. The bases 6542, 6545, 6548 and 6551
		/// are three apart, matching the three values per colour that Loop1ExploMap2 chooses
		/// between.
		/// </summary>
		protected void Loop1BeltSwitch(int x, int y)
		{
			if (this.BeltgChange && dcTester.Feld.Test(this.Map.fMap[x, y]) == 29) {
				this.Map.fMap[x, y] = (short)(6542 + dcTester.BeltArray.Test((short)this.BeltgDirection));
			}
			if (this.BeltrChange && dcTester.Feld.Test(this.Map.fMap[x, y]) == 33) {
				this.Map.fMap[x, y] = (short)(6545 + dcTester.BeltArray.Test((short)this.BeltrDirection));
			}
			if (this.BeltbChange && dcTester.Feld.Test(this.Map.fMap[x, y]) == 34) {
				this.Map.fMap[x, y] = (short)(6548 + dcTester.BeltArray.Test((short)this.BeltbDirection));
			}
			if (this.BeltyChange && dcTester.Feld.Test(this.Map.fMap[x, y]) == 48) {
				this.Map.fMap[x, y] = (short)(6551 + dcTester.BeltArray.Test((short)this.BeltyDirection));
			}
		}

		/// <summary>
		/// While WheelTime is positive the wheel cycles 2801..2808 (2808 wraps to 2801) and plays
		/// sound 9. Once the time runs out it moves RobotX and RobotY to -99999 and leaves the
		/// cell's value as it is.
		/// </summary>
		protected void Loop1Wheel(int x, int y)
		{
			if (this.WheelTime > 0) {
				if (this.Map.fMap[x, y] == 2808) {
					this.Map.fMap[x, y] = 2801;
				}
				else {
					this.Map.fMap[x, y]++;
				}
				NewSoundAlways(9, x, y);
			}
			else {
				this.RobotX = -99999;
				this.RobotY = -99999;
			}
		}

		/// <summary>
		/// While TimeWheelTime is positive the value cycles 2901..2908. 21201 is the stopped value:
		/// it is set when the time runs out and restarts at 2901 when the time is positive again.
		/// </summary>
		protected void Loop1TimeWheel(int x, int y)
		{
			if (this.TimeWheelTime > 0) {
				if (this.Map.fMap[x, y] == 2908 || this.Map.fMap[x, y] == 21201) {
					this.Map.fMap[x, y] = 2901;
				}
				else {
					this.Map.fMap[x, y]++;
				}
				NewSoundAlways(27, x, y);
			}
			else {
				this.Map.fMap[x, y] = 21201;
			}
		}

		protected void Loop1NewExplo(int x, int y)
		{
			DoExplosion(x, y, false);
			NewSoundAlways(15, x, y);
		}
		
		/// <summary>
		/// Advances the value by one and flags the cell itself for the next search, so it is
		/// revisited on the following scan.
		/// </summary>
		protected void Loop1DynamitSound(int x, int y)
		{
			this.Map.fMap[x, y]++;
			NewSoundAlways(21, x, y);
			this.SearchMap.fSearchMap[x, y] = true;
		}

		/// <summary>
		/// Settles a newly placed switch gate: 6510 becomes 6500 and every other value becomes
		/// 6501.
		/// </summary>
		protected void Loop1SwitchGateNew(int x, int y)
		{
			if (this.Map.fMap[x, y] == 6510) {
				this.Map.fMap[x, y] = 6500;
			}
			else {
				this.Map.fMap[x, y] = 6501;
			}
		}
		
		/// <summary>
		/// Same settling for the time gate: 6532 becomes 6522, everything else 6523.
		/// </summary>
		protected void Loop1TimeGateNew(int x, int y)
		{
			if (this.Map.fMap[x, y] == 6532) {
				this.Map.fMap[x, y] = 6522;
			}
			else {
				this.Map.fMap[x, y] = 6523;
			}
		}

		protected void Loop1BugExplo(int x, int y)
		{
			DoExplosion(x, y, true);
			NewSoundAlways(15, x, y);
		}

		protected void Loop1BigBombExplo(int x, int y)
		{
			DoBigExplosion(x, y);
			NewSoundAlways(15, x, y);
		}

		protected void Loop1EaterExplo(int x, int y)
		{
			DoEaterExplosion(x, y);
			NewSoundAlways(15, x, y);
		}

		/// <summary>
		/// withContent is passed straight through to DoSlimeExplosion.
		/// </summary>
		protected void Loop1SlimeExplo(int x, int y, bool withContent)
		{
			DoSlimeExplosion(x, y, withContent);
			NewSoundAlways(15, x, y);
		}

		protected void Loop1Player(int x, int y)
		{
			this.Map.fMap[x, y] = 20003;
		}

		/// <summary>
		/// The Special class of the cell's own value says which neighbour must be re-checked for
		/// earth edges (31 up, 32 down, 33 left, 34 right). The value is then incremented in every
		/// case, including when no class matches.
		/// </summary>
		protected void Loop1PlayerEarthGrass(int x, int y)
		{
			switch (dcTester.Special.Test(this.Map.fMap[x, y])) {
				case 31:
					CheckEarthUp(x, y - 1);
					break;

				case 32:
					CheckEarthDown(x, y + 1);
					break;

				case 33:
					CheckEarthLeft(x - 1, y);
					break;

				case 34:
					CheckEarthRight(x + 1, y);
					break;
			}
			this.Map.fMap[x, y]++;
		}
		
		/// <summary>
		/// The SearchMap flag is cleared so the cell is not revisited after it settles at 21400.
		/// </summary>
		protected void Loop1Steel(int x, int y)
		{
			this.Map.fMap[x, y] = 21400;
			this.SearchMap.fSearchMap[x, y] = false;
		}

		/// <summary>
		/// Copies the Map2 value left behind by an explosion into the main map, then fixes values
		/// that depend on live state. For belt switches the copied stopped value (6543, 6546, 6549,
		/// 6552) is replaced by the left or right value of the current direction; any other
		/// direction keeps the copy. 2601 becomes 2600 when exitOpen is set, and 20115 gets its
		/// earth edges recomputed. Map2 is cleared to 20000 afterwards so the value is not restored
		/// twice.
		/// </summary>
		protected void Loop1ExploMap2(int x, int y)
		{
			this.Map.fMap[x, y] = this.Map2.fMap2[x, y];
			switch ((int)this.Map2.fMap2[x, y]) {
				case 20115:
					CheckEarth(x, y);
					break;

				case 6546:
					switch (this.BeltrDirection)	{
						case dcConsts.tConveyorBeltMove.BeltStopBeforeLeft:
						case dcConsts.tConveyorBeltMove.BeltStopBeforeRight:
							this.Map.fMap[x, y] = 6546;
							break;

						case dcConsts.tConveyorBeltMove.BeltMoveLeft:
							this.Map.fMap[x, y] = 6545;
							break;

						case dcConsts.tConveyorBeltMove.BeltMoveRight:
							this.Map.fMap[x, y] = 6547;
							break;
					}
					break;

				case 6552:
					switch (this.BeltyDirection) {
						case dcConsts.tConveyorBeltMove.BeltStopBeforeLeft:
						case dcConsts.tConveyorBeltMove.BeltStopBeforeRight:
							this.Map.fMap[x, y] = 6552;
							break;

						case dcConsts.tConveyorBeltMove.BeltMoveLeft:
							this.Map.fMap[x, y] = 6551;
							break;

						case dcConsts.tConveyorBeltMove.BeltMoveRight:
							this.Map.fMap[x, y] = 6553;
							break;
					}
					break;

				case 6549:
					switch (this.BeltbDirection) {
						case dcConsts.tConveyorBeltMove.BeltStopBeforeLeft:
						case dcConsts.tConveyorBeltMove.BeltStopBeforeRight:
							this.Map.fMap[x, y] = 6549;
							break;

						case dcConsts.tConveyorBeltMove.BeltMoveLeft:
							this.Map.fMap[x, y] = 6548;
							break;

						case dcConsts.tConveyorBeltMove.BeltMoveRight:
							this.Map.fMap[x, y] = 6550;
							break;
					}
					break;

				case 6543:
					switch (this.BeltgDirection) {
						case dcConsts.tConveyorBeltMove.BeltStopBeforeLeft:
						case dcConsts.tConveyorBeltMove.BeltStopBeforeRight:
							this.Map.fMap[x, y] = 6543;
							break;

						case dcConsts.tConveyorBeltMove.BeltMoveLeft:
							this.Map.fMap[x, y] = 6542;
							break;

						case dcConsts.tConveyorBeltMove.BeltMoveRight:
							this.Map.fMap[x, y] = 6544;
							break;
					}
					break;

				case 2601:
					if (this.exitOpen) {
						this.Map.fMap[x, y] = 2600;
					}
					break;
			}
			this.Map2.fMap2[x, y] = 20000;
			SearchMapAround(x, y);
		}

		/// <summary>
		/// Becomes 8002 when any of the four orthogonal neighbours tests as 1 in dcTester.Mine2;
		/// otherwise the cell keeps its value.
		/// </summary>
		protected void Loop1Mine2(int x, int y)
		{
			if (dcTester.Mine2.Test(this.Map.Get(x - 1, y)) == 1 ||
				dcTester.Mine2.Test(this.Map.Get(x, y - 1)) == 1 ||
				dcTester.Mine2.Test(this.Map.Get(x + 1, y)) == 1 ||
				dcTester.Mine2.Test(this.Map.Get(x, y + 1)) == 1) {
				this.Map.fMap[x, y] = 8002;
			}
		}

		/// <summary>
		/// For each active light colour, calls that colour's four direction helpers from this cell;
		/// inactive colours are skipped entirely.
		/// </summary>
		protected void Loop1Light(int x, int y)
		{
			if (this.LightgActive) {
				LightgUp(x, y);
				LightgDown(x, y);
				LightgLeft(x, y);
				LightgRight(x, y);
			}

			if (this.LightyActive) {
				LightyUp(x, y);
				LightyDown(x, y);
				LightyLeft(x, y);
				LightyRight(x, y);
			}

			if (this.LightrActive) {
				LightrUp(x, y);
				LightrDown(x, y);
				LightrLeft(x, y);
				LightrRight(x, y);
			}

			if (this.LightbActive) {
				LightbUp(x, y);
				LightbDown(x, y);
				LightbLeft(x, y);
				LightbRight(x, y);
			}
		}

		/// <summary>
		/// The value is first normalised to 1300, then the Bomb2 flags are tested in priority
		/// order: explode, left, right, up, down. Only the first set flag acts. A move happens only
		/// when the target's Feld class is 83, and each action stops sound 28 before playing its
		/// own.
		/// </summary>
		protected void Loop1Bomb2(int x, int y)
		{
			if (this.Map.fMap[x, y] != 1300) {
				this.Map.fMap[x, y] = 1300;
			}

			if (this.Bomb2Explo) {
				DoExplosion(x, y, false);
				NewSoundAlways(15, x, y);
				NoSound(28);
			}
			else if (this.Bomb2Left) {
				if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83) {
					this.Map.fMap[x, y] = 1302;
					SetMap1(x - 1, y, 1311);
					this.SearchMap.Set(x - 1, y, true);
					NoSound(28);
					NewSoundAlways(34, x, y);
				}
			}
			else if (this.Bomb2Right) {
				if (dcTester.Feld.Test(this.Map.Get(x + 1, y)) == 83) {
					this.Map.fMap[x, y] = 1329;
					SetMap0(x + 1, y, 1319);
					this.SearchMap.Set(x + 1, y, true);
					NoSound(28);
					NewSoundAlways(34, x, y);
				}
			}
			else if (this.Bomb2Up) {
				if (dcTester.Feld.Test(this.Map.Get(x, y - 1)) == 83) {
					this.Map.fMap[x, y] = 1338;
					SetMap1(x, y - 1, 1347);
					this.SearchMap.Set(x, y - 1, true);
					NoSound(28);
					NewSoundAlways(34, x, y);
				}
			}
			else if (this.Bomb2Down) {
				if (dcTester.Feld.Test(this.Map.Get(x, y + 1)) == 83) {
					this.Map.fMap[x, y] = 1365;
					SetMap0(x, y + 1, 1355);
					this.SearchMap.Set(x, y + 1, true);
					NoSound(28);
					NewSoundAlways(34, x, y);
				}
				else if (dcTester.Feld.Test(this.Map.Get(x, y + 1)) == 84) {
					this.Map.fMap[x, y] = 1365;
					NoSound(28);
					NewSoundAlways(34, x, y);
					NewSoundVisible(22, x, y);
				}
			}
		}

		/// <summary>
		/// The DoSomething class (67..70) selects the replicator colour. An active replicator
		/// always emits toward x-1. When that cell has Feld class 83 it gets 8505 and Map2 stores
		/// the colour's item for Loop1ReplicatorItem to reveal. Sound 37 plays whenever the
		/// replicator is active, even if the target is blocked.
		/// </summary>
		protected void Loop1Replicator(int x, int y)
		{
			switch (dcTester.DoSomething.Test(this.Map.fMap[x, y])) {
				case 67:
					if (this.ReplicatorrActive) {
						if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83) {
							SetMap1(x - 1, y, 8505);
							this.Map2.Set(x - 1, y,  ReplicatorrItem);
							this.SearchMap.Set(x - 1, y, true);
						}
						NewSoundVisible(37, x - 1, y);
					}
					break;

				case 68:
					if (this.ReplicatoryActive) {
						if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83) {
							SetMap1(x - 1, y, 8505);
							this.Map2.Set(x - 1, y, this.ReplicatoryItem);
							this.SearchMap.Set(x - 1, y, true);
						}
						NewSoundVisible(37, x - 1, y);
					}
					break;

				case 69:
					if (this.ReplicatorbActive) {
						if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83) {
							SetMap1(x - 1, y, 8505);
							this.Map2.Set(x - 1, y, this.ReplicatorbItem);
							this.SearchMap.Set(x - 1, y, true);
						}
						NewSoundVisible(37, x - 1, y);
					}
					break;

				case 70:
					if (this.ReplicatorgActive) {
						if (dcTester.Feld.Test(this.Map.Get(x - 1, y)) == 83) {
							SetMap1(x - 1, y, 8505);
							this.Map2.Set(x - 1, y, this.ReplicatorgItem);
							this.SearchMap.Set(x - 1, y, true);
						}
						NewSoundVisible(37, x - 1, y);
					}
					break;
			}
		}

		/// <summary>
		/// Copies the item stored in Map2 into the main map, turning 2601 into 2600 when exitOpen
		/// is set. It flags the cell below rather than this one, so whatever sits under the new
		/// item is re-examined.
		/// </summary>
		protected void Loop1ReplicatorItem(int x, int y)
		{
			if (this.exitOpen && this.Map2.fMap2[x, y] == 2601) {
				this.Map.fMap[x, y] = 2600;
			}
			else {
				this.Map.fMap[x, y] = this.Map2.fMap2[x, y];
			}
			this.SearchMap.Set(x, y + 1, true);
			NewSoundVisible(35, x, y);
		}
		#endregion Loop1 methods

		#region Loop2 methods
		/// <summary>
		/// Idles at 590 with a 1-in-400 chance per call (if NewInt(400) yields 0..399) to start a
		/// run. 591 steps up through 597 to 598, and since 598 is outside 591..597 the next call
		/// resets it to 590. Any unexpected value also resets to 590.
		/// </summary>
		protected void Loop2Emerald(int x, int y)
		{
			if (this.Map.fMap[x, y] == 590) {
				if (this.rnd.NewInt(400) == 0) {
					this.Map.fMap[x, y] = 591;
				}
			}
			else {
				if (this.Map.fMap[x, y] >= 591 && this.Map.fMap[x, y] <= 597) {
					this.Map.fMap[x, y]++;
				}
				else {
					this.Map.fMap[x, y] = 590;
				}
			}
		}

		/// <summary>
		/// Same idle-and-run cycle as Loop2Emerald over 790..798.
		/// </summary>
		protected void Loop2Ruby(int x, int y)
		{
			if (this.Map.fMap[x, y] == 790) {
				if (this.rnd.NewInt(400) == 0) {
					this.Map.fMap[x, y] = 791;
				}
			}
			else {
				if (this.Map.fMap[x, y] >= 791 && this.Map.fMap[x, y] <= 797) {
					this.Map.fMap[x, y]++;
				}
				else {
					this.Map.fMap[x, y] = 790;
				}
			}
		}

		protected void Loop2Inc(int x, int y)
		{
			this.Map.fMap[x, y]++;
		}

		/// <summary>
		/// Same idle-and-run cycle over 390..398.
		/// </summary>
		protected void Loop2Diamond(int x, int y)
		{
			if (this.Map.fMap[x, y] == 390) {
				if (this.rnd.NewInt(400) == 0) {
					this.Map.fMap[x, y] = 391;
				}
			}
			else {
				if (this.Map.fMap[x, y] >= 391 && this.Map.fMap[x, y] <= 397) {
					this.Map.fMap[x, y]++;
				}
				else {
					this.Map.fMap[x, y] = 390;
				}
			}
		}

		protected void Loop2Bomb(int x, int y)
		{
			this.Map.fMap[x, y] = 1100;
		}

		protected void Loop2BigBomb(int x, int y)
		{
			this.Map.fMap[x, y] = 1500;
		}

		/// <summary>
		/// Reset to value 0; Loop2Boulder82 resets to 41 instead.
		/// </summary>
		protected void Loop2Boulder(int x, int y)
		{
			this.Map.fMap[x, y] = 0;
		}

		/// <summary>
		/// By operator precedence the test is (all four neighbours pass Amoeba1Stop) or Amoeba1Time
		/// == 0. When it holds, 17000 is added to shift the cell to another value range and its
		/// search flag is cleared, so it is not rescanned.
		/// </summary>
		protected void Loop2Amoeba1(int x, int y)
		{
			if ((dcTester.Amoeba1Stop.Test(this.Map.Get(x, y - 1)) && dcTester.Amoeba1Stop.Test(this.Map.Get(x, y + 1)) && dcTester.Amoeba1Stop.Test(this.Map.Get(x - 1, y)) && dcTester.Amoeba1Stop.Test(this.Map.Get(x + 1, y)) || this.Amoeba1Time == 0)) {
				this.Map.fMap[x, y] += 17000;
				this.SearchMap.fSearchMap[x, y] = false;
			}
		}

		/// <summary>
		/// Same test for the second amoeba kind, using Amoeba2Stop, Amoeba2Time and an offset of
		/// 16704.
		/// </summary>
		protected void Loop2Amoeba2(int x, int y)
		{
			if ((dcTester.Amoeba2Stop.Test(this.Map.Get(x, y - 1)) && dcTester.Amoeba2Stop.Test(this.Map.Get(x, y + 1)) && dcTester.Amoeba2Stop.Test(this.Map.Get(x - 1, y)) && dcTester.Amoeba2Stop.Test(this.Map.Get(x + 1, y)) || this.Amoeba2Time == 0)) {
				this.Map.fMap[x, y] += 16704;
				this.SearchMap.fSearchMap[x, y] = false;
			}
		}

		/// <summary>
		/// While WallActive, each wall kind cycles through eight values: 3800..3807, with 3807
		/// wrapping to 3800, and 3900..3907 likewise. Inactive walls are left unchanged.
		/// </summary>
		protected void Loop2MagicWall(int x, int y)
		{
			if (this.WallActive) {
				if (this.Map.fMap[x, y] == 3807) {
					this.Map.fMap[x, y] = 3800;
				}
				else if (this.Map.fMap[x, y] == 3907) {
					this.Map.fMap[x, y] = 3900;
				}
				else {
					this.Map.fMap[x, y]++;
				}
			}
		}

		/// <summary>
		/// Acts only at the end value 2332, switching to 20001 and flagging the cell above so
		/// anything resting on it is re-examined.
		/// </summary>
		protected void Loop2Quicksand1(int x, int y)
		{
			if (this.Map.fMap[x, y] == 2332) {
				this.Map.fMap[x, y] = 20001;
				this.SearchMap.Set(x, y - 1, true);
			}
		}
		
		/// <summary>
		/// Same as Loop2Quicksand1 for the second kind, ending at 2464 and switching to 20002.
		/// </summary>
		protected void Loop2Quicksand2(int x, int y)
		{
			if (this.Map.fMap[x, y] == 2464) {
				this.Map.fMap[x, y] = 20002;
				this.SearchMap.Set(x, y - 1, true);
			}
		}

		protected void Loop2Empty(int x, int y)
		{
			this.Map.fMap[x, y] = 20000;
			SearchMapAround(x, y);
		}

		/// <summary>
		/// Green-belt counterpart of the belt cycling, with bands starting at 6701, 6710 and 6719.
		/// Unlike the Loop1 versions, the Loop2 belt handlers play no sound.
		/// </summary>
		protected void Loop2Beltg(int x, int y)
		{
			short temp;

			if (this.BeltgDirection == dcConsts.tConveyorBeltMove.BeltMoveLeft) {
				this.Map.fMap[x, y]++;
				temp = this.Map.fMap[x, y];
				if (temp == 6709 || temp == 6718 || temp == 6727) {
					this.Map.fMap[x, y] -= 8;
				}
			}
			else if (this.BeltgDirection == dcConsts.tConveyorBeltMove.BeltMoveRight) {
				this.Map.fMap[x, y]--;
				temp = this.Map.fMap[x, y];
				if (temp == 6700 || temp == 6709 || temp == 6718) {
					this.Map.fMap[x, y] += 8;
				}
			}
		}

		protected void Loop2Beltr(int x, int y)
		{
			short temp;

			if (this.BeltrDirection == dcConsts.tConveyorBeltMove.BeltMoveLeft) {
				this.Map.fMap[x, y]++;
				temp = this.Map.fMap[x, y];
				if (temp == 6809 || temp == 6818 || temp == 6827) {
					this.Map.fMap[x, y] -= 8;
				}
			}
			else if (this.BeltrDirection == dcConsts.tConveyorBeltMove.BeltMoveRight) {
				this.Map.fMap[x, y]--;
				temp = this.Map.fMap[x, y];
				if (temp == 6800 || temp == 6809 || temp == 6818) {
					this.Map.fMap[x, y] += 8;
				}
			}
		}

		protected void Loop2Beltb(int x, int y)
		{
			short temp;

			if (this.BeltbDirection == dcConsts.tConveyorBeltMove.BeltMoveLeft) {
				this.Map.fMap[x, y]++;
				temp = this.Map.fMap[x, y];
				if (temp == 6909 || temp == 6918 || temp == 6927) {
					this.Map.fMap[x, y] -= 8;
				}
			}
			else if (this.BeltbDirection == dcConsts.tConveyorBeltMove.BeltMoveRight) {
				this.Map.fMap[x, y]--;
				temp = this.Map.fMap[x, y];
				if (temp == 6900 || temp == 6909 || temp == 6918) {
					this.Map.fMap[x, y] += 8;
				}
			}
		}

		protected void Loop2Belty(int x, int y)
		{
			short temp;

			if (this.BeltyDirection == dcConsts.tConveyorBeltMove.BeltMoveLeft) {
				this.Map.fMap[x, y]++;
				temp = this.Map.fMap[x, y];
				if (temp == 7009 || temp == 7018 || temp == 7027) {
					this.Map.fMap[x, y] -= 8;
				}
			}
			else if (this.BeltyDirection == dcConsts.tConveyorBeltMove.BeltMoveRight) {
				this.Map.fMap[x, y]--;
				temp = this.Map.fMap[x, y];
				if (temp == 7000 || temp == 7009 || temp == 7018) {
					this.Map.fMap[x, y] += 8;
				}
			}
		}

		protected void Loop2Player(int x, int y)
		{
			this.Map.fMap[x, y] = 20003;
		}

		/// <summary>
		/// Identical to Loop1PlayerEarthGrass.
		/// </summary>
		protected void Loop2PlayerEarthGrass(int x, int y)
		{
			switch (dcTester.Special.Test(this.Map.fMap[x, y])) {
				case 31:
					CheckEarthUp(x, y - 1);
					break;

				case 32:
					CheckEarthDown(x, y + 1);
					break;

				case 33:
					CheckEarthLeft(x - 1, y);
					break;

				case 34:
					CheckEarthRight(x + 1, y);
					break;
			}
			this.Map.fMap[x, y]++;
		}

		protected void Loop2Drop1(int x, int y)
		{
			this.Map.fMap[x, y] = 3300;
		}

		protected void Loop2Drop2(int x, int y)
		{
			this.Map.fMap[x, y] = 3600;
		}

		protected void Loop2Earth(int x, int y)
		{
			this.Map.fMap[x, y] = 20115;
			CheckEarth(x, y);
			SearchMapAround(x, y);
		}

		/// <summary>
		/// Resets grass to 8615 and recomputes its earth edges. It stays in the search only while
		/// it can still spread: the flag is cleared when GrassTime is 0 or none of the four
		/// neighbours has Feld class 83.
		/// </summary>
		protected void Loop2Grass(int x, int y)
		{
			this.Map.fMap[x, y] = 8615;
			CheckEarth(x, y);
			if (this.GrassTime == 0 || (dcTester.Feld.Test(this.Map.Get(x, y - 1)) != 83 && dcTester.Feld.Test(this.Map.Get(x, y + 1)) != 83 && dcTester.Feld.Test(this.Map.Get(x - 1, y)) != 83 && dcTester.Feld.Test(this.Map.Get(x + 1, y)) != 83)) {
				this.SearchMap.fSearchMap[x, y] = false;
			}
		}

		/// <summary>
		/// Same cycle as Loop1Wheel but without sound 9.
		/// </summary>
		protected void Loop2Wheel(int x, int y)
		{
			if (this.WheelTime > 0) {
				if (this.Map.fMap[x, y] == 2808) {
					this.Map.fMap[x, y] = 2801;
				}
				else {
					this.Map.fMap[x, y]++;
				}
			}
			else {
				this.RobotX = -99999;
				this.RobotY = -99999;
			}
		}

		/// <summary>
		/// Same cycle as Loop1TimeWheel but without sound 27.
		/// </summary>
		protected void Loop2TimeWheel(int x, int y)
		{
			if (this.TimeWheelTime > 0) {
				if (this.Map.fMap[x, y] == 2908 || this.Map.fMap[x, y] == 21201) {
					this.Map.fMap[x, y] = 2901;
				}
				else {
					this.Map.fMap[x, y]++;
				}
			}
			else {
				this.Map.fMap[x, y] = 21201;
			}
		}

		protected void Loop2Pearl(int x, int y)
		{
			this.Map.fMap[x, y] = 1700;
		}

		protected void Loop2Crystal(int x, int y)
		{
			this.Map.fMap[x, y] = 1900;
		}

		protected void Loop2Nut(int x, int y)
		{
			this.Map.fMap[x, y] = 900;
		}

		/// <summary>
		/// Both Goto*Explo handlers move the cell to 2169 and set Map2 to the value it is to have
		/// later. 20000 is used here, while Loop2GotoBugExplo uses 390, the idle value of
		/// Loop2Diamond.
		/// </summary>
		protected void Loop2GotoNormExplo(int x, int y)
		{
			this.Map.fMap[x, y] = 2169;
			this.Map2.fMap2[x, y] = 20000;
		}

		protected void Loop2Boulder82(int x, int y)
		{
			this.Map.fMap[x, y] = 41;
		}

		protected void Loop2GotoBugExplo(int x, int y)
		{
			this.Map.fMap[x, y] = 2169;
			this.Map2.fMap2[x, y] = 390;
		}
		
		protected void Loop2Steel(int x, int y)
		{
			this.Map.fMap[x, y] = 21400;
			this.SearchMap.fSearchMap[x, y] = false;
		}

		/// <summary>
		/// The Loop2 variants of ExploMap2, Mine2 and Light run exactly the same logic as their
		/// Loop1 counterparts.
		/// </summary>
		protected void Loop2ExploMap2(int x, int y)
		{
			Loop1ExploMap2(x, y);
		}

		protected void Loop2Mine2(int x, int y)
		{
			Loop1Mine2(x, y);
		}

		protected void Loop2Light(int x, int y)
		{
			Loop1Light(x, y);
		}

		/// <summary>
		/// Only the normalisation to 1300; the Bomb2 flags are handled solely by Loop1Bomb2.
		/// </summary>
		protected void Loop2Bomb2(int x, int y)
		{
			if (this.Map.fMap[x, y] != 1300) {
				this.Map.fMap[x, y] = 1300;
			}
		}
		#endregion Loop2 methods

		#endregion Phase 1 Methods

	}
}
