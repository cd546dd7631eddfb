/*
 * Holds the state of a running level: a tile grid Map, a second grid Map2 and a flag grid
 * SearchMap (both built on Map), plus counters, scores, timers and the belt, light and replicator
 * switches. Init sizes and fills the grid and sets the starting switches. Reset copies those
 * starting values into the live fields, zeroes the counters, rewrites belt tiles and seeds
 * SearchMap, then calls DoLight. Each explosion routine lays a 3 by 3 or 5 by 5 blast through
 * MakeExplo, which decides per cell what goes into Map and Map2, and then marks the blast area in
 * SearchMap. SlimeContent and the two beam walkers change the same grids and flags.
 */
using System;

namespace DiamondCaves.gameEngine
{
    internal partial class dcMap
    {
        /// <summary>
        /// Sound sink passed to the four-argument constructor. The parameterless constructor sets
        /// it to null, and the copy constructor does not assign it directly.
        /// </summary>
        protected dcSound mySound;

        /// <summary>
        /// Primary tile grid; Map2 and SearchMap are both constructed with this instance. All three
        /// references are readonly, so Assign has to fill their contents rather than replace the
        /// objects.
        /// </summary>
        internal readonly tMap Map;
        /// <summary>
        /// Second grid, written next to Map by every explosion routine. It receives the m2 value or
        /// a fixed value chosen by MakeExplo, and the centre checks treat the values 1 and 2 as
        /// player numbers.
        /// </summary>
        internal readonly tMap2 Map2;
        /// <summary>
        /// Per-cell flags. Reset seeds them from Map, and the explosion, slime and beam routines
        /// set cells true where they change something.
        /// </summary>
        internal readonly tSearchMap SearchMap;

        internal int numPlayer;

        /// <summary>
        /// Random source. It is null after the parameterless constructor, and the copy constructor
        /// shares the source map's instance.
        /// </summary>
        internal dcRandom rnd;
        /// <summary>
        /// Reset puts this back to -1.
        /// </summary>
        internal int DoNote = -1;

        /// <summary>
        /// All five Bomb2 flags are cleared by Reset.
        /// </summary>
        internal bool Bomb2Left;
        internal bool Bomb2Right;
        internal bool Bomb2Up;
        internal bool Bomb2Down;
        internal bool Bomb2Explo;

        /// <summary>
        /// Cleared by Reset. MakeExplo reads it when a cell of Explo class 25 explodes: the cell
        /// gets Map2 value 2600 when this is set and 2601 otherwise.
        /// </summary>
        internal bool exitOpen;
        internal TurnType nextTurn;

        internal int Emeralds;
        /// <summary>
        /// Zeroed by Reset, along with every collection and usage counter below.
        /// </summary>
        private int fScore;
        internal bool YingYangCollected;

        internal int EmeraldCollected;
        internal int RubyCollected;
        internal int DiamondCollected;
        internal int PearlCollected;
        internal int CrystalCollected;

        internal int RedKeyCollected;
        internal int GreenKeyCollected;
        internal int BlueKeyCollected;
        internal int YellowKeyCollected;
        internal int WhiteKeyCollected;
        internal int SkullKeyCollected;

        internal int BugSmashed;
        internal int ChestsOpened;
        internal int DiamondsDestroyed;
        internal int DiamondsEaten;
        internal int DynamiteCollected;
        internal int DynamiteLeft;
        internal int DynamiteUsed;
        internal int EaterSmashed;
        internal int HammersCollected;
        internal int HammersLeft;
        internal int HammersUsed;
        internal int LightswitchedUsed;
        internal int NutCracked;
        internal int PearlsDestroyed;
        internal int RobotSmashed;
        internal int ShieldCoinCollected;
        internal int ShipsSmashed;
        internal int SlimeSmashed;
        internal int TimeCoinCollected;
        internal int WheelSpinned;
        internal int WhiteKeyLeft;
        internal int TurnUsed;

        internal int EmeraldScore;
        internal int DiamondScore;
        internal int PearlScore;
        internal int CrystalScore;
        internal int RubyScore;
        internal int RobotScore;
        internal int ShipScore;
        internal int BugScore;
        internal int EaterScore;
        internal int NutScore;
        internal int DynamitScore;
        internal int KeyScore;
        internal int RestTimeScore;
        internal int SlimeScore;
        internal int HammerScore;

        internal int Amoeba1Time;
        internal int Amoeba2Time;
        internal int GrassTime;
        internal int Time;
        internal int ExtraTime;
        internal int ShieldTime;
        internal int WallTimeMax;
        /// <summary>
        /// Reset copies this into WallTime and switches the wall off.
        /// </summary>
        internal int WheelTimeMax;
        internal int TimeWheelTimeMax;
        internal int LightTimeMax;
        internal int TurnCooldownTimeMax;

        /// <summary>
        /// Eight entries, all zeroed by Init.
        /// </summary>
        internal short[] BoxContent;

        /// <summary>
        /// Starting state of the four lights. Init clears them, and Reset copies each one into the
        /// matching Light*Active field.
        /// </summary>
        internal bool fLightgActive;
        internal bool fLightyActive;
        internal bool fLightrActive;
        internal bool fLightbActive;

