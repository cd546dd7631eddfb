/*
 * Runs the per-tick sweeps over the map grid and reads and writes map and game state with
 * BinaryReader and BinaryWriter. UpdateMap1 and UpdateMap2 visit every cell whose value is below
 * 20000 and whose SearchMap flag is set, and hand it to a handler chosen by the class
 * DoSomething.Test returns. Two stream formats share the block written by SaveMapToWriter and read
 * by LoadMapFromReader. The short format (SaveToWriter/LoadFromReader) then adds belt, light and
 * replicator settings, and the full format (SaveAllToWriter/LoadAllFromReader) adds Map2,
 * SearchMap, counters, timers and teleporters. PrepareForGame readies a loaded level, and OpenExit
 * and the light methods rewrite cells and set SearchMap flags so the sweeps pick them up.
 */
using static DiamondCaves.gameEngine.dcTester;
using System.IO;
using static DiamondCaves.gameEngine.dcMap;

namespace DiamondCaves.gameEngine
{
    internal partial class dcMap
    {
        /// <summary>
        /// Main loop for simulation one
        /// Iterate over the complete gameEngine.Map and process items
        /// </summary>
        internal void UpdateMap1()
        {
            // Rows run from y = 0 to fMapHeight inclusive, and each row runs left to right to
            // fMapWidth inclusive, so both fields are highest indices rather than counts. The cell
            // is tested only when it is reached. A handler that writes to a cell further right or
            // in a lower row therefore changes what this same sweep does there, while changes to
            // cells already passed wait for the next sweep.
            for (int y = 0; y <= Map.fMapHeight; ++y)
            {
                for (int x = 0; x <= Map.fMapWidth; ++x)
                {
                    // Only cells below 20000 with their SearchMap flag set are dispatched. Code
                    // that changes a cell and wants it handled must also set that cell's flag, as
                    // OpenExit and the light methods do.
                    if ((Map.fMap[x, y] < 20000) && (SearchMap.fSearchMap[x, y] == true))
                    {
                        // The handler is picked by the class number DoSomething.Test returns for
                        // the cell value, not by the raw value, so many raw values can share one
                        // handler. A class with no case here leaves the cell untouched in this
                        // pass.
                        switch (DoSomething.Test(Map.fMap[x, y]))
                        {
                            case 3:
                                Loop1Emerald(x, y);
                                break;
                            case 74:
                                Loop1Ruby(x, y);
                                break;
                            case 6:
                                Loop1Diamond(x, y);
                                break;
                            case 9:
                                Loop1Bug(x, y);
                                break;
                            case 1:
                                Loop1Empty(x, y);
                                break;
                            case 2:
                                Loop1Inc(x, y);
                                break;
                            case 5:
                                Loop1Bomb(x, y);
                                break;
                            case 73:
                                Loop1BigBomb(x, y);
                                break;
                            case 8:
                                Loop1Ship(x, y);
                                break;
                            case 4:
                                Loop1Boulder(x, y);
                                break;
                            case 7:
                                Loop1Amoeba1(x, y);
                                break;
                            case 53:
                                Loop1Amoeba2(x, y);
                                break;
                            case 10:
                                Loop1Eater(x, y);
                                break;
                            case 72:
                                Loop1Slime(x, y);
                                break;
                            case 16:
                                Loop1MagicWall(x, y);
                                break;
                            case 50:
                                Loop1Mole(x, y);
                                break;
                            case 11:
                                Loop1Robot(x, y);
                                break;
                            case 17:
                                Loop1Quicksand1(x, y);
                                break;
                            case 18:
                                Loop1Quicksand2(x, y);
                                break;
                            case 28:
                                Loop1SwitchGate(x, y);
                                break;
                            case 48:
                                Loop1TimeGate(x, y);
                                break;
                            case 45:
                                Loop1Pearl(x, y);
                                break;
                            case 46:
                                Loop1Crystal(x, y);
                                break;
                            case 14:
                                Loop1Nut(x, y);
                                break;
                            // Fourteen classes (34, 35, 41 to 44 and 55 to 62) all go to the same
                            // handler.
                            case 34:
                            case 35:
                            case 41:
                            case 42:
                            case 43:
                            case 44:
                            case 55:
                            case 56:
                            case 57:
                            case 58:
                            case 59:
                            case 60:
                            case 61:
                            case 62:
                                Loop1WallSteel(x, y);
                                break;
                            case 27:
                                Loop1Beltg(x, y);
                                break;
                            case 38:
                                Loop1Beltr(x, y);
                                break;
                            case 39:
                                Loop1Beltb(x, y);
                                break;
                            case 63:
                                Loop1Belty(x, y);
                                break;
                            case 15:
                                Loop1Drop1(x, y);
                                break;
                            case 54:
                                Loop1Drop2(x, y);
                                break;
                            case 51:
                                Loop1Earth(x, y);
                                break;
                            case 75:
                                Loop1Grass(x, y);
                                break;
                            case 30:
                                Loop1GateSwitch(x, y);
                                break;
                            case 31:
                                Loop1BeltSwitch(x, y);
                                break;
                            case 52:
                                Loop1ExploMap2(x, y);
                                break;
                            case 19:
                                Loop1Wheel(x, y);
                                break;
                            case 47:
                                Loop1TimeWheel(x, y);
                                break;
                            case 12:
                                Loop1NewExplo(x, y);
                                break;
                            case 33:
                                Loop1DynamitSound(x, y);
                                break;
                            case 29:
                                Loop1SwitchGateNew(x, y);
                                break;
                            case 49:
                                Loop1TimeGateNew(x, y);
                                break;
                            case 13:
                                Loop1BugExplo(x, y);
                                break;
                            case 24:
                                Loop1BigBombExplo(x, y);
                                break;
                            case 25:
                                Loop1EaterExplo(x, y);
                                break;
                            // Classes 37 and 76 share Loop1SlimeExplo and differ only in the third
                            // argument: false for 37, true for 76.
                            case 37:
                                Loop1SlimeExplo(x, y, false);
                                break;
                            case 76:
                                Loop1SlimeExplo(x, y, true);
                                break;
                            case 20:
                                Loop1Player(x, y);
                                break;
                            case 21:
                                Loop1PlayerEarthGrass(x, y);
                                break;
                            case 40:
                                Loop1Steel(x, y);
                                break;
                            case 64:
                                Loop1Mine2(x, y);
                                break;
                            case 65:
                                Loop1Light(x, y);
                                break;
                            case 66:
                                Loop1Bomb2(x, y);
                                break;
                            // Classes 67 to 70 share Loop1Replicator, while class 71 has its own
                            // handler.
                            case 67:
                            case 68:
                            case 69:
                            case 70:
                                Loop1Replicator(x, y);
                                break;
                            case 71:
                                Loop1ReplicatorItem(x, y);
                                break;

                        }
                    }
                }
            }

            // The five Bomb2 flags are cleared only after the whole grid has been swept. A flag
            // raised while handling one cell therefore stays set for every cell handled after it
            // in the same sweep, and is gone before the next UpdateMap1 starts. UpdateMap2 does
            // not touch them.
            Bomb2Left = false;
            Bomb2Right = false;
            Bomb2Up = false;
            Bomb2Down = false;
            Bomb2Explo = false;
        }


