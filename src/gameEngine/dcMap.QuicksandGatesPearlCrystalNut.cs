/*
 * Per-cell update handlers for dcMap's first pass. Each method takes a cell coordinate and moves
 * that cell's numeric state in Map.fMap forward according to its neighbours. Neighbours are
 * classified by the dcTester testers (Feld, Emerald, Special, DoSomething, PlayMove), and a Feld
 * result of t_Fixed is the usual condition for moving or growing into a cell. Other cells are
 * written through SetMap0 or SetMap1, and SearchMap flags control which cells stay active: a
 * handler clears its own flag when its cell settles and sets the flag of a cell it has just
 * written. Shared state (belt directions, WallTime, gate flags, Score, counters, EndTime) is read
 * or changed in place, and sounds go out through NewSoundVisible or NewSoundAlways.
 */
using static DiamondCaves.gameEngine.dcConsts;
using static DiamondCaves.gameEngine.dcSound;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DiamondCaves.gameEngine
{
	internal partial class dcMap
    {
		/// <summary>
		/// Steps a cell of the first quicksand kind. Only state 2316 tries to advance, and it needs
		/// the cell below to be either t_Fixed or one of the two resting quicksand values 20001 or
		/// 20002. Any other current state resets the cell to 20001, sets the flag of the cell above
		/// so that cell gets processed, and clears this cell's own flag.
		/// </summary>
		protected void Loop1Quicksand1(int x, int y)
		{
			//'Quicksand'
			if (Map.fMap[x, y] == 2316)
			{
				// The three branches share one result: this cell becomes 2318 and the cell below
				// is flagged. They differ only in what is written below. A t_Fixed cell gets 69,
				// 20001 gets 2300, and 20002 gets 2400.
				if (dcTester.Feld.Test(Map.Get(x, y + 1)) == t_Fixed)
				{
					SetMap0(x, y + 1, 69);
					Map.fMap[x, y] = 2318;
					SearchMap.Set(x, y + 1, true);
				}
				else if (Map.Get(x, y + 1) == 20001)
				{
					SetMap0(x, y + 1, 2300);
					Map.fMap[x, y] = 2318;
					SearchMap.Set(x, y + 1, true);
				}
				else if (Map.Get(x, y + 1) == 20002)
				{
					SetMap0(x, y + 1, 2400);
					Map.fMap[x, y] = 2318;
					SearchMap.Set(x, y + 1, true);
				}
				else
				{
					// Nothing below can take the content, so the cell stays at 2316 and leaves
					// SearchMap.
					SearchMap.fSearchMap[x, y] = false;
				}
			}
			else
			{
				// Any state other than 2316 counts as finished. Flagging the cell above lets
				// whatever rests on this cell react to it settling back to 20001.
				Map.fMap[x, y] = 20001;
				SearchMap.Set(x, y - 1, true);
				SearchMap.fSearchMap[x, y] = false;
			}
		}

		/// <summary>
		/// Mirrors Loop1Quicksand1 for the second kind. The states are 2432 to 2434, the value
		/// written into a t_Fixed cell below is 103, and the resting value is 20002. Here 20002 is
		/// tested before 20001, but because the two values cannot both match, the result is the
		/// same either way.
		/// </summary>
		protected void Loop1Quicksand2(int x, int y)
		{
			//'Quicksand'
			if (Map.fMap[x, y] == 2432)
			{
				if (dcTester.Feld.Test(Map.Get(x, y + 1)) == t_Fixed)
				{
					SetMap0(x, y + 1, 103);
					Map.fMap[x, y] = 2434;
					SearchMap.Set(x, y + 1, true);
				}
				else if (Map.Get(x, y + 1) == 20002)
				{
					SetMap0(x, y + 1, 2400);
					Map.fMap[x, y] = 2434;
					SearchMap.Set(x, y + 1, true);
				}
				else if (Map.Get(x, y + 1) == 20001)
				{
					SetMap0(x, y + 1, 2300);
					Map.fMap[x, y] = 2434;
					SearchMap.Set(x, y + 1, true);
				}
				else
				{
					SearchMap.fSearchMap[x, y] = false;
				}
			}
			else
			{
				Map.fMap[x, y] = 20002;
				SearchMap.Set(x, y - 1, true);
				SearchMap.fSearchMap[x, y] = false;
			}
		}

		/// <summary>
		/// Does nothing unless SwitchGateChange is set. When it is set, a cell in state 6500 moves
		/// to 6512 and every other switch-gate state moves to 6503, so a flip always lands on one
		/// of those two values. Sound 25 is played for either change.
		/// </summary>
		protected void Loop1SwitchGate(int x, int y)
		{
			//'SwitchGate'
			if (SwitchGateChange)
			{
				if (Map.fMap[x, y] == 6500)
				{
					Map.fMap[x, y] = 6512;
				}
				else
				{
					Map.fMap[x, y] = 6503;
				}

				NewSoundVisible(25, x, y);
			}
		}

		/// <summary>
		/// Compares the cell's two time-gate states with TimeGateOpen. State 6522 moves to 6534
		/// once the gate is no longer open, and 6523 moves to 6525 once it is open. Every other
		/// state is left alone, and there is no sound for it.
		/// </summary>
		protected void Loop1TimeGate(int x, int y)
		{
			//'TimeGate'
			if (Map.fMap[x, y] == 6522)
			{
				if (!TimeGateOpen)
				{
					Map.fMap[x, y] = 6534;
					NewSoundVisible(57, x, y);
				}
			}
			else if (Map.fMap[x, y] == 6523)
			{
				if (TimeGateOpen)
				{
					Map.fMap[x, y] = 6525;
					NewSoundVisible(57, x, y);
				}
			}
		}

		/// <summary>
		/// Handles a pearl by what lies directly below it, as classified by the Emerald tester.
		/// State 1745 is the one that breaks. In most cases below, a 1745 pearl becomes 1799, plays
		/// sound 52 and increments PearlsDestroyed, while a pearl in any other state settles or
		/// rolls.
		/// </summary>
		protected void Loop1Pearl(int x, int y)
		{
			//'Pearl'
			short cDown = dcTester.Emerald.Test(Map.Get(x, y + 1));
			switch (cDown)
			{
				case t_empty:
					if (Map.fMap[x, y] == 1745)
					{
						Map.fMap[x, y] = 1799; //destroy
						NewSoundVisible(52, x, y);
						PearlsDestroyed++;
					}
					else
					{
						// A non-1745 pearl above an empty cell only leaves SearchMap here. Its
						// state is not changed.
						SearchMap.fSearchMap[x, y] = false;
					}
					break;
				case t_pressure_plate_stone:
					// Unlike most settling branches, this one does not clear the cell's SearchMap
					// flag.
					Map.fMap[x, y] = 1700; //statisch
					break;
				case t_pressure_plate_press:
					// The pearl takes 1747, the plate cell below takes 1737, and that plate is
					// flagged so it is processed.
					Map.fMap[x, y] = 1747;
					SetMap0(x, y + 1, 1737);
					SearchMap.Set(x, y + 1, true);
					break;
				case t_stone_falling:
					if (Map.fMap[x, y] == 1745)
					{
						Map.fMap[x, y] = 1799;
						NewSoundVisible(52, x, y);
						PearlsDestroyed++;
					}
					else
					{
						// A coin flip picks which side is tried first. A roll to one side needs
						// that side cell to be t_Fixed and the cell diagonally below on that side
						// to test at t_Fixed or higher. For example, if rnd returns 1 and both
						// sides qualify, the pearl goes right (self 1729, right 1719).
						if (rnd.NewInt(2) == 0)
						{ //we need more random!
							if (dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed && dcTester.Feld.Test(Map.Get(x - 1, y + 1)) >= t_Fixed)
							{
								// A left roll writes 1711 through SetMap1 and flags the left cell.
								// A right roll writes 1719 through SetMap0 and flags nothing.
								SetMap1(x - 1, y, 1711);
								Map.fMap[x, y] = 1702;
								SearchMap.Set(x - 1, y, true);
							}
							else if (dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed && dcTester.Feld.Test(Map.Get(x + 1, y + 1)) >= t_Fixed)
							{
								Map.fMap[x, y] = 1729;
								SetMap0(x + 1, y, 1719);
							}
							else
							{
								// Neither side is open, so the pearl settles as static 1700 and
								// drops out of SearchMap.
								Map.fMap[x, y] = 1700; //statisch
								SearchMap.fSearchMap[x, y] = false;
							}
						}
						else
						{
							if (dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed && dcTester.Feld.Test(Map.Get(x + 1, y + 1)) >= t_Fixed)
							{
								Map.fMap[x, y] = 1729;
								SetMap0(x + 1, y, 1719);
							}
							else if (dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed && dcTester.Feld.Test(Map.Get(x - 1, y + 1)) >= t_Fixed)
							{
								SetMap1(x - 1, y, 1711);
								Map.fMap[x, y] = 1702;
								SearchMap.Set(x - 1, y, true);
							}
							else
							{
								Map.fMap[x, y] = 1700; //statisch
								SearchMap.fSearchMap[x, y] = false;
							}
						}
					}
					break;
				case t_ConveyorBeltg:
				case t_ConveyorBeltr:
				case t_ConveyorBeltb:
				case t_ConveyorBelty:
					if (Map.fMap[x, y] == 1745)
					{
						Map.fMap[x, y] = 1799;
						NewSoundVisible(52, x, y);
						PearlsDestroyed++;
					}
					else
					{
						// BeltStopBeforeLeft is the default, and it matches neither move test
						// below. A belt colour without a moving direction therefore leaves the
						// pearl unchanged, and nothing here clears its SearchMap flag.
						tConveyorBeltMove belt_direction = tConveyorBeltMove.BeltStopBeforeLeft;
						// This repeats the Emerald test of the cell below only to choose which of
						// the four colour direction fields applies.
						switch (dcTester.Emerald.Test(Map.Get(x, y + 1)))
						{
							case t_ConveyorBeltg:
								belt_direction = BeltgDirection;
								break;
							case t_ConveyorBeltr:
								belt_direction = BeltrDirection;
								break;
							case t_ConveyorBeltb:
								belt_direction = BeltbDirection;
								break;
							case t_ConveyorBelty:
								belt_direction = BeltyDirection;
								break;
						}
						if (belt_direction == tConveyorBeltMove.BeltMoveLeft && dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed)
						{
							// Moving left marks the left cell with 1774 and puts this cell in
							// 1783. Moving right marks the right cell with 1764 and puts this cell
							// in 1756. Each move needs the target side to be t_Fixed.
							SetMap1(x - 1, y, 1774);
							Map.fMap[x, y] = 1783;
							SearchMap.Set(x - 1, y, true);
						}
						else if (belt_direction == tConveyorBeltMove.BeltMoveRight && dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed)
						{
							SetMap0(x + 1, y, 1764);
							Map.fMap[x, y] = 1756;
						}
					}
					break;
				case t_wall:
					if (Map.fMap[x, y] == 1745)
					{
						// While WallTime is positive, a falling pearl hitting the wall turns on
						// WallActive and takes 1747. If the cell two below is t_Fixed, 1133 is
						// placed there, and both cells below are flagged so the wall and the
						// output cell get processed.
						if (WallTime > 0)
						{
							WallActive = true;
							Map.fMap[x, y] = 1747;
							if (dcTester.Feld.Test(Map.Get(x, y + 2)) == t_Fixed)
							{
								SetMap0(x, y + 2, 1133);
								SearchMap.Set(x, y + 1, true);
								SearchMap.Set(x, y + 2, true);
							}
						}
						else
						{
							// Once WallTime has run out, the wall breaks the pearl the same way an
							// ordinary hard landing does.
							Map.fMap[x, y] = 1799;
							NewSoundVisible(52, x, y);
							PearlsDestroyed++;
						}
					}
					else
					{
						Map.fMap[x, y] = 1700; //statisch
						SearchMap.fSearchMap[x, y] = false;
					}
					break;
				case t_wall_down:
					// This happens whatever the pearl's current state is, and sound 22 plays.
					Map.fMap[x, y] = 1747;
					NewSoundVisible(22, x, y);
					break;
				case t_mud:
					// Only a 1745 pearl reacts to mud. The mud cell below becomes 8001 and the
					// pearl breaks. Any other state does nothing, and its flag stays set.
					if (Map.Get(x, y) == 1745)
					{
						SetMap0(x, y + 1, 8001);
						Map.fMap[x, y] = 1799;
						NewSoundVisible(52, x, y);
						PearlsDestroyed++;
					}
					break;
				case t_quicksand_without_stones:
					// On quicksand with no stones, the action depends on the pearl's own state.
					// 1745 breaks. 1781 and 1772 try to move left or right into a t_Fixed
					// neighbour, using the same values as the belt moves. Any other state becomes
					// 1700 without leaving SearchMap.
					switch (Map.fMap[x, y])
					{
						case 1745:
							Map.fMap[x, y] = 1799;
							NewSoundVisible(52, x, y);
							PearlsDestroyed++;
							break;
						case 1781:
							if (dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed)
							{
								SetMap1(x - 1, y, 1774);
								Map.fMap[x, y] = 1783;
								SearchMap.Set(x - 1, y, true);
							}
							break;
						case 1772:
							if (dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed)
							{
								SetMap0(x + 1, y, 1764);
								Map.fMap[x, y] = 1756;
							}
							break;
						default:
							Map.fMap[x, y] = 1700;
							break;
					}
					break;
				case t_player1:
					if (Map.fMap[x, y] == 1745)
					{
						// Map2 holds the identity of the player in the cell below. That value
						// decides whether a shield applies and which player is marked dead.
						int p = Map2.Get(x, y + 1);
						if (PlayerShield(p))
						{
							// powerpil
							Map.fMap[x, y] = 1799;
							NewSoundVisible(52, x, y);
							PearlsDestroyed++;
						}
						else
						{
							// The crush applies only when the PlayMove test fails for the player
							// cell, meaning a player caught partway through a move is spared. The
							// crush writes 1747 here, 2162 below and 20000 into Map2 below. It
							// marks the player dead, plays sound 30 to everyone, and sets EndTime
							// to 0.
							if (!dcTester.PlayMove.Test(Map.Get(x, y + 1)))
							{ // !move(1)
								Map.fMap[x, y] = 1747;
								SetMap0(x, y + 1, 2162); // player1_dead; 
								Map2.Set(x, y + 1, 20000); // $4e20
								SearchMap.Set(x, y + 1, true);
								SetPlayerAlive(p, false);
								NewSoundAlways(30);
								EndTime = 0;
							}
						}
					}
					break;
				default:
					// Any other surface below breaks a 1745 pearl. A pearl in any other state just
					// stops being searched, keeping its state.
					if (Map.fMap[x, y] == 1745)
					{
						Map.fMap[x, y] = 1799;
						NewSoundVisible(52, x, y);
						PearlsDestroyed++;
					}
					else
					{
						SearchMap.fSearchMap[x, y] = false;
					}
					break;
			}
		}

		/// <summary>
		/// Uses the same neighbour dispatch as the pearl, with crystal states around 1900. A
		/// crystal never breaks: where a 1745 pearl would be destroyed, a 1945 crystal plays sound
		/// 0 and settles at 1900 or rolls.
		/// </summary>
		protected void Loop1Crystal(int x, int y)
		{
			//'Crystal'
			short cDown = dcTester.Emerald.Test(Map.Get(x, y + 1));
			switch (cDown)
			{
				case t_empty:
					// The landing sound plays only for a crystal that was in state 1945 and whose
					// cell below is not t_Fixed. After that the crystal settles at 1900, whatever
					// state it was in.
					if (Map.Get(x, y) == 1945)
					{
						if (dcTester.Feld.Test(Map.Get(x, y + 1)) != t_Fixed)
						{
							NewSoundVisible(0, x, y);
						}
					}
					Map.fMap[x, y] = 1900; //statisch
					SearchMap.fSearchMap[x, y] = false;
					break;
				case t_oak_wood_without_stone:
					// Oak wood without a stone stops a crystal in any state at once, and no sound
					// plays.
					Map.fMap[x, y] = 1900; //statisch
					SearchMap.fSearchMap[x, y] = false;
					break;
				case t_pressure_plate_press:
					Map.fMap[x, y] = 1947;
					SetMap0(x, y + 1, 1937);
					SearchMap.Set(x, y + 1, true);
					break;
				case t_stone_falling:
					// Unlike the pearl, a crystal on a falling stone always tries to roll. State
					// 1945 only adds sound 0 before the roll.
					if (Map.fMap[x, y] == 1945)
					{
						// play sound only when moving
						NewSoundVisible(0, x, y);
					}
					if (rnd.NewInt(2) == 0)
					{ //we need more random!
						if (dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed && dcTester.Feld.Test(Map.Get(x - 1, y + 1)) >= t_Fixed)
						{
							// A left roll uses 1911 in the neighbour and 1902 here and flags the
							// neighbour. A right roll uses 1919 and 1929 with no flag.
							SetMap1(x - 1, y, 1911);
							Map.fMap[x, y] = 1902;
							SearchMap.Set(x - 1, y, true);
						}
						else if (dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed && dcTester.Feld.Test(Map.Get(x + 1, y + 1)) >= t_Fixed)
						{
							Map.fMap[x, y] = 1929;
							SetMap0(x + 1, y, 1919);
						}
						else
						{
							Map.fMap[x, y] = 1900; //statisch
							SearchMap.fSearchMap[x, y] = false;
						}
					}
					else
					{
						if (dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed && dcTester.Feld.Test(Map.Get(x + 1, y + 1)) >= t_Fixed)
						{
							Map.fMap[x, y] = 1929;
							SetMap0(x + 1, y, 1919);
						}
						else if (dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed && dcTester.Feld.Test(Map.Get(x - 1, y + 1)) >= t_Fixed)
						{
							SetMap1(x - 1, y, 1911);
							Map.fMap[x, y] = 1902;
							SearchMap.Set(x - 1, y, true);
						}
						else
						{
							Map.fMap[x, y] = 1900; //statisch
							SearchMap.fSearchMap[x, y] = false;
						}
					}
					break;
				case t_ConveyorBeltg:
				case t_ConveyorBeltr:
				case t_ConveyorBeltb:
				case t_ConveyorBelty:
					if (Map.fMap[x, y] == 1945)
					{
						// play sound only when moving
						NewSoundVisible(0, x, y);
					}
					// If the belt is not moving, or the target side is not t_Fixed, the crystal
					// keeps its state and its SearchMap flag.
					tConveyorBeltMove belt_direction = tConveyorBeltMove.BeltStopBeforeLeft;
					switch (dcTester.Emerald.Test(Map.Get(x, y + 1)))
					{
						case t_ConveyorBeltg:
							belt_direction = BeltgDirection;
							break;
						case t_ConveyorBeltr:
							belt_direction = BeltrDirection;
							break;
						case t_ConveyorBeltb:
							belt_direction = BeltbDirection;
							break;
						case t_ConveyorBelty:
							belt_direction = BeltyDirection;
							break;
					}
					if (belt_direction == tConveyorBeltMove.BeltMoveLeft && dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed)
					{
						SetMap1(x - 1, y, 1974);
						Map.fMap[x, y] = 1983;
						SearchMap.Set(x - 1, y, true);
					}
					else if (belt_direction == tConveyorBeltMove.BeltMoveRight && dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed)
					{
						SetMap0(x + 1, y, 1964);
						Map.fMap[x, y] = 1956;
					}
					break;
				case t_wall:
					if (Map.fMap[x, y] == 1945)
					{
						// With WallTime positive, the crystal takes 1947 and feeds 1937 into a
						// t_Fixed cell two below, flagging both cells below. This is the same
						// value the pressure plate receives.
						if (WallTime > 0)
						{
							WallActive = true;
							Map.fMap[x, y] = 1947;
							if (dcTester.Feld.Test(Map.Get(x, y + 2)) == t_Fixed)
							{
								SetMap0(x, y + 2, 1937);
								SearchMap.Set(x, y + 1, true);
								SearchMap.Set(x, y + 2, true);
							}
						}
						else
						{
							// With WallTime at 0 a falling crystal keeps state 1945 and plays its
							// landing sound; pass two settles it.
							NewSoundVisible(0, x, y);
							return;
						}
					}
					else
					{
						// A crystal not in 1945 rests on the wall as static 1900.
						Map.fMap[x, y] = 1900; //statisch
						SearchMap.fSearchMap[x, y] = false;
					}
					break;
				case t_wall_down:
					Map.fMap[x, y] = 1947;
					NewSoundVisible(22, x, y);
					break;
				case t_mud:
					// Only state 1945 turns the mud below into 8001 and settles. Any other state
					// leaves everything as it is.
					if (Map.Get(x, y) == 1945)
					{
						SetMap0(x, y + 1, 8001);
						Map.fMap[x, y] = 1900; //statisch
						NewSoundVisible(0, x, y);
					}
					break;
				case t_quicksand_without_stones:
					// 1945 settles with sound 0. 1981 tries a left move (1974, 1983) and 1972
					// tries a right move (1964, 1956). Any other state settles and is dropped from
					// SearchMap.
					switch (Map.fMap[x, y])
					{
						case 1945:
							NewSoundVisible(0, x, y);
							Map.fMap[x, y] = 1900;
							break;
						case 1981:
							if (dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed)
							{
								SetMap1(x - 1, y, 1974);
								Map.fMap[x, y] = 1983;
								SearchMap.Set(x - 1, y, true);
							}
							break;
						case 1972:
							if (dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed)
							{
								SetMap0(x + 1, y, 1964);
								Map.fMap[x, y] = 1956;
							}
							break;
						default:
							Map.fMap[x, y] = 1900;
							SearchMap.fSearchMap[x, y] = false;
							break;
					}
					break;
				case t_player1:
					int cPlayer = Map2.Get(x, y + 1);
					// Only a 1945 crystal affects the player below. A shielded player stops the
					// crystal at 1900, and this branch does not clear its SearchMap flag.
					if (Map.fMap[x, y] == 1945)
					{
						if (PlayerShield(cPlayer))
						{
							// crystalpil
							NewSoundVisible(0, x, y);
							Map.fMap[x, y] = 1900;
						}
						else if (!dcTester.PlayMove.Test(Map.Get(x, y + 1)))
						{
							// !move(1)
							Map.fMap[x, y] = 1947;
							// This is the same crush sequence as the pearl's, with 1947 as the
							// crystal's own resulting state.
							SetMap0(x, y + 1, 2162); // player1_dead;
							Map2.Set(x, y + 1, 20000); // $4e20
							SearchMap.Set(x, y + 1, true);
							SetPlayerAlive(cPlayer, false);
							NewSoundAlways(30);
							EndTime = 0;
						}
					}
					break;
				default:
					// A 1945 crystal gets its landing sound unless the cell below is t_Fixed. The
					// crystal then settles no matter which state it had.
					if (Map.fMap[x, y] == 1945)
					{
						if (dcTester.Feld.Test(Map.Get(x, y + 1)) != t_Fixed)
						{
							// play sound only when moving
							NewSoundVisible(0, x, y);
						}
					}
					Map.fMap[x, y] = 1900; //statisch
					SearchMap.fSearchMap[x, y] = false;
					break;
			}
		}

		/// <summary>
		/// Uses the same neighbour dispatch for nuts, with states around 900 and a moving state of
		/// 941. The difference is that a 941 nut landing on a falling stone can be cracked, which
		/// adds NutScore to Score and increments NutCracked.
		/// </summary>
		protected void Loop1Nut(int x, int y)
		{
			//'Nut'
			short cDown = dcTester.Emerald.Test(Map.Get(x, y + 1));
			switch (cDown)
			{
				case t_empty:
				case t_wall:
				// Case 9 is grouped with empty and wall, so a nut over a wall settles instead of
				// passing through it. A 941 nut plays sound 12 unless the cell below is t_Fixed.
				case 9:
					if (Map.fMap[x, y] == 941)
					{
						if (dcTester.Feld.Test(Map.Get(x, y + 1)) != t_Fixed)
						{
							// play sound only when moving
							NewSoundVisible(12, x, y);
						}
					}
					Map.fMap[x, y] = 900; //statisch;
					SearchMap.fSearchMap[x, y] = false;
					break;
				case t_pressure_plate_press:
					// The nut takes 943, the plate below takes 933, and the plate is flagged.
					Map.fMap[x, y] = 943;
					SetMap0(x, y + 1, 933);
					SearchMap.Set(x, y + 1, true);
					break;
				case t_stone_falling:
					if (Map.fMap[x, y] == 941)
					{
						NewSoundVisible(12, x, y);
						// The crack needs the Special tester to report t_sp_light for the stone
						// below. The cracked state 988 then stops the rolling check that follows.
						if (dcTester.Special.Test(Map.Get(x, y + 1)) == t_sp_light)
						{
							Map.fMap[x, y] = 988;
							Score += NutScore;
							NewSoundVisible(18, x, y);
							NutCracked++;
						}
					}
					// Nuts that were not cracked roll. This includes nuts that were never in state
					// 941. The rules match the pearl's: the coin flip picks a side, the side must
					// be t_Fixed, and the diagonal must be at t_Fixed or higher.
					if (Map.fMap[x, y] != 988)
					{
						if (rnd.NewInt(2) == 0)
						{ //we need more random!
							if (dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed && dcTester.Feld.Test(Map.Get(x - 1, y + 1)) >= t_Fixed)
							{
								// A left roll uses 910 in the neighbour and 902 here and flags the
								// neighbour. A right roll uses 917 and 926 with no flag.
								SetMap1(x - 1, y, 910);
								Map.fMap[x, y] = 902;
								SearchMap.Set(x - 1, y, true);
							}
							else if (dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed && dcTester.Feld.Test(Map.Get(x + 1, y + 1)) >= t_Fixed)
							{
								Map.fMap[x, y] = 926;
								SetMap0(x + 1, y, 917);
							}
							else
							{
								Map.fMap[x, y] = 900;
								SearchMap.fSearchMap[x, y] = false;
							}
						}
						else
						{
							if (dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed && dcTester.Feld.Test(Map.Get(x + 1, y + 1)) >= t_Fixed)
							{
								Map.fMap[x, y] = 926;
								SetMap0(x + 1, y, 917);
							}
							else if (dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed && dcTester.Feld.Test(Map.Get(x - 1, y + 1)) >= t_Fixed)
							{
								SetMap1(x - 1, y, 910);
								Map.fMap[x, y] = 902;
								SearchMap.Set(x - 1, y, true);
							}
							else
							{
								Map.fMap[x, y] = 900;
								SearchMap.fSearchMap[x, y] = false;
							}
						}
					}
					break;
				case t_ConveyorBeltg:
				case t_ConveyorBeltr:
				case t_ConveyorBeltb:
				case t_ConveyorBelty:
					if (Map.fMap[x, y] == 941)
					{
						NewSoundVisible(12, x, y);
					}
					// If the belt is stopped or the target side is blocked, the nut becomes 900
					// but keeps its SearchMap flag.
					tConveyorBeltMove belt_direction = tConveyorBeltMove.BeltStopBeforeLeft;
					switch (dcTester.Emerald.Test(Map.Get(x, y + 1)))
					{
						case t_ConveyorBeltg:
							belt_direction = BeltgDirection;
							break;
						case t_ConveyorBeltr:
							belt_direction = BeltrDirection;
							break;
						case t_ConveyorBeltb:
							belt_direction = BeltbDirection;
							break;
						case t_ConveyorBelty:
							belt_direction = BeltyDirection;
							break;
					}
					if (belt_direction == tConveyorBeltMove.BeltMoveLeft && dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed)
					{
						// Moving left writes 970 through SetMap1 and sets this cell to 979. Moving
						// right writes 960 through SetMap0 and sets this cell to 952.
						SetMap1(x - 1, y, 970);
						Map.fMap[x, y] = 979;
						SearchMap.Set(x - 1, y, true);
					}
					else if (belt_direction == tConveyorBeltMove.BeltMoveRight && dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed)
					{
						SetMap0(x + 1, y, 960);
						Map.fMap[x, y] = 952;
					}
					else
					{
						Map.fMap[x, y] = 900;
					}
					break;
				case t_wall_down:
					// This happens for a nut in any state, with sound 22.
					Map.fMap[x, y] = 943;
					NewSoundVisible(22, x, y);
					break;
				case t_mud:
					// A 941 nut turns the mud below into 8001, settles at 900 and plays sound 12.
					// A nut in any other state leaves the mud alone.
					if (Map.Get(x, y) == 941)
					{
						SetMap0(x, y + 1, 8001);
						Map.fMap[x, y] = 900; //statisch
						NewSoundVisible(12, x, y);
					}
					break;
				case t_quicksand_without_stones:
					// 941 settles with sound 12. 977 tries to move left and 968 tries to move
					// right into a t_Fixed neighbour. Any other state becomes 900 without being
					// dropped from SearchMap.
					switch (Map.fMap[x, y])
					{
						case 941:
							NewSoundVisible(12, x, y);
							Map.fMap[x, y] = 900;
							break;
						case 977:
							if (dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed)
							{
								SetMap1(x - 1, y, 970);
								Map.fMap[x, y] = 979;
								SearchMap.Set(x - 1, y, true);
							}
							break;
						case 968:
							if (dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed)
							{
								SetMap0(x + 1, y, 960);
								Map.fMap[x, y] = 952;
							}
							break;
						default:
							Map.fMap[x, y] = 900;
							break;
					}
					break;
				case t_player1:
					int cPlayer = Map2.Get(x, y + 1);
					// Only a 941 nut affects the player. With a shield active, the nut settles and
					// leaves SearchMap. Without one, it crushes the player unless the player is
					// mid-move.
					if (Map.fMap[x, y] == 941)
					{
						if (PlayerShield(cPlayer))
						{
							// nutpil
							NewSoundVisible(12, x, y);
							Map.fMap[x, y] = 900;
							SearchMap.fSearchMap[x, y] = false;
						}
						else if (!dcTester.PlayMove.Test(Map.Get(x, y + 1)))
						{
							// A player who is mid-move is not crushed; any other unshielded
							// player below is killed.
							Map.fMap[x, y] = 943;
							// The nut's own state goes to 943, and the player cell gets the same
							// 2162 and 20000 values used by the pearl and crystal.
							SetMap0(x, y + 1, 2162);
							Map2.Set(x, y + 1, 20000); // $4e20
							SetPlayerAlive(cPlayer, false);
							NewSoundAlways(30);
							SearchMap.Set(x, y + 1, true);
							EndTime = 0;
						}
					}
					break;
				default:
					// Any other surface below stops the nut at 900 and removes it from SearchMap.
					Map.fMap[x, y] = 900; //statisch
					SearchMap.fSearchMap[x, y] = false;
					break;
			}
		}

		/// <summary>
		/// Grows a wall into neighbouring t_Fixed cells. The DoSomething tester maps the cell's own
		/// value to a code that picks which sides are checked and which value family is used: the
		/// 73xx values with sound 26, or the 75xx values with sound 54. If none of the checked
		/// sides is t_Fixed, the cell leaves SearchMap. Otherwise, each t_Fixed side that was
		/// checked receives a new value.
		/// </summary>
		protected void Loop1WallSteel(int x, int y)
		{
			switch (dcTester.DoSomething.Test(Map.fMap[x, y]))
			{
				case 35:
					//up/down
					if (dcTester.Feld.Test(Map.Get(x, y - 1)) != t_Fixed && dcTester.Feld.Test(Map.Get(x, y + 1)) != t_Fixed)
					{ //And
						SearchMap.fSearchMap[x, y] = false;
					}
					else
					{
						if (dcTester.Feld.Test(Map.Get(x, y - 1)) == t_Fixed)
						{
							// Growth upward or to the left is written with SetMap1 and the target
							// is flagged. Growth downward is written with SetMap0 and flagged.
							// Growth to the right is written with SetMap0 without a flag, and its
							// sound is placed at x + 1.
							SetMap1(x, y - 1, 7328);
							SearchMap.Set(x, y - 1, true);
							NewSoundVisible(26, x, y);
						}
						if (dcTester.Feld.Test(Map.Get(x, y + 1)) == t_Fixed)
						{
							// Only one of the two cells may be t_Fixed, and in that case only that
							// side grows. If both sides grow, sound 26 is requested twice.
							SetMap0(x, y + 1, 7318);
							SearchMap.Set(x, y + 1, true);
							NewSoundVisible(26, x, y);
						}
					}
					break;
				case 57:
					//up
					if (dcTester.Feld.Test(Map.Get(x, y - 1)) != t_Fixed)
					{
						SearchMap.fSearchMap[x, y] = false;
					}
					else
					{
						if (dcTester.Feld.Test(Map.Get(x, y - 1)) == t_Fixed)
						{
							// Single-direction codes write their own values (7356 up, 7364 down,
							// 7338 left, 7346 right). The two-way and four-way codes reuse 7328,
							// 7318, 7310 and 7300.
							SetMap1(x, y - 1, 7356);
							SearchMap.Set(x, y - 1, true);
							NewSoundVisible(26, x, y);
						}
					}
					break;
				case 58:
					//down
					if (dcTester.Feld.Test(Map.Get(x, y + 1)) != t_Fixed)
					{
						SearchMap.fSearchMap[x, y] = false;
					}
					else
					{
						if (dcTester.Feld.Test(Map.Get(x, y + 1)) == t_Fixed)
						{
							SetMap0(x, y + 1, 7364);
							SearchMap.Set(x, y + 1, true);
							NewSoundVisible(26, x, y);
						}
					}
					break;
				case 34:
					//left/right
					if (dcTester.Feld.Test(Map.Get(x - 1, y)) != t_Fixed && dcTester.Feld.Test(Map.Get(x + 1, y)) != t_Fixed)
					{ //And
						SearchMap.fSearchMap[x, y] = false;
					}
					else
					{
						if (dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed)
						{
							SetMap1(x - 1, y, 7310);
							SearchMap.Set(x - 1, y, true);
							NewSoundVisible(26, x, y);
						}
						if (dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed)
						{
							SetMap0(x + 1, y, 7300);
							NewSoundVisible(26, x + 1, y);
						}
					}
					break;
				case 55:
					//left
					if (dcTester.Feld.Test(Map.Get(x - 1, y)) != t_Fixed)
					{
						SearchMap.fSearchMap[x, y] = false;
					}
					else
					{
						if (dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed)
						{
							SetMap1(x - 1, y, 7338);
							SearchMap.Set(x - 1, y, true);
							NewSoundVisible(26, x, y);
						}
					}
					break;
				case 56:
					//right
					if (dcTester.Feld.Test(Map.Get(x + 1, y)) != t_Fixed)
					{
						SearchMap.fSearchMap[x, y] = false;
					}
					else
					{
						if (dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed)
						{
							SetMap0(x + 1, y, 7346);
							NewSoundVisible(26, x + 1, y);
						}
					}
					break;
				case 41:
					// Up/Down/Left/Right
					if (dcTester.Feld.Test(Map.Get(x, y - 1)) != t_Fixed && dcTester.Feld.Test(Map.Get(x, y + 1)) != t_Fixed
						&& dcTester.Feld.Test(Map.Get(x - 1, y)) != t_Fixed && dcTester.Feld.Test(Map.Get(x + 1, y)) != t_Fixed)
					{ //And
						SearchMap.fSearchMap[x, y] = false;
					}
					else
					{
						if (dcTester.Feld.Test(Map.Get(x, y - 1)) == t_Fixed)
						{
							SetMap1(x, y - 1, 7328);
							SearchMap.Set(x, y - 1, true);
							NewSoundVisible(26, x, y);
						}
						if (dcTester.Feld.Test(Map.Get(x, y + 1)) == t_Fixed)
						{
							SetMap0(x, y + 1, 7318);
							SearchMap.Set(x, y + 1, true);
							NewSoundVisible(26, x, y);
						}
						if (dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed)
						{
							SetMap1(x - 1, y, 7310);
							SearchMap.Set(x - 1, y, true);
							NewSoundVisible(26, x, y);
						}
						if (dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed)
						{
							SetMap0(x + 1, y, 7300);
							NewSoundVisible(26, x + 1, y);
						}
					}
					break;
				// The 75xx family follows the same pattern as the 73xx codes above. The values are
				// 7528, 7518, 7510 and 7500 for the combined directions and 7556, 7564, 7538 and
				// 7546 for the single ones.
				case 43: // Up2/Down2
					if (dcTester.Feld.Test(Map.Get(x, y - 1)) != t_Fixed && dcTester.Feld.Test(Map.Get(x, y + 1)) != t_Fixed)
					{ //And
						SearchMap.fSearchMap[x, y] = false;
					}
					else
					{
						if (dcTester.Feld.Test(Map.Get(x, y - 1)) == t_Fixed)
						{
							SetMap1(x, y - 1, 7528);
							SearchMap.Set(x, y - 1, true);
							NewSoundVisible(54, x, y);
						}
						if (dcTester.Feld.Test(Map.Get(x, y + 1)) == t_Fixed)
						{
							SetMap0(x, y + 1, 7518);
							SearchMap.Set(x, y + 1, true);
							NewSoundVisible(54, x, y);
						}
					}
					break;
				case 61:
					//up2
					if (dcTester.Feld.Test(Map.Get(x, y - 1)) != t_Fixed)
					{
						SearchMap.fSearchMap[x, y] = false;
					}
					else
					{
						if (dcTester.Feld.Test(Map.Get(x, y - 1)) == t_Fixed)
						{
							SetMap1(x, y - 1, 7556);
							SearchMap.Set(x, y - 1, true);
							NewSoundVisible(54, x, y);
						}
					}
					break;
				case 62:
					//down2
					if (dcTester.Feld.Test(Map.Get(x, y + 1)) != t_Fixed)
					{
						SearchMap.fSearchMap[x, y] = false;
					}
					else
					{
						if (dcTester.Feld.Test(Map.Get(x, y + 1)) == t_Fixed)
						{
							SetMap0(x, y + 1, 7564);
							SearchMap.Set(x, y + 1, true);
							NewSoundVisible(54, x, y);
						}
					}
					break;
				case 42: // Left2/Right2
					if (dcTester.Feld.Test(Map.Get(x - 1, y)) != t_Fixed && dcTester.Feld.Test(Map.Get(x + 1, y)) != t_Fixed)
					{ //And
						SearchMap.fSearchMap[x, y] = false;
					}
					else
					{
						if (dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed)
						{
							SetMap1(x - 1, y, 7510);
							SearchMap.Set(x - 1, y, true);
							NewSoundVisible(54, x, y);
						}
						if (dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed)
						{
							SetMap0(x + 1, y, 7500);
							NewSoundVisible(54, x + 1, y);
						}
					}
					break;
				case 59:
					//left2
					if (dcTester.Feld.Test(Map.Get(x - 1, y)) != t_Fixed)
					{
						SearchMap.fSearchMap[x, y] = false;
					}
					else
					{
						if (dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed)
						{
							SetMap1(x - 1, y, 7538);
							SearchMap.Set(x - 1, y, true);
							NewSoundVisible(54, x, y);
						}
					}
					break;
				case 60:
					//right2
					if (dcTester.Feld.Test(Map.Get(x + 1, y)) != t_Fixed)
					{
						SearchMap.fSearchMap[x, y] = false;
					}
					else
					{
						if (dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed)
						{
							SetMap0(x + 1, y, 7546);
							NewSoundVisible(54, x + 1, y);
						}
					}
					break;
				case 44:
					// all
					if (dcTester.Feld.Test(Map.Get(x, y - 1)) != t_Fixed && dcTester.Feld.Test(Map.Get(x, y + 1)) != t_Fixed
						&& dcTester.Feld.Test(Map.Get(x - 1, y)) != t_Fixed && dcTester.Feld.Test(Map.Get(x + 1, y)) != t_Fixed)
					{ //And
						SearchMap.fSearchMap[x, y] = false;
					}
					else
					{
						if (dcTester.Feld.Test(Map.Get(x, y - 1)) == t_Fixed)
						{
							SetMap1(x, y - 1, 7528);
							SearchMap.Set(x, y - 1, true);
							NewSoundVisible(54, x, y);
						}
						if (dcTester.Feld.Test(Map.Get(x, y + 1)) == t_Fixed)
						{
							SetMap0(x, y + 1, 7518);
							SearchMap.Set(x, y + 1, true);
							NewSoundVisible(54, x, y);
						}
						if (dcTester.Feld.Test(Map.Get(x - 1, y)) == t_Fixed)
						{
							SetMap1(x - 1, y, 7510);
							SearchMap.Set(x - 1, y, true);
							NewSoundVisible(54, x, y);
						}
						if (dcTester.Feld.Test(Map.Get(x + 1, y)) == t_Fixed)
						{
							SetMap0(x + 1, y, 7500);
							NewSoundVisible(54, x + 1, y);
						}
					}
					break;
			}
		}

		/// <summary>
		/// Advances one animation step for a green belt cell, only while BeltgDirection is moving.
		/// Values run in blocks of eight, and stepping past the end of a block wraps back into it.
		/// For example, moving left turns 6708 into 6709, which the correction brings down to 6701.
		/// A stopped belt is left unchanged and plays no sound.
		/// </summary>
		protected void Loop1Beltg(int x, int y)
		{
			if (BeltgDirection == tConveyorBeltMove.BeltMoveLeft)
			{
				// inc temporarily changes Left to Space
				Map.fMap[x, y]++;
				switch (Map.fMap[x, y])
				{
					case 6709: // Right ($1A35)
					case 6718: // Space ($1A3E)
					case 6727: // Left ($1A47)
								// change temporarily changed sp back to Stones Right and Left
						Map.fMap[x, y] -= 8;
						break;
				}
				NewSoundVisible(29, x, y);
			}
			else if (BeltgDirection == tConveyorBeltMove.BeltMoveRight)
			{
				//dec
				Map.fMap[x, y]--;
				switch (Map.fMap[x, y])
				{
					case 6700: // Left ($1A2C)
					case 6709: // Right ($1A35)
					case 6718: // Space ($1A3E)
								 // inc temporarily changes sp to Right
						Map.fMap[x, y] += 8;
						break;
				}
				NewSoundVisible(29, x, y);
			}
		}
	}

}