        /// <summary>
        /// Live light state. Reset calls a colour's change handler only if that light starts
        /// switched on.
        /// </summary>
        internal bool LightgActive;
        internal bool LightyActive;
        internal bool LightrActive;
        internal bool LightbActive;

        /// <summary>
        /// Starting state of the replicators. Init clears them, and Reset copies them into the live
        /// flags.
        /// </summary>
        internal bool fReplicatorrActive;
        internal bool fReplicatoryActive;
        internal bool fReplicatorbActive;
        internal bool fReplicatorgActive;

        /// <summary>
        /// Live replicator state. Unlike the lights, Reset calls each colour's change handler
        /// whether or not that replicator is active.
        /// </summary>
        internal bool ReplicatorrActive;
        internal bool ReplicatoryActive;
        internal bool ReplicatorbActive;
        internal bool ReplicatorgActive;
        /// <summary>
        /// Init sets all four items to 0.
        /// </summary>
        internal short ReplicatorrItem;
        internal short ReplicatoryItem;
        internal short ReplicatorbItem;
        internal short ReplicatorgItem;

        /// <summary>
        /// Reset sets Timer to 0 and EndTime to -1. An explosion that kills an unshielded player
        /// sets EndTime to 0.
        /// </summary>
        internal int Timer;
        internal bool TimeDead;
        internal int ExitTime;
        internal int RealExitTime;
        internal int EndTime;
        internal int LostTime;
        internal int LightTime;

        /// <summary>
        /// Starting belt directions, each BeltStopBeforeLeft after Init. Reset copies them into the
        /// Belt*Direction fields.
        /// </summary>
        internal dcConsts.tConveyorBeltMove fBeltr;
        internal dcConsts.tConveyorBeltMove fBelty;
        internal dcConsts.tConveyorBeltMove fBeltb;
        internal dcConsts.tConveyorBeltMove fBeltg;

        /// <summary>
        /// Live belt directions. Reset also uses them to rewrite every belt tile in Map.
        /// </summary>
        internal dcConsts.tConveyorBeltMove BeltgDirection;
        internal dcConsts.tConveyorBeltMove BeltrDirection;
        internal dcConsts.tConveyorBeltMove BeltbDirection;
        internal dcConsts.tConveyorBeltMove BeltyDirection;
        internal bool SwitchGateChange;
        internal bool TimeGateOpen;
        internal bool BeltgChange;
        internal bool BeltrChange;
        internal bool BeltbChange;
        internal bool BeltyChange;
        /// <summary>
        /// Reset parks the robot position at -99999, a negative value that no cell index takes.
        /// </summary>
        internal int RobotX;
        internal int RobotY;
        /// <summary>
        /// Reset sets both wheel positions to -1. MakeExplo also clears WheelX, WheelY and
        /// WheelTime when a cell of Explo class 8 is blown up.
        /// </summary>
        internal int WheelX;
        internal int WheelY;
        internal int GateWheelX;
        internal int GateWheelY;

        internal int WallTime;
        internal int WheelTime;
        internal int TimeWheelTime;

        internal bool WallActive;

        internal bool NewLight;
        internal bool NewTurn;

        internal bool PlayerBlub;

        /// <summary>
        /// Four arrays of eight strings; every entry is the empty string after Init.
        /// </summary>
        internal String[] NoteHeadD;
        internal String[] NoteHeadE;
        internal String[] NoteBodyD;
        internal String[] NoteBodyE;

        /// <summary>
        /// Init allocates fifteen slots and leaves each element at its default value.
        /// </summary>
        internal tTeleportRec[] Teleporter;
        /// <summary>
        /// Row of EaterArrays used by the next DoEaterExplosion. Reset sets it to 0, and each eater
        /// explosion advances it cyclically.
        /// </summary>
        internal int WhichEater;

        /// <summary>
        /// Rows of nine Map2 values, one per blast cell. It is null after Init, and in that case
        /// DoEaterExplosion falls back to a plain explosion.
        /// </summary>
        internal short[,] EaterArrays;

        /// <summary>
        /// Resize runs first so that the grid has the requested size before every cell from (0,0)
        /// to (aWidth-1, aHeight-1) is filled. Belts, lights, replicators, note texts, box contents
        /// and teleporters then get their default state. Init does not touch the counters or
        /// timers; Reset sets those.
        /// </summary>
        private void Init(int aWidth, int aHeight)
        {
            Resize(aWidth, aHeight);
            for (int h = 0; h < aHeight; h++)
            {
                for (int w = 0; w < aWidth; w++)
                {
                    // Reset marks in SearchMap every cell whose value is at most 20000, so every
                    // cell filled here is marked when Reset runs.
                    Map.fMap[w, h] = 20000;
                }
            }
            fBeltr = dcConsts.tConveyorBeltMove.BeltStopBeforeLeft;
            fBelty = dcConsts.tConveyorBeltMove.BeltStopBeforeLeft;
            fBeltb = dcConsts.tConveyorBeltMove.BeltStopBeforeLeft;
            fBeltg = dcConsts.tConveyorBeltMove.BeltStopBeforeLeft;

            fLightgActive = false;
            fLightyActive = false;
            fLightrActive = false;
            fLightbActive = false;

            fReplicatorrActive = false;
            fReplicatoryActive = false;
            fReplicatorbActive = false;
            fReplicatorgActive = false;

            ReplicatorrItem = 0;
            ReplicatoryItem = 0;
            ReplicatorbItem = 0;
            ReplicatorgItem = 0;


            NoteHeadD = new String[8];
            NoteHeadE = new String[8];
            NoteBodyD = new String[8];
            NoteBodyE = new String[8];
            BoxContent = new short[8];
            for (int h = 0; h < 8; h++)
            {
                NoteHeadD[h] = "";
                NoteHeadE[h] = "";
                NoteBodyD[h] = "";
                NoteBodyE[h] = "";
                BoxContent[h] = 0;
            }

            Teleporter = new tTeleportRec[15];
            // With no eater table, eater explosions use the plain pattern. Both infinite flags of
            // Map are cleared as well.
            EaterArrays = null;
            Map.infiniteH = false;
            Map.infiniteV = false;
        }