        /// <summary>
        /// Main loop for simulation two
        /// Iterate over the complete gameEngine.Map and process items
        /// </summary>
        internal void UpdateMap2()
        {
            // Uses the same row-major order and the same filter as UpdateMap1, but has cases for
            // fewer classes. Classes 8, 9, 10 and 11, which UpdateMap1 handles, have no case here,
            // while classes 23, 26 and 36 are handled only in this pass.
            for (int y = 0; y <= Map.fMapHeight; ++y)
            {
                for (int x = 0; x <= Map.fMapWidth; ++x)
                {
                    if ((Map.fMap[x, y] < 20000) && (SearchMap.fSearchMap[x, y] == true))
                    {
                        switch (DoSomething.Test(Map.fMap[x, y]))
                        {
                            case 3:
                                Loop2Emerald(x, y);
                                break;
                            case 74:
                                Loop2Ruby(x, y);
                                break;
                            case 2:
                                Loop2Inc(x, y);
                                break;
                            case 6:
                                Loop2Diamond(x, y);
                                break;
                            case 5:
                                Loop2Bomb(x, y);
                                break;
                            case 73:
                                Loop2BigBomb(x, y);
                                break;
                            case 4:
                                Loop2Boulder(x, y);
                                break;
                            case 7:
                                Loop2Amoeba1(x, y);
                                break;
                            case 53:
                                Loop2Amoeba2(x, y);
                                break;
                            case 16:
                                Loop2MagicWall(x, y);
                                break;
                            case 17:
                                Loop2Quicksand1(x, y);
                                break;
                            case 18:
                                Loop2Quicksand2(x, y);
                                break;
                            case 1:
                                Loop2Empty(x, y);
                                break;
                            case 27:
                                Loop2Beltg(x, y);
                                break;
                            case 38:
                                Loop2Beltr(x, y);
                                break;
                            case 39:
                                Loop2Beltb(x, y);
                                break;
                            case 63:
                                Loop2Belty(x, y);
                                break;
                            case 20:
                                Loop2Player(x, y);
                                break;
                            case 21:
                                Loop2PlayerEarthGrass(x, y);
                                break;
                            case 15:
                                Loop2Drop1(x, y);
                                break;
                            case 54:
                                Loop2Drop2(x, y);
                                break;
                            case 51:
                                Loop2Earth(x, y);
                                break;
                            case 75:
                                Loop2Grass(x, y);
                                break;
                            case 52:
                                Loop2ExploMap2(x, y);
                                break;
                            case 19:
                                Loop2Wheel(x, y);
                                break;
                            case 47:
                                Loop2TimeWheel(x, y);
                                break;
                            case 45:
                                Loop2Pearl(x, y);
                                break;
                            case 46:
                                Loop2Crystal(x, y);
                                break;
                            case 14:
                                Loop2Nut(x, y);
                                break;
                            case 23:
                                Loop2GotoNormExplo(x, y);
                                break;
                            case 36:
                                Loop2Boulder82(x, y);
                                break;
                            case 26:
                                Loop2GotoBugExplo(x, y);
                                break;
                            case 40:
                                Loop2Steel(x, y);
                                break;
                            case 64:
                                Loop2Mine2(x, y);
                                break;
                            case 65:
                                Loop2Light(x, y);
                                break;
                            case 66:
                                Loop2Bomb2(x, y);
                                break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Loads all dcMap specific data from myReader
        /// The data must be read in the same order as in SaveToWriter
        /// </summary>
        /// <param name="myReader">the "stream" to load from</param>
        internal void LoadFromReader(BinaryReader myReader)
        {
            // The shared map block is read first because it resizes Map, Map2 and SearchMap.
            // Everything after it must follow SaveToWriter exactly in order and type. The stream
            // holds no count or tag for the twelve fields that follow, so adding, removing or
            // reordering one on only one side shifts every later read.
            LoadMapFromReader(myReader);
            // Each belt value is stored as a two-byte Int16 and cast back to tConveyorBeltMove, so
            // the enum's values must fit in a short. The order is r, y, b, g, as written.
            fBeltr = (dcConsts.tConveyorBeltMove)myReader.ReadInt16();
            fBelty = (dcConsts.tConveyorBeltMove)myReader.ReadInt16();
            fBeltb = (dcConsts.tConveyorBeltMove)myReader.ReadInt16();
            fBeltg = (dcConsts.tConveyorBeltMove)myReader.ReadInt16();
            // Each flag is one byte, read in the order r, y, b, g for lights and then for
            // replicators, matching SaveToWriter.
            fLightrActive = myReader.ReadBoolean();
            fLightyActive = myReader.ReadBoolean();
            fLightbActive = myReader.ReadBoolean();
            fLightgActive = myReader.ReadBoolean();
            fReplicatorrActive = myReader.ReadBoolean();
            fReplicatoryActive = myReader.ReadBoolean();
            fReplicatorbActive = myReader.ReadBoolean();
            fReplicatorgActive = myReader.ReadBoolean();
        }


        /// <summary>
        /// Reads the map specific data from myReader
        /// The data must be written in the same order as in SaveMapToWriter
        /// </summary>
        /// <param name="myReader"></param>
        void LoadMapFromReader(BinaryReader myReader)
        {
            // The block holds, in order: the two highest indices, every cell, the two infinite
            // flags, four replicator items, head and body note arrays with their bounds, box
            // contents with its bound, and the eater table, where -1 means none.
            short maxX, maxY, maxNoteEntryD, maxNoteEntryF, maxNoteEntryS;
            maxX = myReader.ReadInt16();
            maxY = myReader.ReadInt16();
            // The stored values are highest indices, matching the inclusive loops in
            // SaveMapToWriter, so one is added to get each size. A stored pair of 9 and 4 gives 10
            // by 5, which is 50 cells and the next 100 bytes of Int16 data. Map2 and SearchMap get
            // the same size here, which LoadAllFromReader relies on before filling them.
            Map.Resize(maxX + 1, maxY + 1);
            Map2.Resize(maxX + 1, maxY + 1);
            SearchMap.Resize(maxX + 1, maxY + 1);
            for (int y = 0; y <= Map.fMapHeight; ++y)
            {
                for (int x = 0; x <= Map.fMapWidth; ++x)
                {
                    // Cells are read row by row with x varying fastest, the order SaveMapToWriter
                    // writes them. The loop bounds come from Map after Resize, so they must equal
                    // the stored indices for the reads to stay in step with the writer.
                    Map.fMap[x, y] = myReader.ReadInt16();
                }
            }

            // One byte each, horizontal flag before vertical.
            Map.infiniteH = myReader.ReadBoolean();
            Map.infiniteV = myReader.ReadBoolean();

            // Four Int16 values in the order r, y, b, g, matching the writes.
            ReplicatorrItem = myReader.ReadInt16();
            ReplicatoryItem = myReader.ReadInt16();
            ReplicatorbItem = myReader.ReadInt16();
            ReplicatorgItem = myReader.ReadInt16();

            // The stored number is the upper bound, not the length, so a stored 2 creates arrays
            // of three strings. ReadString expects the length-prefixed form that
            // BinaryWriter.Write(string) produces.
            maxNoteEntryD = myReader.ReadInt16();
            NoteHeadD = new string[maxNoteEntryD + 1];
            for (int i = NoteHeadD.GetLowerBound(0); i <= NoteHeadD.GetUpperBound(0); ++i)
            {
                NoteHeadD[i] = myReader.ReadString();
            }

            // NoteHeadE has no count of its own in the stream. It is sized from the same value as
            // NoteHeadD, so the two arrays must have equal length when saved, or the reader takes
            // the wrong number of strings and misreads everything after them.
            NoteHeadE = new string[maxNoteEntryD + 1];
            for (int i = NoteHeadE.GetLowerBound(0); i <= NoteHeadE.GetUpperBound(0); ++i)
            {
                NoteHeadE[i] = myReader.ReadString();
            }

            // The same pairing applies to the bodies: one stored upper bound sizes both NoteBodyD
            // and NoteBodyE, with NoteBodyD's strings first.
            maxNoteEntryF = myReader.ReadInt16();
            NoteBodyD = new string[maxNoteEntryF + 1];
            for (int i = NoteBodyD.GetLowerBound(0); i <= NoteBodyD.GetUpperBound(0); ++i)
            {
                NoteBodyD[i] = myReader.ReadString();
            }

            NoteBodyE = new string[maxNoteEntryF + 1];
            for (int i = NoteBodyE.GetLowerBound(0); i <= NoteBodyE.GetUpperBound(0); ++i)
            {
                NoteBodyE[i] = myReader.ReadString();
            }

            // The box contents are Int16 values preceded by their upper bound, so a stored 0
            // yields one entry. BoxEnemy indexes into this array.
            maxNoteEntryS = myReader.ReadInt16();
            BoxContent = new short[maxNoteEntryS + 1];
            for (int i = BoxContent.GetLowerBound(0); i <= BoxContent.GetUpperBound(0); ++i)
            {
                BoxContent[i] = myReader.ReadInt16();
            }

            // Eater
            int maxEaters = myReader.ReadInt16();
            if (maxEaters >= 0)
            {
                // Each eater row has exactly nine Int16 values, read row by row, and the writer
                // also emits nine per row. For example, a stored 1 means two rows, 18 values and
                // 36 bytes.
                EaterArrays = new short[maxEaters + 1, 9];

                for (int i = 0; i <= maxEaters; i++)
                {
                    for (int j = 0; j < 9; j++)
                    {
                        EaterArrays[i, j] = myReader.ReadInt16();
                    }
                }
            }
            else
            {
                EaterArrays = null;
            }

        }

        /// <summary>
        /// Saves all dcMap specific data to myWriter
        /// </summary>
        /// <param name="myWriter">the "stream" to save to</param>
        internal void SaveToWriter(BinaryWriter myWriter)
        {
            // The shared map block goes first so LoadFromReader can resize the arrays before
            // anything else. Each belt enum is cast to short so that it takes the two bytes
            // ReadInt16 expects, and the twelve fields keep the r, y, b, g order the reader uses.
            SaveMapToWriter(myWriter);
            myWriter.Write((short)fBeltr);
            myWriter.Write((short)fBelty);
            myWriter.Write((short)fBeltb);
            myWriter.Write((short)fBeltg);
            myWriter.Write(fLightrActive);
            myWriter.Write(fLightyActive);
            myWriter.Write(fLightbActive);
            myWriter.Write(fLightgActive);
            myWriter.Write(fReplicatorrActive);
            myWriter.Write(fReplicatoryActive);
            myWriter.Write(fReplicatorbActive);
            myWriter.Write(fReplicatorgActive);
        }

        /// <summary>
        /// Saves all gameEngine.Map specific data to myWriter
        /// If you change something here you must modify LoadMapFromReader as well
        /// </summary>
        /// <param name="myWriter">the \"file\" or (isolated) stream to save to</param>
        void SaveMapToWriter(BinaryWriter myWriter)
        {
            // The highest indices go first so LoadMapFromReader can size the arrays before reading
            // cells. The reader takes them with ReadInt16, so they must be written as two-byte
            // values.
            myWriter.Write(Map.fMapWidth);
            myWriter.Write(Map.fMapHeight);

            // Row by row with x varying fastest; this order must stay identical to the read loop
            // in LoadMapFromReader.
            for (int y = 0; y <= Map.fMapHeight; ++y)
            {
                for (int x = 0; x <= Map.fMapWidth; ++x)
                {
                    myWriter.Write(Map.fMap[x, y]);
                }
            }

            myWriter.Write(Map.infiniteH);
            myWriter.Write(Map.infiniteV);

            myWriter.Write(ReplicatorrItem);
            myWriter.Write(ReplicatoryItem);
            myWriter.Write(ReplicatorbItem);
            myWriter.Write(ReplicatorgItem);

            // Only the upper bound is written, cast to short, so an array of five strings writes
            // 4. Each string is length-prefixed by Write(string), which throws
            // ArgumentNullException on a null entry.
            myWriter.Write((short)NoteHeadD.GetUpperBound(0));
            for (int i = NoteHeadD.GetLowerBound(0); i <= NoteHeadD.GetUpperBound(0); ++i)
            {
                myWriter.Write(NoteHeadD[i]);
            }

            // NoteHeadE follows without its own count, because the reader sizes it from
            // NoteHeadD's bound. The two arrays must therefore hold the same number of entries.
            for (int i = NoteHeadE.GetLowerBound(0); i <= NoteHeadE.GetUpperBound(0); ++i)
            {
                myWriter.Write(NoteHeadE[i]);
            }

            // The same scheme is used for the bodies: one bound for NoteBodyD, then NoteBodyD's
            // strings, then NoteBodyE's strings with no bound.
            myWriter.Write((short)NoteBodyD.GetUpperBound(0));
            for (int i = NoteBodyD.GetLowerBound(0); i <= NoteBodyD.GetUpperBound(0); ++i)
            {
                myWriter.Write(NoteBodyD[i]);
            }

            for (int i = NoteBodyE.GetLowerBound(0); i <= NoteBodyE.GetUpperBound(0); ++i)
            {
                myWriter.Write(NoteBodyE[i]);
            }

            // Upper bound first, then every box value, so LoadMapFromReader can allocate before
            // reading.
            myWriter.Write((short)BoxContent.GetUpperBound(0));
            for (int i = BoxContent.GetLowerBound(0);
                i <= BoxContent.GetUpperBound(0); ++i)
            {
                myWriter.Write(BoxContent[i]);
            }

            //Eater
            if (EaterArrays != null)
            {
                // A table with zero rows also has an upper bound of -1. It is written exactly like
                // a null table and comes back from LoadMapFromReader as null. Nine columns are
                // written per row, matching the fixed nine the reader uses.
                short maxEaters = (short)EaterArrays.GetUpperBound(0);
                myWriter.Write(maxEaters);
                for (int i = 0; i <= maxEaters; i++)
                {
                    for (int j = 0; j < 9; j++)
                    {
                        myWriter.Write(EaterArrays[i, j]);
                    }
                }
            }
            else
            {
                // -1 is the marker that LoadMapFromReader turns back into a null EaterArrays.
                myWriter.Write((short)-1);
            }

        }


        /// <summary>
        /// Loads save game data from myReader into the global variables.
        /// Calls dcMap.LoadMapFromReader first to get the gameEngine.Map itself, and then loads gameplay specific stuff afterwards
        /// </summary>
        /// <param name="myReader"></param>
        internal void LoadAllFromReader(BinaryReader myReader)
        {
            // This starts with the same shared map block as LoadFromReader, which also resizes
            // Map2 and SearchMap for the loop below. After that, the layout differs from
            // LoadFromReader: it reads BeltrDirection and the other non-f fields instead of fBeltr
            // and the rest. A stream must be read by the loader that matches the writer that
            // produced it.
            LoadMapFromReader(myReader);

            // Each cell contributes an Int16 for Map2 and then a Boolean for SearchMap,
            // interleaved. A 10 by 5 map therefore adds 50 pairs, or 150 bytes, and
            // SaveAllToWriter must emit Map2 values as shorts.
            for (int y = 0; y <= Map.fMapHeight; ++y)
            {
                for (int x = 0; x <= Map.fMapWidth; ++x)
                {
                    Map2.fMap2[x, y] = myReader.ReadInt16();
                    SearchMap.fSearchMap[x, y] = myReader.ReadBoolean();
                }
            }

            // The belt directions come back as Int16 cast to the enum, in the order r, y, b, g.
            BeltrDirection = (dcConsts.tConveyorBeltMove)myReader.ReadInt16();
            BeltyDirection = (dcConsts.tConveyorBeltMove)myReader.ReadInt16();
            BeltbDirection = (dcConsts.tConveyorBeltMove)myReader.ReadInt16();
            BeltgDirection = (dcConsts.tConveyorBeltMove)myReader.ReadInt16();

            LightrActive = myReader.ReadBoolean();
            LightyActive = myReader.ReadBoolean();
            LightbActive = myReader.ReadBoolean();
            LightgActive = myReader.ReadBoolean();

            ReplicatorrActive = myReader.ReadBoolean();
            ReplicatoryActive = myReader.ReadBoolean();
            ReplicatorbActive = myReader.ReadBoolean();
            ReplicatorgActive = myReader.ReadBoolean();

            exitOpen = myReader.ReadBoolean();

            // From here on, each counter, score and timer is a four-byte Int32, except TimeDead
            // and WallActive, which are one-byte Booleans. A mismatch of type or position with
            // SaveAllToWriter shifts every later field.
            fScore = myReader.ReadInt32();
            Emeralds = myReader.ReadInt32();
            EmeraldCollected = myReader.ReadInt32();
            RubyCollected = myReader.ReadInt32();
            DiamondCollected = myReader.ReadInt32();
            PearlCollected = myReader.ReadInt32();
            CrystalCollected = myReader.ReadInt32();
            RedKeyCollected = myReader.ReadInt32();
            GreenKeyCollected = myReader.ReadInt32();
            BlueKeyCollected = myReader.ReadInt32();
            YellowKeyCollected = myReader.ReadInt32();
            WhiteKeyCollected = myReader.ReadInt32();
            SkullKeyCollected = myReader.ReadInt32();
            BugSmashed = myReader.ReadInt32();
            ChestsOpened = myReader.ReadInt32();
            DiamondsDestroyed = myReader.ReadInt32();
            DiamondsEaten = myReader.ReadInt32();
            DynamiteCollected = myReader.ReadInt32();
            DynamiteLeft = myReader.ReadInt32();
            DynamiteUsed = myReader.ReadInt32();
            EaterSmashed = myReader.ReadInt32();
            HammersCollected = myReader.ReadInt32();
            HammersLeft = myReader.ReadInt32();
            HammersUsed = myReader.ReadInt32();
            LightswitchedUsed = myReader.ReadInt32();
            NutCracked = myReader.ReadInt32();
            PearlsDestroyed = myReader.ReadInt32();
            RobotSmashed = myReader.ReadInt32();
            ShieldCoinCollected = myReader.ReadInt32();
            ShipsSmashed = myReader.ReadInt32();
            SlimeSmashed = myReader.ReadInt32();
            TimeCoinCollected = myReader.ReadInt32();
            WheelSpinned = myReader.ReadInt32();
            WhiteKeyLeft = myReader.ReadInt32();
            TurnUsed = myReader.ReadInt32();

            EmeraldScore = myReader.ReadInt32();
            DiamondScore = myReader.ReadInt32();
            PearlScore = myReader.ReadInt32();
            CrystalScore = myReader.ReadInt32();
            RubyScore = myReader.ReadInt32();
            RobotScore = myReader.ReadInt32();
            ShipScore = myReader.ReadInt32();
            BugScore = myReader.ReadInt32();
            EaterScore = myReader.ReadInt32();
            NutScore = myReader.ReadInt32();
            DynamitScore = myReader.ReadInt32();
            KeyScore = myReader.ReadInt32();
            RestTimeScore = myReader.ReadInt32();
            SlimeScore = myReader.ReadInt32();
            HammerScore = myReader.ReadInt32();

            Amoeba1Time = myReader.ReadInt32();
            Amoeba2Time = myReader.ReadInt32();
            GrassTime = myReader.ReadInt32();
            Time = myReader.ReadInt32();
            ExtraTime = myReader.ReadInt32();
            ShieldTime = myReader.ReadInt32();
            WallTimeMax = myReader.ReadInt32();
            WheelTimeMax = myReader.ReadInt32();
            TimeWheelTimeMax = myReader.ReadInt32();
            LightTimeMax = myReader.ReadInt32();

            Timer = myReader.ReadInt32();
            TimeDead = myReader.ReadBoolean();
            ExitTime = myReader.ReadInt32();
            RealExitTime = myReader.ReadInt32();
            EndTime = myReader.ReadInt32();
            LightTime = myReader.ReadInt32();

            // The change flags use the order g, r, b, y, unlike the r, y, b, g order of the
            // directions and lights above. This matches SaveAllToWriter.
            SwitchGateChange = myReader.ReadBoolean();
            TimeGateOpen = myReader.ReadBoolean();
            BeltgChange = myReader.ReadBoolean();
            BeltrChange = myReader.ReadBoolean();
            BeltbChange = myReader.ReadBoolean();
            BeltyChange = myReader.ReadBoolean();

            RobotX = myReader.ReadInt32();
            RobotY = myReader.ReadInt32();
            WheelX = myReader.ReadInt32();
            WheelY = myReader.ReadInt32();
            GateWheelX = myReader.ReadInt32();
            GateWheelY = myReader.ReadInt32();
            WallTime = myReader.ReadInt32();
            WheelTime = myReader.ReadInt32();
            TimeWheelTime = myReader.ReadInt32();
            WallActive = myReader.ReadBoolean();
            WhichEater = myReader.ReadInt32();

            // Four Int32 values per entry. The number of entries is not stored; both sides use
            // Teleporter.Length, so the array must have the same length when saving and loading.
            // Ends left at -1 by PrepareForGame round-trip as -1.
            for (int i = 0; i < Teleporter.Length; ++i)
            {
                Teleporter[i].x1 = myReader.ReadInt32();
                Teleporter[i].y1 = myReader.ReadInt32();
                Teleporter[i].x2 = myReader.ReadInt32();
                Teleporter[i].y2 = myReader.ReadInt32();
            }
        }


        /// <summary>
        /// Saves all data required to continue the game later
        /// </summary>
        /// <param name="myWriter"></param>
        internal void SaveAllToWriter(BinaryWriter myWriter)
        {
            // Written in exactly the order LoadAllFromReader reads, starting with the shared map
            // block that lets the loader size Map2 and SearchMap.
            SaveMapToWriter(myWriter);
            for (int y = 0; y <= Map.fMapHeight; ++y)
            {
                for (int x = 0; x <= Map.fMapWidth; ++x)
                {
                    // Interleaved per cell, Map2 value then SearchMap flag, in the same row-major
                    // order as the reader.
                    myWriter.Write(Map2.fMap2[x, y]);
                    myWriter.Write(SearchMap.fSearchMap[x, y]);
                }
            }

            myWriter.Write((short)BeltrDirection);
            myWriter.Write((short)BeltyDirection);
            myWriter.Write((short)BeltbDirection);
            myWriter.Write((short)BeltgDirection);

            myWriter.Write(LightrActive);
            myWriter.Write(LightyActive);
            myWriter.Write(LightbActive);
            myWriter.Write(LightgActive);

            myWriter.Write(ReplicatorrActive);
            myWriter.Write(ReplicatoryActive);
            myWriter.Write(ReplicatorbActive);
            myWriter.Write(ReplicatorgActive);

            myWriter.Write(exitOpen);

            // Each value here must be inserted at the same position in LoadAllFromReader, with the
            // matching Read method for its type.
            myWriter.Write(fScore);
            myWriter.Write(Emeralds);
            myWriter.Write(EmeraldCollected);
            myWriter.Write(RubyCollected);
            myWriter.Write(DiamondCollected);
            myWriter.Write(PearlCollected);
            myWriter.Write(CrystalCollected);
            myWriter.Write(RedKeyCollected);
            myWriter.Write(GreenKeyCollected);
            myWriter.Write(BlueKeyCollected);
            myWriter.Write(YellowKeyCollected);
            myWriter.Write(WhiteKeyCollected);
            myWriter.Write(SkullKeyCollected);
            myWriter.Write(BugSmashed);
            myWriter.Write(ChestsOpened);
            myWriter.Write(DiamondsDestroyed);
            myWriter.Write(DiamondsEaten);
            myWriter.Write(DynamiteCollected);
            myWriter.Write(DynamiteLeft);
            myWriter.Write(DynamiteUsed);
            myWriter.Write(EaterSmashed);
            myWriter.Write(HammersCollected);
            myWriter.Write(HammersLeft);
            myWriter.Write(HammersUsed);
            myWriter.Write(LightswitchedUsed);
            myWriter.Write(NutCracked);
            myWriter.Write(PearlsDestroyed);
            myWriter.Write(RobotSmashed);
            myWriter.Write(ShieldCoinCollected);
            myWriter.Write(ShipsSmashed);
            myWriter.Write(SlimeSmashed);
            myWriter.Write(TimeCoinCollected);
            myWriter.Write(WheelSpinned);
            myWriter.Write(WhiteKeyLeft);
            myWriter.Write(TurnUsed);

            myWriter.Write(EmeraldScore);
            myWriter.Write(DiamondScore);
            myWriter.Write(PearlScore);
            myWriter.Write(CrystalScore);
            myWriter.Write(RubyScore);
            myWriter.Write(RobotScore);
            myWriter.Write(ShipScore);
            myWriter.Write(BugScore);
            myWriter.Write(EaterScore);
            myWriter.Write(NutScore);
            myWriter.Write(DynamitScore);
            myWriter.Write(KeyScore);
            myWriter.Write(RestTimeScore);
            myWriter.Write(SlimeScore);
            myWriter.Write(HammerScore);

            myWriter.Write(Amoeba1Time);
            myWriter.Write(Amoeba2Time);
            myWriter.Write(GrassTime);
            myWriter.Write(Time);
            myWriter.Write(ExtraTime);
            myWriter.Write(ShieldTime);
            myWriter.Write(WallTimeMax);
            myWriter.Write(WheelTimeMax);
            myWriter.Write(TimeWheelTimeMax);
            myWriter.Write(LightTimeMax);

            myWriter.Write(Timer);
            myWriter.Write(TimeDead);
            myWriter.Write(ExitTime);
            myWriter.Write(RealExitTime);
            myWriter.Write(EndTime);
            myWriter.Write(LightTime);

            // The order g, r, b, y differs from the direction and light groups but matches
            // LoadAllFromReader.
            myWriter.Write(SwitchGateChange);
            myWriter.Write(TimeGateOpen);
            myWriter.Write(BeltgChange);
            myWriter.Write(BeltrChange);
            myWriter.Write(BeltbChange);
            myWriter.Write(BeltyChange);

            myWriter.Write(RobotX);
            myWriter.Write(RobotY);
            myWriter.Write(WheelX);
            myWriter.Write(WheelY);
            myWriter.Write(GateWheelX);
            myWriter.Write(GateWheelY);
            myWriter.Write(WallTime);
            myWriter.Write(WheelTime);
            myWriter.Write(TimeWheelTime);
            myWriter.Write(WallActive);
            myWriter.Write(WhichEater);

            // The entry count comes from Teleporter.Length and is not written, so the loader needs
            // an array of the same length.
            for (int i = 0; i < Teleporter.Length; ++i)
            {
                myWriter.Write(Teleporter[i].x1);
                myWriter.Write(Teleporter[i].y1);
                myWriter.Write(Teleporter[i].x2);
                myWriter.Write(Teleporter[i].y2);
            }
        }

        /// <summary>
        /// prepare the loaded level for a new game
        /// </summary>
        internal void PrepareForGame(int sx1, int sy1, int sx2, int sy2, bool yingYangAlreadyCollected)
        {
            // The flag is stored first. When it is true, every cell holding 8700 is replaced by
            // 20000 in the same pass that resets every Map2 cell to 20000.
            YingYangCollected = yingYangAlreadyCollected;

            for (int y = 0; y <= Map.fMapHeight; ++y)
            {
                for (int x = 0; x <= Map.fMapWidth; ++x)
                {
                    if (yingYangAlreadyCollected && Map.fMap[x, y] == 8700)
                    {
                        Map.fMap[x, y] = 20000;
                    }
                    // Map2 is reset before the players are placed below. In the reverse order, the
                    // player numbers written into Map2 would be overwritten.
                    Map2.fMap2[x, y] = 20000;
                }
            }

            /* Find the teleporters, if they are available in this map */
            for (int i = 0; i < Teleporter.Length; ++i)
            {
                // Both ends of every entry are set to -1, meaning not found. The switch below uses
                // indices up to 14, so Teleporter needs at least 15 entries.
                Teleporter[i].x1 = -1;
                Teleporter[i].y1 = -1;
                Teleporter[i].x2 = -1;
                Teleporter[i].y2 = -1;
            }

            for (int y = 0; y <= Map.fMapHeight; ++y)
            {
                for (int x = 0; x <= Map.fMapWidth; ++x)
                {
                    // Special.Test classes 62 to 65 map to entries 0 to 3, and classes 80 to 90
                    // map to entries 4 to 14. Any other class leaves indice at -1 and the cell is
                    // skipped.
                    int indice = -1;
                    switch (Special.Test(Map.fMap[x, y]))
                    {
                        case 62:
                            indice = 0;
                            break;
                        case 63:
                            indice = 1;
                            break;
                        case 64:
                            indice = 2;
                            break;
                        case 65:
                            indice = 3;
                            break;
                        case 80:
                            indice = 4;
                            break;
                        case 81:
                            indice = 5;
                            break;
                        case 82:
                            indice = 6;
                            break;
                        case 83:
                            indice = 7;
                            break;
                        case 84:
                            indice = 8;
                            break;
                        case 85:
                            indice = 9;
                            break;
                        case 86:
                            indice = 10;
                            break;
                        case 87:
                            indice = 11;
                            break;
                        case 88:
                            indice = 12;
                            break;
                        case 89:
                            indice = 13;
                            break;
                        case 90:
                            indice = 14;
                            break;
                    }
                    if (indice > -1)
                    {
                        // Because the scan is row-major, the first cell of a class found (topmost,
                        // then leftmost) becomes end 1 and the second becomes end 2. A third or
                        // later one is ignored, and a lone one leaves x2 and y2 at -1. For
                        // example, class 80 at (3,1) and (7,5) gives Teleporter[4] x1=3, y1=1,
                        // x2=7, y2=5.
                        if (Teleporter[indice].x1 == -1)
                        {
                            Teleporter[indice].x1 = x;
                            Teleporter[indice].y1 = y;
                        }
                        else if (Teleporter[indice].x2 == -1)
                        {
                            Teleporter[indice].x2 = x;
                            Teleporter[indice].y2 = y;
                        }
                    }
                }
            }

            /* Set the players */
            if ((sx1 > -1) && (sy1 > -1))
            {
                // A start is used only when both coordinates are non-negative, and they must lie
                // inside the map or the array access throws. The cell's value becomes 20003 and
                // Map2 records the player number 1. Player 1 has no else branch, so its state is
                // left as it was when sx1 or sy1 is negative.
                Map.fMap[sx1, sy1] = 20003;
                Map2.fMap2[sx1, sy1] = 1;
                SetPlayerX(1, sx1);
                SetPlayerY(1, sy1);
                SetPlayerAlive(1, true);
                SetPlayerDead(1, false);
            }

            if ((sx2 > -1) && (sy2 > -1))
            {
                // Same placement for player 2, with Map2 holding 2. numPlayer ends as 1 when a
                // second player is placed and 0 otherwise.
                Map.fMap[sx2, sy2] = 20003;
                Map2.fMap2[sx2, sy2] = 2;
                SetPlayerX(2, sx2);
                SetPlayerY(2, sy2);
                SetPlayerAlive(2, true);
                SetPlayerDead(2, false);
                numPlayer = 1;
            }
            else
            {
                // Without a second start, player 2 is marked not alive and dead, so it is not left
                // holding state from earlier.
                numPlayer = 0;
                SetPlayerAlive(2, false);
                SetPlayerDead(2, true);
            }

            // Reset runs last, after the map, teleporters and players have been set up.
            Reset();
        }

        /// <summary>
        /// test whether the content of a box is an enemy
        /// </summary>
        /// <returns></returns>
        internal bool BoxEnemy(int which)
        {
            // Returns true only for these six raw values of the entry. which must lie within
            // BoxContent's bounds as sized by LoadMapFromReader, or the access throws
            // IndexOutOfRangeException.
            return ((BoxContent[which] == 4026) ||
                (BoxContent[which] == 4326) ||
                (BoxContent[which] == 5880) ||
                (BoxContent[which] == 4988) ||
                (BoxContent[which] == 4626) ||
                (BoxContent[which] == 6137));
        }

        /// <summary>
        /// open the bars where required
        /// </summary>
        internal void OpenExit()
        {
            // exitOpen is set before the scan. Each cell holding 2601 becomes 2600 and each 2603
            // becomes 2602, and its SearchMap flag is set because the update sweeps skip unflagged
            // cells. Cells already holding 2600 or 2602 are not touched, so a second call changes
            // no cell.
            exitOpen = true;
            for (int y = 0; y <= Map.fMapHeight; ++y)
            {
                for (int x = 0; x <= Map.fMapWidth; ++x)
                {
                    switch (Map.fMap[x, y])
                    {
                        case 2601:
                            Map.fMap[x, y] = 2600;
                            SearchMap.fSearchMap[x, y] = true;
                            break;
                        case 2603:
                            Map.fMap[x, y] = 2602;
                            SearchMap.fSearchMap[x, y] = true;
                            break;
                    } // switch
                }
            }
            // Values stored in the eater table get the same rewrite so they agree with the map. No
            // SearchMap flag is set because these entries are not map cells. The loop uses the
            // table's real column bound, and a null table is skipped.
            if (EaterArrays != null)
            {
                for (int i = 0; i <= EaterArrays.GetUpperBound(0); i++)
                {
                    for (int j = 0; j <= EaterArrays.GetUpperBound(1); j++)
                    {
                        switch (EaterArrays[i, j])
                        {
                            case 2601:
                                EaterArrays[i, j] = 2600;
                                break;
                            case 2603:
                                EaterArrays[i, j] = 2602;
                                break;
                        } // switch
                    } // for j
                } // for i
            } // if EaterArrays
        }

        /// <summary>
        /// update Map.fMap and SearchMap after the green light gates were switched
        /// </summary>
        internal void LightgChanged()
        {
            // LightgBlockChanged runs before the map scan. When the light is on, this method only
            // sets flags and never changes a value or clears a flag.
            LightgBlockChanged();
            if (LightgActive)
            {
                for (int y = 0; y <= Map.fMapHeight; ++y)
                {
                    for (int x = 0; x <= Map.fMapWidth; ++x)
                    {
                        short tmpZahl = Map.fMap[x, y];
                        // Switching on classifies cells with Feld.Test, and switching off uses
                        // Special.Test with different class numbers (60 on, 69 off for this
                        // colour).
                        if (Feld.Test(tmpZahl) == 60)
                        {
                            SearchMap.fSearchMap[x, y] = true;
                        }
                        else if (Feld.Test(tmpZahl) == 61)
                        {
                            // These six values also appear in exactly one other colour's list:
                            // 8128 and 8129 with yellow, 8130 and 8131 with red, 8132 and 8133
                            // with blue. Such a cell is flagged by each of its two lights that
                            // turns on.
                            if (tmpZahl == 8128 ||
                                tmpZahl == 8129 ||
                                tmpZahl == 8130 ||
                                tmpZahl == 8131 ||
                                tmpZahl == 8132 ||
                                tmpZahl == 8133)
                            {
                                SearchMap.fSearchMap[x, y] = true;
                            }
                        }
                    }
                }
            }
            else
            {
                for (int y = 0; y <= Map.fMapHeight; ++y)
                {
                    for (int x = 0; x <= Map.fMapWidth; ++x)
                    {
                        short tmpZahl = Map.fMap[x, y];
                        if (Special.Test(tmpZahl) == 69)
                        {
                            // A matching cell is set to 20000 and SearchMapExplo is called at its
                            // position, the same treatment as the class-69 cells above.
                            Map.fMap[x, y] = 20000;
                            SearchMapExplo(x, y);
                        }
                        else if (Special.Test(tmpZahl) == 70)
                        {
                            // Because each listed value is shared with one other colour, such a
                            // cell is cleared when either of its two lights goes off.
                            if (tmpZahl == 8128 ||
                                tmpZahl == 8129 ||
                                tmpZahl == 8130 ||
                                tmpZahl == 8131 ||
                                tmpZahl == 8132 ||
                                tmpZahl == 8133)
                            {
                                Map.fMap[x, y] = 20000;
                                SearchMapExplo(x, y);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// update Map.fMap and SearchMap after the yellow light gates were switched
        /// </summary>
        internal void LightyChanged()
        {
            // Same pattern as LightgChanged with Feld class 58 and Special class 67. The list
            // shares 8128 and 8129 with green, 8134 and 8135 with red, and 8136 and 8137 with
            // blue.
            LightyBlockChanged();
            if (LightyActive)
            {
                for (int y = 0; y <= Map.fMapHeight; ++y)
                {
                    for (int x = 0; x <= Map.fMapWidth; ++x)
                    {
                        short tmpZahl = Map.fMap[x, y];
                        if (Feld.Test(tmpZahl) == 58)
                        {
                            SearchMap.fSearchMap[x, y] = true;
                        }
                        else if (Feld.Test(tmpZahl) == 61)
                        {
                            if (tmpZahl == 8128 ||
                                tmpZahl == 8129 ||
                                tmpZahl == 8134 ||
                                tmpZahl == 8135 ||
                                tmpZahl == 8136 ||
                                tmpZahl == 8137)
                            {
                                SearchMap.fSearchMap[x, y] = true;
                            }
                        }
                    }
                }
            }
            else
            {
                for (int y = 0; y <= Map.fMapHeight; ++y)
                {
                    for (int x = 0; x <= Map.fMapWidth; ++x)
                    {
                        short tmpZahl = Map.fMap[x, y];
                        if (Special.Test(tmpZahl) == 67)
                        {
                            Map.fMap[x, y] = 20000;
                            SearchMapExplo(x, y);
                        }
                        else if (Special.Test(tmpZahl) == 70)
                        {
                            if (tmpZahl == 8128 ||
                                tmpZahl == 8129 ||
                                tmpZahl == 8134 ||
                                tmpZahl == 8135 ||
                                tmpZahl == 8136 ||
                                tmpZahl == 8137)
                            {
                                Map.fMap[x, y] = 20000;
                                SearchMapExplo(x, y);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// update Map.fMap and SearchMap after the red light gates were switched
        /// </summary>
        internal void LightrChanged()
        {
            LightrBlockChanged();
            // Red uses Feld class 57 and Special class 66. Its list shares 8130 and 8131 with
            // green, 8134 and 8135 with yellow, and 8138 and 8139 with blue.
            LightGatesChanged(LightrActive, 57, 66, 8130, 8131, 8134, 8135, 8138, 8139);
        }

        /// <summary>
        /// update Map.fMap and SearchMap after the blue light gates were switched
        /// </summary>
        internal void LightbChanged()
        {
            LightbBlockChanged();
            // Blue uses Feld class 59 and Special class 68. Its list shares 8132 and 8133 with
            // green, 8136 and 8137 with yellow, and 8138 and 8139 with red.
            LightGatesChanged(LightbActive, 59, 68, 8132, 8133, 8136, 8137, 8138, 8139);
        }

        /// <summary>
        /// As LightgChanged: while the light is on, its gates (Feld class feldOn) and the mixed
        /// gates of its colour are flagged in SearchMap; while it is off, they (Special class
        /// specialOff) are cleared to 20000.
        /// </summary>
        void LightGatesChanged(bool active, short feldOn, short specialOff, params short[] mixed)
        {
            // The active flag is tested per cell instead of choosing a loop up front. The result
            // matches the two separate loops written out in LightgChanged and LightyChanged.
            for (int y = 0; y <= Map.fMapHeight; ++y)
            {
                for (int x = 0; x <= Map.fMapWidth; ++x)
                {
                    short tmpZahl = Map.fMap[x, y];
                    if (active)
                    {
                        // Array.IndexOf returns -1 when the value is absent. For red, a class-61
                        // cell holding 8135 is found at index 3 and flagged, while one holding
                        // 8128 gives -1 and is left alone.
                        if (Feld.Test(tmpZahl) == feldOn || (Feld.Test(tmpZahl) == 61 && System.Array.IndexOf(mixed, tmpZahl) >= 0))
                        {
                            SearchMap.fSearchMap[x, y] = true;
                        }
                    }
                    else if (Special.Test(tmpZahl) == specialOff || (Special.Test(tmpZahl) == 70 && System.Array.IndexOf(mixed, tmpZahl) >= 0))
                    {
                        // As in LightgChanged's off branch, the cell is set to 20000 and
                        // SearchMapExplo is called at its position.
                        Map.fMap[x, y] = 20000;
                        SearchMapExplo(x, y);
                    }
                }
            }
        }
    }
}