        /// <summary>
        /// Builds a 10 by 10 map with no random source and no sound.
        /// </summary>
        internal dcMap()
        {
            rnd = null;
            mySound = null;
            Map = new tMap();
            Map2 = new tMap2(Map);
            SearchMap = new tSearchMap(Map);
            Init(10, 10);
        }

        /// <summary>
        /// Stores the random source and the sound, builds the three grids, then sizes and fills the
        /// map through Init.
        /// </summary>
        internal dcMap(dcRandom aRandom, dcSound aSound, int aWidth, int aHeight)
        {
            rnd = aRandom;
            mySound = aSound;
            Map = new tMap();
            Map2 = new tMap2(Map);
            SearchMap = new tSearchMap(Map);
            Init(aWidth, aHeight);
        }

        /// <summary>
        /// Creates fresh grids first because Assign writes into them, then copies the source's
        /// state. rnd refers to the same object as the source's.
        /// </summary>
        internal dcMap(dcMap srcMap)
        {
            rnd = srcMap.rnd;
            Map = new tMap();
            Map2 = new tMap2(Map);
            SearchMap = new tSearchMap(Map);
            Assign(srcMap);
        }



        /// <summary>
        /// Returns the level to its starting state. It copies the start flags into the live ones,
        /// zeroes counters, timers and positions, rewrites belt tiles for their directions and
        /// recomputes SearchMap. DoLight(false) runs last, after the map has been rewritten.
        /// </summary>
        protected void Reset()
        {
            int x, y;

            Timer = 0;
            TimeDead = false;
            EndTime = -1;
            exitOpen = false;

            WallActive = false;
            WallTime = WallTimeMax;

            BeltgDirection = fBeltg;
            BeltrDirection = fBeltr;
            BeltbDirection = fBeltb;
            BeltyDirection = fBelty;
            BeltgChange = false;
            BeltrChange = false;
            BeltbChange = false;
            BeltyChange = false;

            nextTurn = TurnType.none;
            DoNote = -1;

            ReplicatorrActive = fReplicatorrActive;
            // Each replicator handler runs right after its flag is copied, so it sees the new
            // state.
            ReprChanged();
            ReplicatoryActive = fReplicatoryActive;
            RepyChanged();
            ReplicatorbActive = fReplicatorbActive;
            RepbChanged();
            ReplicatorgActive = fReplicatorgActive;
            RepgChanged();

            Bomb2Left = false;
            Bomb2Right = false;
            Bomb2Up = false;
            Bomb2Down = false;
            Bomb2Explo = false;

            LightgActive = fLightgActive;
            // The change handler runs only when the light starts on.
            if (LightgActive) LightgChanged();
            LightyActive = fLightyActive;
            if (LightyActive) LightyChanged();
            LightrActive = fLightrActive;
            if (LightrActive) LightrChanged();
            LightbActive = fLightbActive;
            if (LightbActive) LightbChanged();
            SwitchGateChange = false;
            TimeGateOpen = false;

            fScore = 0;
            EmeraldCollected = 0;
            RubyCollected = 0;
            DiamondCollected = 0;
            PearlCollected = 0;
            CrystalCollected = 0;
            RedKeyCollected = 0;
            GreenKeyCollected = 0;
            BlueKeyCollected = 0;
            YellowKeyCollected = 0;
            WhiteKeyCollected = 0;
            SkullKeyCollected = 0;
            BugSmashed = 0;
            ChestsOpened = 0;
            DiamondsDestroyed = 0;
            DiamondsEaten = 0;
            DynamiteCollected = 0;
            DynamiteLeft = 0;
            DynamiteUsed = 0;
            EaterSmashed = 0;
            HammersCollected = 0;
            HammersLeft = 0;
            HammersUsed = 0;
            LightswitchedUsed = 0;
            NutCracked = 0;
            PearlsDestroyed = 0;
            RobotSmashed = 0;
            ShieldCoinCollected = 0;
            ShipsSmashed = 0;
            SlimeSmashed = 0;
            TimeCoinCollected = 0;
            WheelSpinned = 0;
            WhiteKeyLeft = 0;
            TurnUsed = 0;
            WhichEater = 0;

            WheelTime = 0;
            TimeWheelTime = 0;

            RobotX = -99999;
            RobotY = -99999;

            WheelX = WheelY = -1;
            GateWheelX = GateWheelY = -1;
            // Both loops include fMapHeight and fMapWidth as indices, so the grids must hold cells
            // at those indices.
            for (y = 0; y <= Map.fMapHeight; y++)
            {
                for (x = 0; x <= Map.fMapWidth; x++)
                {
                    // A cell is marked when its Map value is at most 20000. For example, a cell
                    // still holding Init's 20000 is marked, while one holding 20003 is not.
                    SearchMap.fSearchMap[x, y] = Map.fMap[x, y] <= 20000;
                    switch (Map.fMap[x, y])
                    {
                        // Each belt tile is replaced by its preceding value plus the BeltArray
                        // class of its colour's direction. For example, if Test returns 2 for
                        // BeltrDirection, a 6546 cell becomes 6547.
                        case 6546:
                            Map.fMap[x, y] = (short)(6545 + dcTester.BeltArray.Test((short)BeltrDirection));
                            break;
                        case 6552:
                            Map.fMap[x, y] = (short)(6551 + dcTester.BeltArray.Test((short)BeltyDirection));
                            break;
                        case 6549:
                            Map.fMap[x, y] = (short)(6548 + dcTester.BeltArray.Test((short)BeltbDirection));
                            break;
                        case 6543:
                            Map.fMap[x, y] = (short)(6542 + dcTester.BeltArray.Test((short)BeltgDirection));
                            break;
                    }
                }
            }

            // Runs after the belts and lights have been set, so it works on the finished map.
            DoLight(false);
        }

        /// <summary>
        /// Marks the nine cells of the 3 by 3 block centred on (x,y) through SearchMap.Set. The
        /// normal, eater and slime explosions each call it after writing their cells.
        /// </summary>
        protected void SearchMapExplo(int x, int y)
        { /* Schraubt den Suchradius fr die n¶chste Runde auf das Centrum der Explosion zu */

            SearchMap.Set(x - 1, y - 1, true);
            SearchMap.Set(x, y - 1, true);
            SearchMap.Set(x + 1, y - 1, true);
            SearchMap.Set(x - 1, y, true);
            SearchMap.Set(x, y, true);
            SearchMap.Set(x + 1, y, true);
            SearchMap.Set(x - 1, y + 1, true);
            SearchMap.Set(x, y + 1, true);
            SearchMap.Set(x + 1, y + 1, true);
        }

        /// <summary>
        /// Marks 21 cells: a 5 by 5 block without its four corners, the same shape DoBigExplosion
        /// writes.
        /// </summary>
        protected void SearchMapBigExplo(int x, int y)
        { /* Schraubt den Suchradius fr die n¶chste Runde auf das Centrum der Explosion zu */

            SearchMap.Set(x - 1, y - 2, true);  /* Wache Au§enring */
            SearchMap.Set(x, y - 2, true);
            SearchMap.Set(x + 1, y - 2, true);
            SearchMap.Set(x - 2, y - 1, true);
            SearchMap.Set(x + 2, y - 1, true);
            SearchMap.Set(x - 2, y, true);
            SearchMap.Set(x + 2, y, true);
            SearchMap.Set(x - 2, y + 1, true);
            SearchMap.Set(x + 2, y + 1, true);
            SearchMap.Set(x - 1, y + 2, true);
            SearchMap.Set(x, y + 2, true);
            SearchMap.Set(x + 1, y + 2, true);
            SearchMap.Set(x - 1, y - 1, true);  /* Explosions-Mitte */
            SearchMap.Set(x, y - 1, true);
            SearchMap.Set(x + 1, y - 1, true);
            SearchMap.Set(x - 1, y, true);
            SearchMap.Set(x, y, true);
            SearchMap.Set(x + 1, y, true);
            SearchMap.Set(x - 1, y + 1, true);
            SearchMap.Set(x, y + 1, true);
            SearchMap.Set(x + 1, y + 1, true);
        }

        /// <summary>
        /// Writes a 3 by 3 blast. Neighbours that come before the centre in row order (which 0 to
        /// 3) go in with below false, the centre is handled next, and the neighbours after it (5 to
        /// 8) go in with below true. With bugExplo the neighbours get Map2 value 590 and an
        /// unprotected centre gets 390; otherwise all of them get 20000.
        /// </summary>
        protected void DoExplosion(int x, int y, bool bugExplo)
        {
            /* Explosionszentrum an der Stelle x,y*/

            short pp2;

            if (bugExplo)
            {
                MakeExplo(x - 1, y - 1, 0, 590, false);     /* Diamanten */
                MakeExplo(x, y - 1, 1, 590, false);
                MakeExplo(x + 1, y - 1, 2, 590, false);
                MakeExplo(x - 1, y, 3, 590, false);
            }
            else
            {
                MakeExplo(x - 1, y - 1, 0, 20000, false);
                MakeExplo(x, y - 1, 1, 20000, false);
                MakeExplo(x + 1, y - 1, 2, 20000, false);
                MakeExplo(x - 1, y, 3, 20000, false);
            }
            // The Map2 values 1 and 2 are player numbers, and only for those is a player checked.
            pp2 = Map2.Get(x, y); // unten
            if (pp2 == 1 || pp2 == 2)
            { // Player i
                // The player is hit only if it stands exactly on the centre and is alive.
                // Otherwise the number in Map2 is overwritten like any other centre.
                if (PlayerX(pp2) == x && PlayerY(pp2) == y && PlayerAlive(pp2))
                {
                    // A shielded player's cell gets 20003, keeps the player number in Map2 and is
                    // marked. So with bugExplo, no 390 is placed here.
                    if (PlayerShield(pp2))
                    {
                        Map.fMap[x, y] = 20003;
                        Map2.fMap2[x, y] = pp2;
                        SearchMap.fSearchMap[x, y] = true;
                    }
                    else
                    {
                        // An unshielded player gets the explosion tile, Map2 is cleared, the
                        // player is marked dead, sound 30 plays and EndTime becomes 0.
                        Map.fMap[x, y] = 2163;
                        Map2.fMap2[x, y] = 20000;
                        SetPlayerAlive(pp2, false);
                        NewSoundAlways(30);
                        EndTime = 0;
                    }
                    // The hit player is frozen in the standing pose whether shielded or killed.
                    SetPlayerNoMove(pp2, true);
                    SetPlayerAnim(pp2, dcConsts.tPlayerAnim.AnimStand);
                }
                else
                {
                    Map.Set(x, y, 2163);
                    if (bugExplo)
                        Map2.Set(x, y, 390);
                    else
                        Map2.Set(x, y, 20000);
                }
            }
            else
            {
                Map.Set(x, y, 2163);
                if (bugExplo)
                    Map2.Set(x, y, 390);
                else
                    Map2.Set(x, y, 20000);
            }

            if (bugExplo)
            { // Mitte
                MakeExplo(x + 1, y, 5, 590, true);
                MakeExplo(x - 1, y + 1, 6, 590, true);
                MakeExplo(x, y + 1, 7, 590, true);
                MakeExplo(x + 1, y + 1, 8, 590, true);
            }
            else
            {
                MakeExplo(x + 1, y, 5, 20000, true);
                MakeExplo(x - 1, y + 1, 6, 20000, true);
                MakeExplo(x, y + 1, 7, 20000, true);
                MakeExplo(x + 1, y + 1, 8, 20000, true);
            }
            SearchMapExplo(x, y); /* Schraubt den Suchradius fr den n¶chste Runde auf das Centrum der Explosion zu */
        }




        /// <summary>
        /// Same scheme on the 21-cell block, with Map2 value 20000 everywhere. Outer cells pass the
        /// which code for the side they face (0, 1 and 2 above; 3 and 5 at the sides; 6, 7 and 8
        /// below), so MakeExplo checks the cells beyond them. The inner ring passes 4, which
        /// matches none of MakeExplo's direction cases and triggers no check.
        /// </summary>
        protected void DoBigExplosion(int x, int y)
        {
            /* Explosionszentrum an der Stelle x,y*/


            MakeExplo(x - 1, y - 2, 0, 20000, false);     /* Diamanten au§en*/
            MakeExplo(x, y - 2, 1, 20000, false);
            MakeExplo(x + 1, y - 2, 2, 20000, false);
            MakeExplo(x - 2, y - 1, 0, 20000, false);
            MakeExplo(x - 1, y - 1, 4, 20000, false);
            MakeExplo(x, y - 1, 4, 20000, false);
            MakeExplo(x + 1, y - 1, 4, 20000, false);
            MakeExplo(x + 2, y - 1, 2, 20000, false);
            MakeExplo(x - 2, y, 3, 20000, false);
            MakeExplo(x - 1, y, 4, 20000, false);

            short pp2 = Map2.Get(x, y); // unten

            if (pp2 == 1 || pp2 == 2)
            { // Player i

                // Unlike DoExplosion, neither outcome here calls SetPlayerNoMove or SetPlayerAnim,
                // and the killed branch leaves Map2 holding the player number.
                if (PlayerX(pp2) == x && PlayerY(pp2) == y && PlayerAlive(pp2))
                {
                    if (PlayerShield(pp2))
                    {
                        Map.fMap[x, y] = 20003;
                        Map2.fMap2[x, y] = pp2;
                        SearchMap.fSearchMap[x, y] = true;
                    }
                    else
                    {
                        Map.fMap[x, y] = 2163;
                        SetPlayerAlive(pp2, false);
                        NewSoundAlways(30);
                        EndTime = 0;
                    }
                }
                else
                {
                    Map.fMap[x, y] = 2163;
                    Map2.fMap2[x, y] = 20000;
                }
            }
            else
            {
                Map.fMap[x, y] = 2163;
                Map2.fMap2[x, y] = 20000;
            }
            // Mitte
            MakeExplo(x + 1, y, 4, 20000, true);
            // From here on the cells come after the centre in row order and go in with below true.
            MakeExplo(x + 2, y, 5, 20000, true);
            MakeExplo(x - 2, y + 1, 6, 20000, true);
            MakeExplo(x - 1, y + 1, 4, 20000, true);
            MakeExplo(x, y + 1, 4, 20000, true);
            MakeExplo(x + 1, y + 1, 4, 20000, true);
            MakeExplo(x + 2, y + 1, 8, 20000, true);
            MakeExplo(x - 1, y + 2, 6, 20000, true);
            MakeExplo(x, y + 2, 7, 20000, true);
            MakeExplo(x + 1, y + 2, 8, 20000, true);

            SearchMapBigExplo(x, y); // Schraubt den Suchradius fr den n¶chste Runde auf das Centrum der Explosion zu
        }

        /// <summary>
        /// Takes the Map2 values for the nine cells from row WhichEater of EaterArrays: column k
        /// for blast position k, with column 4 for the centre. Falls back to DoExplosion when the
        /// table is null or has no rows.
        /// </summary>
        protected void DoEaterExplosion(int x, int y)
        {
            if (EaterArrays == null || EaterArrays.GetUpperBound(0) < 0)
            {
                // Only this fallback wraps y into the map height. For example, y = -1 with
                // fMapHeightPlus 12 gives (-1 + 12) % 12 = 11.
                DoExplosion(x, (y + Map.fMapHeightPlus) % Map.fMapHeightPlus, false);
                return;
            }

            MakeExplo(x - 1, y - 1, 0, EaterArrays[WhichEater, 0], false);
            // The top-middle cell bypasses MakeExplo. It becomes the explosion tile whatever it
            // held, and the cell above it is checked directly.
            Map.Set(x, y - 1, 2163);
            Map2.Set(x, y - 1, EaterArrays[WhichEater, 1]);
            CheckEarthUp(x, y - 2);
            MakeExplo(x + 1, y - 1, 2, EaterArrays[WhichEater, 2], false);
            MakeExplo(x - 1, y, 3, EaterArrays[WhichEater, 3], false);
            // The centre is written with SetMap0, and Map2 gets the row's column 4.
            SetMap0(x, y, 2162);
            Map2.Set(x, y, EaterArrays[WhichEater, 4]);
            MakeExplo(x + 1, y, 5, EaterArrays[WhichEater, 5], true);
            MakeExplo(x - 1, y + 1, 6, EaterArrays[WhichEater, 6], true);
            MakeExplo(x, y + 1, 7, EaterArrays[WhichEater, 7], true);
            MakeExplo(x + 1, y + 1, 8, EaterArrays[WhichEater, 8], true);
            SearchMapExplo(x, y); // Schraubt den Suchradius fr den n¶chste Runde auf das Centrum der Explosion zu

            // Cycles through rows 0 to MaxWhichEater: with MaxWhichEater 2 the order is 0, 1, 2,
            // 0. EaterArrays needs at least MaxWhichEater + 1 rows and nine columns, or the
            // indexing above throws.
            WhichEater = (WhichEater + 1) % (MaxWhichEater + 1);
        }

        /// <summary>
        /// Same 3 by 3 layout as the eater blast, with Map2 value 20000 everywhere. The top-middle
        /// cell is also forced without going through MakeExplo.
        /// </summary>
        protected void DoSlimeExplosion(int x, int y, bool withContent)
        {

            MakeExplo(x - 1, y - 1, 0, 20000, false);
            Map.Set(x, y - 1, 2163);
            Map2.Set(x, y - 1, 20000);
            CheckEarthUp(x, y - 2);
            MakeExplo(x + 1, y - 1, 2, 20000, false);
            MakeExplo(x - 1, y, 3, 20000, false);
            // When withContent is set, the centre keeps whatever Map2 held there. The centre tile
            // itself goes in with SetMap1.
            if (!withContent)
                Map2.Set(x, y, 20000);
            SetMap1(x, y, 2162);
            MakeExplo(x + 1, y, 5, 20000, true);
            MakeExplo(x - 1, y + 1, 6, 20000, true);
            MakeExplo(x, y + 1, 7, 20000, true);
            MakeExplo(x + 1, y + 1, 8, 20000, true);
            SearchMapExplo(x, y); // Schraubt den Suchradius fr den n¶chste Runde auf das Centrum der Explosion zu
        }

        /// <summary>
        /// Classifies the target through dcTester.Explo and decides, per class, what lands in Map
        /// and Map2. below picks SetMap0 with the lower value, and false picks SetMap1 with a value
        /// one higher, such as 2162 and 2163. Only classes 7, 0 and 8 use m2, and the result is
        /// true only for class 0 and for a killed player.
        /// </summary>
        protected bool MakeExplo(int x, int y, int which, short m2, bool below)
        {
            /*
                ** x,y: Position an der gez?ndet wird (0..)
                ** which: Position der Explosion 0 = links oben, 1 = oben ,2 = rechts oben,
                **         3	   = links          ,5 = rechts        ,
                **         6 = links unten        ,7 = unten        ,8 = rechts unten
                ** m2: neuer Eintrag in Map2
                ** below: wo kommt der neue Eintrag rein
                **          true: in Map0
                **          false: in Map1
                ** return wenn Player zerst?t, true sonst false
            */

            switch (dcTester.Explo.Test(Map.Get(x, y)))
            {
                // After the blast is placed, the which code names the blast edge this cell lies
                // on, and the cell just beyond that edge gets a CheckEarth call. For example,
                // which 0 checks above and to the left, 8 checks below and to the right, and 4
                // checks nothing.
                case 7:
                    if (!below)
                        SetMap1(x, y, 2163);
                    else
                        SetMap0(x, y, 2162);
                    Map2.Set(x, y, m2);
                    switch (which)
                    {
                        case 0:
                            CheckEarthUp(x, y - 1);
                            CheckEarthLeft(x - 1, y);
                            break;
                        case 1:
                            CheckEarthUp(x, y - 1);
                            break;
                        case 2:
                            CheckEarthUp(x, y - 1);
                            CheckEarthRight(x + 1, y);
                            break;
                        case 3:
                            CheckEarthLeft(x - 1, y);
                            break;
                        case 5:
                            CheckEarthRight(x + 1, y);
                            break;
                        case 6:
                            CheckEarthLeft(x - 1, y);
                            CheckEarthDown(x, y + 1);
                            break;
                        case 7:
                            CheckEarthDown(x, y + 1);
                            break;
                        case 8:
                            CheckEarthDown(x, y + 1);
                            CheckEarthRight(x + 1, y);
                            break;
                    }
                    return false;
                // Makes the same writes as class 7, but with no neighbour checks and a true
                // result.
                case 0:
                    if (!below)
                    {  // in Map1
                        SetMap1(x, y, 2163);  //Earth
                    }
                    else
                    {  // in Map0
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, m2);
                    return true;
                // Cells of this class are left untouched.
                case 1:
                    return false;
                // Classes 2, 37, 31 and 3 change Map only. Each pair differs by one, with the
                // higher value used when below is false, and Map2 is left as it was.
                case 2:
                    if (!below)
                    {
                        SetMap1(x, y, 2119);
                    }
                    else
                    {
                        SetMap0(x, y, 2118);
                    }
                    return false;
                case 37:
                    if (!below)
                    {
                        SetMap1(x, y, 1188);
                    }
                    else
                    {
                        SetMap0(x, y, 1187);
                    }
                    return false;
                case 31:
                    if (!below)
                    {
                        SetMap1(x, y, 1588);
                    }
                    else
                    {
                        SetMap0(x, y, 1587);
                    }
                    return false;
                case 3:
                    if (!below)
                    {
                        SetMap1(x, y, 2154);
                    }
                    else
                    {
                        SetMap0(x, y, 2153);
                    }
                    return false;
                // From here on most classes put a fixed Map2 value, regardless of m2.
                case 4:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 590); //Diamond an Map2
                    return false;
                case 36:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 790); //Clonewall an Map2
                    return false;
                case 5:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 390); //Bugg an Map2
                    return false;
                case 9:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 1700); //Slime an Map2
                    return false;
                case 10:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 1900); //Golem an Map2
                    return false;
                // Clears the wheel position and timer before writing the cell. This class does use
                // m2.
                case 8:
                    WheelX = WheelY = -1;
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, m2);
                    WheelTime = 0;
                    return false;
                case 11:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 4017);
                    return false;
                case 12:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 4317);
                    return false;
                case 13:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 5880);
                    return false;
                case 14:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 4988);
                    return false;
                case 15:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 4617);
                    return false;
                case 16:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 21200);
                    return false;
                case 17:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 20410);
                    return false;
                case 18:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 20411);
                    return false;
                case 19:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 20412);
                    return false;
                case 20:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 20413);
                    return false;
                case 21:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 20414);
                    return false;
                case 22:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 20400);
                    return false;
                case 23:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 7700);
                    return false;
                case 24:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 7701);
                    return false;
                case 25:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    // The Map2 value depends on exitOpen at the moment of the blast.
                    if (exitOpen)
                        Map2.Set(x, y, 2600);
                    else
                        Map2.Set(x, y, 2601);
                    return false;
                case 26:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 3300);
                    return false;
                case 30:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 3600);
                    return false;
                case 27:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    // Class 27 writes 0 into Map2.
                    Map2.Set(x, y, 0);
                    return false;
                case 28:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 900);
                    return false;
                case 29:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 1100);
                    return false;
                case 32:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 2600);
                    return false;
                case 33:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 20415);
                    return false;
                case 34:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 6137);
                    return false;
                case 35:
                    if (!below)
                    {
                        SetMap1(x, y, 2163);
                    }
                    else
                    {
                        SetMap0(x, y, 2162);
                    }
                    Map2.Set(x, y, 1500);
                    return false;
                // Map2 holds the player number here. A shielded or already dead player leaves the
                // cell as it is, but is still frozen standing.
                case 6:
                    short aPlNum = Map2.Get(x, y);
                    bool ret = false;
                    if (!PlayerShield(aPlNum) && PlayerAlive(aPlNum))
                    {
                        if (!below)
                        { SetMap1(x, y, 2163); }
                        else
                        { SetMap0(x, y, 2162); }
                        Map2.Set(x, y, 20000);
                        SetPlayerAlive(aPlNum, false);
                        NewSoundAlways(30);
                        EndTime = 0;
                        ret = true;
                    }
                    SetPlayerNoMove(aPlNum, true);
                    SetPlayerAnim(aPlNum, dcConsts.tPlayerAnim.AnimStand);
                    return ret;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Looks up the Feld class of Map(x,y). For a matching class it writes a into Map at (x,y)
        /// and b into Map2 at (x2,y2), which may be another cell. Every matched b is positive, so b
        /// still being 0 means no match and nothing is written. For example, class 3 puts 400 in
        /// Map and 390 in Map2.
        /// </summary>
        protected void SlimeContent(int x, int y, int x2, int y2, bool zero)
        {
            short a = 0;
            short b = 0;
            switch (dcTester.Feld.Test(Map.Get(x, y)))
            {
                case 2:
                    a = 600;
                    b = 590;
                    break;
                case 75:
                    a = 800;
                    b = 790;
                    break;
                case 3:
                    a = 400;
                    b = 390;
                    break;
                case 5:
                    a = 3050;
                    b = 20400;
                    break;
                case 7:
                    a = 7810;
                    b = 20410;
                    break;
                case 8:
                    a = 7819;
                    b = 20411;
                    break;
                case 9:
                    a = 7828;
                    b = 20412;
                    break;
                case 10:
                    a = 7837;
                    b = 20413;
                    break;
                case 11:
                    a = 7846;
                    b = 20414;
                    break;
                case 12:
                    a = 7855;
                    b = 20415;
                    break;
                case 30:
                    a = 5272;
                    b = 7700;
                    break;
                case 31:
                    a = 5290;
                    b = 7701;
                    break;
                case 37:
                    a = 1808;
                    b = 1700;
                    break;
                case 38:
                    a = 1999;
                    b = 1900;
                    break;
                case 62:
                    a = 7864;
                    b = 20401;
                    break;
            }
            if (b > 0)
            {
                // zero picks SetMap0; otherwise SetMap1 is used.
                if (zero) SetMap0(x, y, a);
                else SetMap1(x, y, a);
                SearchMap.Set(x, y, true);
                // Written with a direct index into fMap2 rather than through Set, and then sound
                // 38 is requested for (x,y).
                Map2.fMap2[x2, y2] = b;
                NewSoundVisible(38, x, y);
            }
        }

        /// <summary>
        /// Proceeds only when the start cell holds one of six listed values. It walks upward from
        /// the cell above: cells of Feld class 83 become 8105, and 8104, 8111, 8118 and 8125 become
        /// 8106, 8128, 8130 and 8132. Each converted cell is marked in SearchMap and the cell below
        /// it unmarked, and the walk stops at the first cell that matches neither.
        /// </summary>
        protected void LightgUp(int x, int y)
        {
            // Lichtschranke? x , y
            switch (Map.fMap[x, y])
            {
                case 8100:
                case 8105:
                case 8106:
                case 8128:
                case 8130:
                case 8132:
                    break;
                default:
                    return;
            }
            // For example, starting at (x,10) holding 8100: (x,9) of class 83 becomes 8105 and
            // (x,10) is unmarked. (x,8) holding 8111 becomes 8128, and (x,7) matches nothing and
            // ends the walk.
            int i = y - 1;
            bool cont = true;
            while (cont)
            {
                if (dcTester.Feld.Test(Map.Get(x, i)) == 83)
                {                    /* Beam light shaft  up ::    from -> !!*/
                    Map.Set(x, i, 8105);   /* Beam Up */
                    SearchMap.Set(x, i, true);
                    SearchMap.Set(x, i + 1, false);
                    i--;
                }
                else
                {
                    switch (Map.Get(x, i))
                    {
                        case 8104: Map.Set(x, i, 8106); SearchMap.Set(x, i, true); SearchMap.Set(x, i + 1, false); i--; break;
                        case 8111: Map.Set(x, i, 8128); SearchMap.Set(x, i, true); SearchMap.Set(x, i + 1, false); i--; break;
                        case 8118: Map.Set(x, i, 8130); SearchMap.Set(x, i, true); SearchMap.Set(x, i + 1, false); i--; break;
                        case 8125: Map.Set(x, i, 8132); SearchMap.Set(x, i, true); SearchMap.Set(x, i + 1, false); i--; break;
                        default: cont = false; break;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of LightgUp going downward, unmarking the cell above each converted one. Its
        /// start set has 8101 where LightgUp has 8100.
        /// </summary>
        protected void LightgDown(int x, int y)
        {
            // The start check indexes fMap directly, while the walk reads through Map.Get.
            switch (Map.fMap[x, y])
            {
                case 8101:
                case 8105:
                case 8106:
                case 8128:
                case 8130:
                case 8132:
                    break;
                default:
                    return;
            }
            int i = y + 1;
            bool cont = true;
            while (cont)
            {
                if (dcTester.Feld.Test(Map.Get(x, i)) == 83)
                {                     /* Beam light shaft  down ::    from -> !!*/
                    Map.Set(x, i, 8105);  /* Beam down */
                    SearchMap.Set(x, i, true);
                    SearchMap.Set(x, i - 1, false);
                    i++;
                }
                else
                {
                    switch (Map.Get(x, i))
                    {
                        case 8104: Map.Set(x, i, 8106); SearchMap.Set(x, i, true); SearchMap.Set(x, i - 1, false); i++; break;
                        case 8111: Map.Set(x, i, 8128); SearchMap.Set(x, i, true); SearchMap.Set(x, i - 1, false); i++; break;
                        case 8118: Map.Set(x, i, 8130); SearchMap.Set(x, i, true); SearchMap.Set(x, i - 1, false); i++; break;
                        case 8125: Map.Set(x, i, 8132); SearchMap.Set(x, i, true); SearchMap.Set(x, i - 1, false); i++; break;
                        default: cont = false; break;
                    }
                }
            }
        }
    }
}
