/*
 * Holds the engine's numeric vocabulary as compile-time constants of one static class:
 * wall-element codes, several numbered families of actions, explosion numbers, animation frame
 * numbers, object numbers, player frame numbers and teleporter indices. Nothing here executes; the
 * class only supplies named numbers. All members but one are short, and the groups share that
 * type, so values repeat across groups: 0 is _DRL, DoNothing, FoundNothing, ExNormal, Boulder,
 * PlayStand and Teleporter_r at once. Inside a group the names mostly sit at fixed steps from a
 * round starting number, and the comments below trace those layouts with worked sums.
 */
namespace DiamondCaves.gameEngine
{
    internal static partial class dcConsts
    {
        /// <summary>
        /// BlinkDelay is the one int in the class; every other constant is a short. Its unit and
        /// its readers are not visible here, so changing 400 changes behaviour wherever it is read,
        /// with no check in this class. Like every const, the value is copied into each compiled
        /// use, so a change takes effect only in code that is compiled again against it.
        /// </summary>
        internal const int BlinkDelay = 400;

        /* Einzelne Wallelemente */
        internal const short _DRL = 0;
        /// <summary>
        /// Each name is four slots, U, D, R and L, with an underscore where that letter is absent.
        /// The value plus one is a sum of 1 for a missing U, 2 for a missing D, 4 for a missing L
        /// and 8 for a missing R. Fifteen names therefore fill 0 to 14, and the form with all four
        /// letters present, which would come out as -1, has no name. Worked example: U__L lacks D
        /// and R, 2 + 8 = 10, and 10 - 1 gives its value 9.
        /// </summary>
        internal const short U_RL = 1;
        internal const short __RL = 2;        
        internal const short UDR_ = 3;
        /// <summary>
        /// Two more traces of the rule: _DR_ lacks U and L, 1 + 4 = 5, minus one is 4; U_R_ lacks D
        /// and L, 2 + 4 = 6, minus one is 5. Building a code from its letters therefore ends with a
        /// subtraction of one, and a table indexed by these codes needs exactly fifteen entries, 0
        /// to 14, with no entry for the all-letters form.
        /// </summary>
        internal const short _DR_ = 4;
        internal const short U_R_ = 5;        
        internal const short __R_ = 6;        
        /// <summary>
        /// Values 0 to 6 all keep R and values 7 to 14 all lack it, because the missing-R weight 8
        /// is the largest; a code c keeps R exactly when c + 1 is below 8. UD_L is the first
        /// without R: 8 - 1 = 7. The other letters are read the same way from the bits of c + 1:
        /// __R_ is 6, and 6 + 1 = 7 = 1 + 2 + 4, so it lacks U, D and L.
        /// </summary>
        internal const short UD_L = 7;
        internal const short _D_L = 8;
        internal const short U__L = 9;        
        internal const short ___L = 10;
        internal const short UD__ = 11;        
        internal const short _D__ = 12;
        internal const short U___ = 13;
        /// <summary>
        /// ____ is the all-missing code, 1 + 2 + 4 + 8 = 15 minus one, and the largest value of the
        /// group. The same missing-letter weights order the Grass block at 8600 and the Earth, Mine
        /// and InvEarth object blocks, where a name's offset from its UDRL form is this group's
        /// code for the same letters plus one: _D_L is 8, and EarthDL is EarthUDRL + 9.
        /// </summary>
        internal const short ____ = 14;

        /* Aktionsnummern fuer Spielfigurbewegungen */
        internal const short DoNothing = 0;
        /// <summary>
        /// Player movement actions number 0 (DoNothing) to 76 without gaps, and DoMax is one past
        /// the last, so it can serve as a table length or exclusive bound for these numbers. They
        /// are plain shorts, so the compiler does not stop a Do value from standing where another
        /// group's value is expected: DoEmpty shares 1 with FoundEarth, ExNothing, SpecialEmerald,
        /// EmeraldMove, BoulderxMove, BombMove and DoExplo.
        /// </summary>
        internal const short DoEmpty = 1;
        internal const short DoInc = 2;
        internal const short DoEmerald = 3;
        internal const short DoBoulder = 4;
        internal const short DoBomb = 5;
        internal const short DoDiamond = 6;
        /// <summary>
        /// The first amoeba and drop actions sit at 7 (DoAmoeba1Test) and 15 (DoDrop1), their
        /// second forms at 53 (DoAmoeba2Test) and 54 (DoDrop2). The distance between the two forms
        /// is 46 for the amoeba test and 39 for the drop, so choosing between the first and second
        /// kind means naming each constant; no shared offset turns one into the other.
        /// </summary>
        internal const short DoAmoeba1Test = 7;
        internal const short DoShip = 8;
        internal const short DoBug = 9;
        internal const short DoEater = 10;
        internal const short DoRobot = 11;
        /// <summary>
        /// Explosion-related actions are scattered across the group: DoNewExplo 12, DoNewBugExplo
        /// 13, DoGotoNormExplo 23, DoNewBigExplo 24, DoNewEaterExplo 25, DoGotoBugExplo 26,
        /// DoBombExplo 32, DoNewSlimeExplo1 37, DoExploMap2 52 and DoNewSlimeExplo2 76, the last Do
        /// value. A test for the whole set cannot be written as one range check on these numbers;
        /// each value has to be listed.
        /// </summary>
        internal const short DoNewExplo = 12;
        internal const short DoNewBugExplo = 13;
        internal const short DoNut = 14;
        internal const short DoDrop1 = 15;
        internal const short DoMagicWall = 16;
        internal const short DoQuicksand1 = 17;
        internal const short DoQuicksand2 = 18;
        internal const short DoWheel = 19;
        internal const short DoPlayer = 20;
        internal const short DoPlayerEarthGrass = 21;
        internal const short DoTestExit = 22;
        internal const short DoGotoNormExplo = 23;
        internal const short DoNewBigExplo = 24;
        internal const short DoNewEaterExplo = 25;
        internal const short DoGotoBugExplo = 26;
        /// <summary>
        /// The four belt colours are spread over the group, DoBeltg at 27, DoBeltr at 38, DoBeltb
        /// at 39 and DoBelty at 63, so no colour number added to one base reaches all four; each
        /// must be named. The same g, r, b, y split appears in the Emerald group, where
        /// EmeraldBeltg is 5 but EmeraldBeltr, EmeraldBeltb and EmeraldBelty are 10, 11 and 16.
        /// </summary>
        internal const short DoBeltg = 27;
        /// <summary>
        /// DoSwitchGate and DoSwitchGateNew are 28 and 29, and DoTimeGate and DoTimeGateNew are 48
        /// and 49, so in both pairs the New form is the plain form + 1. The step does not repeat:
        /// one more than DoSwitchGateNew is DoGateSwitch at 30, and one more than DoTimeGateNew is
        /// DoMole at 50.
        /// </summary>
        internal const short DoSwitchGate = 28;
        internal const short DoSwitchGateNew = 29;
        internal const short DoGateSwitch = 30;
        internal const short DoBeltSwitch = 31;
        internal const short DoBombExplo = 32;
        internal const short DoDynamitSound = 33;
        /// <summary>
        /// The wall tests come in two batches, LR, UD and UDLR at 34, 35 and 41, and the one-letter
        /// L, R, U and D tests at 55 to 58; the steel tests mirror this with 42 to 44 and 59 to 62.
        /// The step from wall to steel differs by batch: +8 for LR and UD (34 to 42, 35 to 43), +3
        /// for UDLR (41 to 44) and +4 for the one-letter forms (55 to 59).
        /// </summary>
        internal const short DoTestWallLR = 34;
        internal const short DoTestWallUD = 35;
        internal const short DoBoulder82 = 36;
        internal const short DoNewSlimeExplo1 = 37;
        internal const short DoBeltr = 38;
        internal const short DoBeltb = 39;
        internal const short DoSteel = 40;
        internal const short DoTestWallUDLR = 41;
        internal const short DoTestSteelLR = 42;
        internal const short DoTestSteelUD = 43;
        internal const short DoTestSteelUDLR = 44;
        internal const short DoPearl = 45;
        internal const short DoCrystal = 46;
        internal const short DoTimeWheel = 47;
        internal const short DoTimeGate = 48;
        internal const short DoTimeGateNew = 49;
        internal const short DoMole = 50;
        internal const short DoEarth = 51;
        internal const short DoExploMap2 = 52;
        internal const short DoAmoeba2Test = 53;
        internal const short DoDrop2 = 54;
        internal const short DoTestWallL = 55;
        internal const short DoTestWallR = 56;
        internal const short DoTestWallU = 57;
        internal const short DoTestWallD = 58;
        internal const short DoTestSteelL = 59;
        internal const short DoTestSteelR = 60;
        internal const short DoTestSteelU = 61;
        internal const short DoTestSteelD = 62;
        internal const short DoBelty = 63;
        internal const short DoMine2 = 64;
        internal const short DoLightBarrier = 65;
        internal const short DoBomb2 = 66;
        /// <summary>
        /// The four replicator actions are adjacent in r, y, b, g order at 67 to 70, the same
        /// colour order as Teleporter_r to Teleporter_g (0 to 3), so DoReplicatorr plus a colour
        /// index in 0 to 3 reaches the matching action: 67 + 2 = 69 = DoReplicatorb.
        /// DoReplicatorItem follows at 71, so an index of 4 already leaves the colour run.
        /// </summary>
        internal const short DoReplicatorr = 67;
        internal const short DoReplicatory = 68;
        internal const short DoReplicatorb = 69;
        internal const short DoReplicatorg = 70;
        internal const short DoReplicatorItem = 71;
        internal const short DoSlime = 72;
        internal const short DoBigBomb = 73;
        internal const short DoRuby = 74;
        internal const short DoGrass = 75;
        internal const short DoNewSlimeExplo2 = 76;
        /// <summary>
        /// DoMax is 77, one past DoNewSlimeExplo2 at 76. A new action given the value 77 would
        /// share it with DoMax itself, so the one-past-the-end meaning of DoMax holds only if DoMax
        /// is raised together with any addition.
        /// </summary>
        internal const short DoMax = 77;

        /* Aktionsnummern fuer was das Feld gefunden soll (DC3-intern) */
        internal const short FoundNothing = 0;
        /// <summary>
        /// Numbers for what a field is found to hold run 0 (FoundNothing) to 84 (FoundAcid) with no
        /// gaps, and FoundMax is one past the end. They overlap the Do numbers value for value,
        /// FoundEarth and DoEmpty both being 1, so a Found value stored where a Do value is read
        /// would be taken as a different meaning without any error.
        /// </summary>
        internal const short FoundEarth = 1;
        internal const short FoundEmerald = 2;
        internal const short FoundDiamond = 3;
        internal const short FoundBoulder = 4;
        internal const short FoundDynamit = 5;
        internal const short FoundNormWheel = 6;
        /// <summary>
        /// Keys at 7 to 11 and gates at 13 to 17 share the colour order red, yellow, blue, green,
        /// white, so for those five colours the gate number is the key number + 6: FoundKeyBlue 9 +
        /// 6 = 15 = FoundGateBlue. FoundKeySkull sits between the runs at 12, and the value six
        /// above it, 18, is FoundGateNix.
        /// </summary>
        internal const short FoundKeyRed = 7;
        internal const short FoundKeyYellow = 8;
        internal const short FoundKeyBlue = 9;
        internal const short FoundKeyGreen = 10;
        internal const short FoundKeyWhite = 11;
        internal const short FoundKeySkull = 12;
        internal const short FoundGateRed = 13;
        internal const short FoundGateYellow = 14;
        internal const short FoundGateBlue = 15;
        internal const short FoundGateGreen = 16;
        internal const short FoundGateWhite = 17;
        internal const short FoundGateNix = 18;
        internal const short FoundPlayerA = 19;
        internal const short FoundPlayerB = 20;
        internal const short FoundDrop1 = 21;
        internal const short FoundRotateWheel = 22;
        internal const short FoundBomb = 23;
        internal const short FoundNut = 24;
        internal const short FoundExitOpen = 25;
        internal const short FoundBelt = 26;
        internal const short FoundSwitchGate = 27;
        internal const short FoundGateSwitch = 28;
        /// <summary>
        /// Belt entries here are FoundBelt 26 for the belt, then switches FoundBeltgSwitch 29,
        /// FoundBeltrSwitch 33, FoundBeltbSwitch 34 and FoundBeltySwitch 48. As in the Do and
        /// Emerald groups, the g, r, b, y colours have no common step, so each switch number must
        /// be named rather than computed from a colour.
        /// </summary>
        internal const short FoundBeltgSwitch = 29;
        internal const short FoundShield = 30;
        internal const short FoundExtraTime = 31;
        internal const short FoundExplo = 32;
        internal const short FoundBeltrSwitch = 33;
        internal const short FoundBeltbSwitch = 34;
        internal const short FoundSteelExitOpen = 35;
        internal const short FoundLightSwitch = 36;
        internal const short FoundPearl = 37;
        internal const short FoundCrystal = 38;
        internal const short FoundMine = 39;
        internal const short FoundNote = 40;
        internal const short FoundTimeGate = 41;
        internal const short FoundTimeWheel = 42;
        internal const short FoundMap2 = 43;
        /// <summary>
        /// FoundAmoeba1 and FoundAmoeba2 are adjacent at 44 and 45, while FoundDrop1 is 21 and
        /// FoundDrop2 is 46. The Do group pairs them differently, with DoAmoeba2Test 53 and DoDrop2
        /// 54 adjacent and the first forms at 7 and 15, so no offset links Found and Do numbers for
        /// these items.
        /// </summary>
        internal const short FoundAmoeba1 = 44;
        internal const short FoundAmoeba2 = 45;
        internal const short FoundDrop2 = 46;
        internal const short FoundGateColor = 47;
        internal const short FoundBeltySwitch = 48;
        internal const short FoundWallSwitch = 49;
        internal const short FoundPassage = 50;
        internal const short FoundTeleport = 51;
        internal const short FoundMine2 = 52;
        /// <summary>
        /// Light switches at 53 to 56 and lights at 57 to 60 both follow r, y, b, g, so a light's
        /// number is its switch's number + 4: FoundLightbSwitch 55 + 4 = 59 = FoundLightb.
        /// FoundLightMix at 61 closes the run, and FoundLightSwitch at 36 stands apart from both
        /// runs.
        /// </summary>
        internal const short FoundLightrSwitch = 53;
        internal const short FoundLightySwitch = 54;
        internal const short FoundLightbSwitch = 55;
        internal const short FoundLightgSwitch = 56;
        internal const short FoundLightr = 57;
        internal const short FoundLighty = 58;
        internal const short FoundLightb = 59;
        internal const short FoundLightg = 60;
        internal const short FoundLightMix = 61;
        internal const short FoundHammer = 62;
        internal const short FoundWall = 63;
        internal const short FoundTube = 64;
        internal const short FoundBomb2 = 65;
        internal const short FoundBomb2Switch = 66;
        /// <summary>
        /// The replicator switches use the r, y, b, g order at 67 to 70, which are also the values
        /// of DoReplicatorr to DoReplicatorg, so for replicator colours the Found and Do numbers
        /// are equal. The equality is limited to these four names; FoundSlime1 at 71 does not match
        /// DoReplicatorItem, which is also 71, in meaning.
        /// </summary>
        internal const short FoundReplicatorrSwitch = 67;
        internal const short FoundReplicatorySwitch = 68;
        internal const short FoundReplicatorbSwitch = 69;
        internal const short FoundReplicatorgSwitch = 70;
        internal const short FoundSlime1 = 71;
        internal const short FoundSlime2 = 72;
        internal const short FoundGateEmerald = 73;
        internal const short FoundBigBomb = 74;
        internal const short FoundRuby = 75;
        internal const short FoundGrass = 76;
        internal const short FoundBox = 77;
        internal const short FoundIce = 78;
        internal const short FoundYingYang = 79;
        /// <summary>
        /// The three turn switches are adjacent at 80 to 82 in Left, Right, 180 order, the same
        /// order as the objects TurnSwitchLeft, TurnSwitchRight and TurnSwitch180 at 22120 to
        /// 22122, so each object number is the Found number + 22040: 81 + 22040 = 22121 =
        /// TurnSwitchRight.
        /// </summary>
        internal const short FoundTurnLeftSwitch = 80;
        internal const short FoundTurnRightSwitch = 81;
        internal const short FoundTurn180Switch = 82;
        /// <summary>
        /// FoundEmpty is 83, not 0; FoundNothing holds 0. A short field left at its default value
        /// therefore reads as FoundNothing, never as FoundEmpty.
        /// </summary>
        internal const short FoundEmpty = 83;
        internal const short FoundAcid = 84;
        /// <summary>
        /// FoundMax is 85, one past FoundAcid at 84; a value added at 85 would collide with it
        /// unless FoundMax moves up.
        /// </summary>
        internal const short FoundMax = 85;

        /* Explosionsnummern im DC3-Level */
        internal const short ExNormal = 0;
        /// <summary>
        /// Explosion numbers run 0 to 37 without gaps, with ExMax one past at 38. ExNormal, not
        /// ExNothing, holds 0, so a short left at its default reads as ExNormal; ExNothing is 1.
        /// </summary>
        internal const short ExNothing = 1;
        internal const short ExNewNorm = 2;
        internal const short ExNewBug = 3;
        internal const short ExEmerald = 4;
        internal const short ExDiamond = 5;
        internal const short ExPlayer = 6;
        internal const short ExEarthGrass = 7;
        internal const short ExWheel = 8;
        internal const short ExPearl = 9;
        internal const short ExCrystal = 10;
        internal const short ExShip = 11;
        internal const short ExBug = 12;
        internal const short ExEater = 13;
        internal const short ExRobot = 14;
        internal const short ExMole = 15;
        internal const short ExNewWheel = 16;
        /// <summary>
        /// ExKeyRed to ExKeyWhite at 17 to 21 use the order red, yellow, blue, green, white of
        /// FoundKeyRed to FoundKeyWhite at 7 to 11, so within that run the explosion number is the
        /// Found number + 10. ExKeySkull is 33, so the rule fails for the skull key: FoundKeySkull
        /// 12 + 10 gives 22, which is ExDynamite.
        /// </summary>
        internal const short ExKeyRed = 17;
        internal const short ExKeyYellow = 18;
        internal const short ExKeyBlue = 19;
        internal const short ExKeyGreen = 20;
        internal const short ExKeyWhite = 21;
        internal const short ExDynamite = 22;
        internal const short ExShield = 23;
        internal const short ExTime = 24;
        internal const short ExExit = 25;
        internal const short ExAmoeba1 = 26;
        internal const short ExBoulder = 27;
        internal const short ExNut = 28;
        internal const short ExBomb = 29;
        internal const short ExAmoeba2 = 30;
        /// <summary>
        /// ExNewNorm (2), ExNewNormBigBomb (31) and ExNewNormBomb (37) share the NewNorm stem but
        /// are not adjacent, and ExAmoeba1 (26) and ExAmoeba2 (30) are four apart, so none of these
        /// families can be handled as one range.
        /// </summary>
        internal const short ExNewNormBigBomb = 31;
        internal const short ExExitOpen = 32;
        internal const short ExKeySkull = 33;
        internal const short ExSlime = 34;
        internal const short ExBigBomb = 35;
        internal const short ExRuby = 36;
        internal const short ExNewNormBomb = 37;
        /// <summary>
        /// ExMax is 38, one past ExNewNormBomb at 37.
        /// </summary>
        internal const short ExMax = 38;

        /* Aktionsnummern fuer was bei GameSpecial-DoSpecial passiert */
        internal const short SpecialEmerald = 1;
        /// <summary>
        /// Numbers for DoSpecial run 1 to 90 without gaps, with SpecialMax one past at 91; no name
        /// holds 0. A table sized SpecialMax and indexed directly by these values has an unnamed
        /// slot 0.
        /// </summary>
        internal const short SpecialBoulder = 2;
        internal const short SpecialBoulderSand = 3;
        internal const short SpecialBomb = 4;
        internal const short SpecialBombDown = 5;
        internal const short SpecialDiamond = 6;
        internal const short SpecialNut = 7;
        /// <summary>
        /// Ship and bug entries come in pairs, a direction letter and then the same letter with T,
        /// in U, D, L, R order. The T form is the plain form + 1 and direction d (U 0, D 1, L 2, R
        /// 3) sits at base + 2d, so SpecialShipR = 8 + 6 = 14. Bugs repeat the ship layout eight
        /// higher: SpecialShipLT 13 + 8 = 21 = SpecialBugLT.
        /// </summary>
        internal const short SpecialShipU = 8;
        internal const short SpecialShipUT = 9;
        internal const short SpecialShipD = 10;
        internal const short SpecialShipDT = 11;
        internal const short SpecialShipL = 12;
        internal const short SpecialShipLT = 13;
        internal const short SpecialShipR = 14;
        internal const short SpecialShipRT = 15;
        internal const short SpecialBugU = 16;
        internal const short SpecialBugUT = 17;
        internal const short SpecialBugD = 18;
        internal const short SpecialBugDT = 19;
        internal const short SpecialBugL = 20;
        internal const short SpecialBugLT = 21;
        internal const short SpecialBugR = 22;
        internal const short SpecialBugRT = 23;
        /// <summary>
        /// SpecialEater1 to SpecialEater5 are numbered from 1, so SpecialEaterN = 23 + N for N 1 to
        /// 5; SpecialRobot1 and SpecialRobot2 follow at 29 and 30. SpecialEaterExplo1 to 9 sit at
        /// 35 to 43, so SpecialEaterExploN = 34 + N, and SpecialEaterExplo9 is 43.
        /// </summary>
        internal const short SpecialEater1 = 24;
        internal const short SpecialEater2 = 25;
        internal const short SpecialEater3 = 26;
        internal const short SpecialEater4 = 27;
        internal const short SpecialEater5 = 28;
        internal const short SpecialRobot1 = 29;
        internal const short SpecialRobot2 = 30;
        /// <summary>
        /// SpecialEarthGrassUp to SpecialEarthGrassRight are 31 to 34 in Up, Down, Left, Right
        /// order, which is also the order of SpecialPassageU to SpecialPassageR at 58 to 61, so the
        /// two runs differ by 27 for every direction: 32 + 27 = 59 = SpecialPassageD.
        /// </summary>
        internal const short SpecialEarthGrassUp = 31;
        internal const short SpecialEarthGrassDown = 32;
        internal const short SpecialEarthGrassLeft = 33;
        internal const short SpecialEarthGrassRight = 34;
        internal const short SpecialEaterExplo1 = 35;
        internal const short SpecialEaterExplo2 = 36;
        internal const short SpecialEaterExplo3 = 37;
        internal const short SpecialEaterExplo4 = 38;
        internal const short SpecialEaterExplo5 = 39;
        internal const short SpecialEaterExplo6 = 40;
        internal const short SpecialEaterExplo7 = 41;
        internal const short SpecialEaterExplo8 = 42;
        internal const short SpecialEaterExplo9 = 43;
        internal const short SpecialPearl = 44;
        internal const short SpecialCrystal = 45;
        /// <summary>
        /// The twelve mole entries come in threes per leading letter, U, D, L, R, each followed by
        /// two two-letter forms; the second letters are R then L under U, L then R under D, and U
        /// then D under both L and R. SpecialMoleU is 46, so the leading letter k (U 0, D 1, L 2, R
        /// 3) starts at 46 + 3k: SpecialMoleL = 46 + 6 = 52.
        /// </summary>
        internal const short SpecialMoleU = 46;
        internal const short SpecialMoleUR = 47;
        internal const short SpecialMoleUL = 48;
        internal const short SpecialMoleD = 49;
        internal const short SpecialMoleDL = 50;
        internal const short SpecialMoleDR = 51;
        internal const short SpecialMoleL = 52;
        internal const short SpecialMoleLU = 53;
        internal const short SpecialMoleLD = 54;
        internal const short SpecialMoleR = 55;
        internal const short SpecialMoleRU = 56;
        internal const short SpecialMoleRD = 57;
        /// <summary>
        /// SpecialPassageU to SpecialPassageR at 58 to 61 follow the U, D, L, R order of
        /// PassageWallU to PassageWallR at 20600 to 20603, so an object's offset from PassageWallU
        /// equals the special's offset from SpecialPassageU; PassageWallL is offset 2, as
        /// SpecialPassageL 60 is from 58.
        /// </summary>
        internal const short SpecialPassageU = 58;
        internal const short SpecialPassageD = 59;
        internal const short SpecialPassageL = 60;
        internal const short SpecialPassageR = 61;
        /// <summary>
        /// The first four teleport entries, r, y, b and g at 62 to 65, follow the order of
        /// Teleporter_r to Teleporter_g (0 to 3), so SpecialTeleportr + Teleporter_x is correct
        /// only for those four. For Teleporter_p, 4, the sum is 66, which is SpecialLightr; the p,
        /// c and w forms continue at 80 instead.
        /// </summary>
        internal const short SpecialTeleportr = 62;
        internal const short SpecialTeleporty = 63;
        internal const short SpecialTeleportb = 64;
        internal const short SpecialTeleportg = 65;
        /// <summary>
        /// SpecialLightr to SpecialLightg at 66 to 69 and SpecialLightMix at 70 follow the order of
        /// FoundLightr to FoundLightMix at 57 to 61, so the special number is the Found number + 9
        /// throughout: FoundLightg 60 + 9 = 69 = SpecialLightg, FoundLightMix 61 + 9 = 70.
        /// </summary>
        internal const short SpecialLightr = 66;
        internal const short SpecialLighty = 67;
        internal const short SpecialLightb = 68;
        internal const short SpecialLightg = 69;
        internal const short SpecialLightMix = 70;
        internal const short SpecialPoint = 71;
        /// <summary>
        /// SpecialSlimeN = 71 + N for N 1 to 5, ending at 76. SpecialPoint sits directly before at
        /// 71, so N = 0 would give SpecialPoint rather than a slime entry.
        /// </summary>
        internal const short SpecialSlime1 = 72;
        internal const short SpecialSlime2 = 73;
        internal const short SpecialSlime3 = 74;
        internal const short SpecialSlime4 = 75;
        internal const short SpecialSlime5 = 76;
        /// <summary>
        /// SpecialBigBomb and SpecialBigBombDown at 77 and 78 mirror SpecialBomb and
        /// SpecialBombDown at 4 and 5: the Down form is the plain form + 1 in both pairs, and the
        /// big-bomb pair is the bomb pair + 73.
        /// </summary>
        internal const short SpecialBigBomb = 77;
        internal const short SpecialBigBombDown = 78;
        internal const short SpecialRuby = 79;
        /// <summary>
        /// SpecialTeleportp and SpecialTeleportc are 80 and 81 and SpecialTeleportw1 to w9 are 82
        /// to 90, so SpecialTeleportwN = 81 + N. Relative to the Teleporter indices, where p is 4,
        /// these eleven entries are SpecialTeleportp + Teleporter_x - 4: Teleporter_w3 is 8, 80 + 8
        /// - 4 = 84 = SpecialTeleportw3.
        /// </summary>
        internal const short SpecialTeleportp = 80;
        internal const short SpecialTeleportc = 81;
        internal const short SpecialTeleportw1 = 82;
        internal const short SpecialTeleportw2 = 83;
        internal const short SpecialTeleportw3 = 84;
        internal const short SpecialTeleportw4 = 85;
        internal const short SpecialTeleportw5 = 86;
        internal const short SpecialTeleportw6 = 87;
        internal const short SpecialTeleportw7 = 88;
        internal const short SpecialTeleportw8 = 89;
        internal const short SpecialTeleportw9 = 90;
        /// <summary>
        /// SpecialMax is 91, one past SpecialTeleportw9 at 90.
        /// </summary>
        internal const short SpecialMax = 91;
        
        /* Aktionsnummern fuer EmeraldDo (DC3-intern) */
        internal const short EmeraldMove = 1;
        /// <summary>
        /// Emerald actions run 1 to 19 with one hole: EmeraldMap2 is 14 and EmeraldBelty 16, so 15
        /// has no name. A table of EmeraldMax = 20 entries indexed by these numbers therefore has
        /// two unnamed slots, 0 and 15. The group also holds creation numbers for other items,
        /// DiamondNew 8, NutNew 9, PearlNew 12, CrystalNew 13 and RubyNew 18, besides EmeraldNew 7,
        /// so they form no run of their own.
        /// </summary>
        internal const short EmeraldChange = 2;
        internal const short EmeraldAcid = 3;
        internal const short EmeraldPlayer = 4;
        internal const short EmeraldBeltg = 5;
        internal const short EmeraldEmpty = 6;
        internal const short EmeraldNew = 7;
        internal const short DiamondNew = 8;
        internal const short NutNew = 9;
        internal const short EmeraldBeltr = 10;
        internal const short EmeraldBeltb = 11;
        internal const short PearlNew = 12;
        internal const short CrystalNew = 13;
        /// <summary>
        /// EmeraldMap2 is 14, BoulderxMap2 21 and BombMap2 9; likewise EmeraldSlide 19,
        /// BoulderxSlide 26 and BombSlide 13, and EmeraldAcid 3, BoulderxAcid 4 and BombAcid 2. The
        /// three action groups share many endings but number them independently, so a value from
        /// one group cannot stand for the same-named entry of another.
        /// </summary>
        internal const short EmeraldMap2 = 14;
        internal const short EmeraldBelty = 16;
        internal const short EmeraldMine2 = 17;
        internal const short RubyNew = 18;
        internal const short EmeraldSlide = 19;
        /// <summary>
        /// EmeraldMax is 20, one past EmeraldSlide at 19, although the group has only 18 named
        /// actions because of the hole at 15.
        /// </summary>
        internal const short EmeraldMax = 20;


        /* Aktionsnummern fuer BoulderxDo (DC3-intern) */
        internal const short BoulderxMove = 1;
        /// <summary>
        /// Boulder actions run 1 to 26 with no gaps and BoulderxMax one past at 27. The belt
        /// entries fall at 13 (g), 18 (r), 19 (b) and 22 (y), the same scatter of g apart from r
        /// and b, and y later, as in the Emerald group, so each belt colour has to be named.
        /// </summary>
        internal const short BoulderxDiamond = 2;
        internal const short BoulderxQuicksand1 = 3;
        internal const short BoulderxAcid = 4;
        internal const short BoulderxBomb = 5;
        internal const short BoulderxShip = 6;
        internal const short BoulderxBug = 7;
        internal const short BoulderxEater = 8;
        internal const short BoulderxRobot = 9;
        internal const short BoulderxNut = 10;
        internal const short BoulderxChange = 11;
        internal const short BoulderxPlayer = 12;
        internal const short BoulderxBeltg = 13;
        internal const short BoulderxEmpty = 14;
        internal const short BoulderxNew = 15;
        internal const short BoulderxBoulderSand = 16;
        internal const short BoulderxQuicksand2 = 17;
        internal const short BoulderxBeltr = 18;
        internal const short BoulderxBeltb = 19;
        internal const short BoulderxPearl = 20;
        internal const short BoulderxMap2 = 21;
        internal const short BoulderxBelty = 22;
        internal const short BoulderxMine2 = 23;
        internal const short BoulderxSlime = 24;
        internal const short BoulderxBigBomb = 25;
        internal const short BoulderxSlide = 26;
        /// <summary>
        /// BoulderxMax is 27, one past BoulderxSlide at 26; as in the Emerald and Bomb groups the
        /// numbering starts at 1, so 0 has no name here.
        /// </summary>
        internal const short BoulderxMax = 27;
        
        /* Aktionsnummern fuer BombDo (DC3-intern) */
        internal const short BombMove = 1;
        /// <summary>
        /// Bomb actions run 1 to 13 with no gaps and BombMax one past at 14. Here the belt colours
        /// g, r and b are adjacent at 3, 4 and 5, while BombBelty is 10, so a colour offset from
        /// BombBeltg works only for the first three.
        /// </summary>
        internal const short BombAcid = 2;
        internal const short BombBeltg = 3;
        internal const short BombBeltr = 4;
        internal const short BombBeltb = 5;
        internal const short BombNew = 6;
        internal const short BombPlayer = 7;
        internal const short BombDown = 8;
        internal const short BombMap2 = 9;
        internal const short BombBelty = 10;
        /// <summary>
        /// NewAmoeba has no Bomb prefix yet sits in this run at 11, between BombBelty and
        /// BombEmpty, so it counts toward BombMax. It has the same value as BoulderxChange and
        /// EmeraldBeltb.
        /// </summary>
        internal const short NewAmoeba = 11;
        internal const short BombEmpty = 12;
        internal const short BombSlide = 13;
        /// <summary>
        /// BombMax is 14, one past BombSlide at 13.
        /// </summary>
        internal const short BombMax = 14;

        
        /* Parameter fuer Explosion */
        internal const short DoExplo = 1;
        
        /* Animationsnummern fuer grafische Elemente */
        
        /* Boulder */
        internal const short Boulder = 0;
        /// <summary>
        /// Boulder itself is 0 and its frames follow with two-digit suffixes: the last digit picks
        /// one of two blocks, the digits before it the frame. Left and Right hold frames 0 to 7,
        /// eight per block, and the suffix-2 block comes first, so BoulderLeft52 = 1 + 5 = 6 and
        /// BoulderLeft51 = 1 + 8 + 5 = 14.
        /// </summary>
        internal const short BoulderLeft02 = 1;
        internal const short BoulderLeft12 = 2;
        internal const short BoulderLeft22 = 3;
        internal const short BoulderLeft32 = 4;
        internal const short BoulderLeft42 = 5;
        internal const short BoulderLeft52 = 6;
        internal const short BoulderLeft62 = 7;
        internal const short BoulderLeft72 = 8;
        internal const short BoulderLeft01 = 9;
        internal const short BoulderLeft11 = 10;
        internal const short BoulderLeft21 = 11;
        internal const short BoulderLeft31 = 12;
        internal const short BoulderLeft41 = 13;
        internal const short BoulderLeft51 = 14;
        internal const short BoulderLeft61 = 15;
        internal const short BoulderLeft71 = 16;
        /// <summary>
        /// Right repeats Left's two eight-frame blocks sixteen higher, 17 to 32: BoulderRight31 =
        /// 17 + 8 + 3 = 28, and BoulderRight52 = 17 + 5 = 22.
        /// </summary>
        internal const short BoulderRight02 = 17;
        internal const short BoulderRight12 = 18;
        internal const short BoulderRight22 = 19;
        internal const short BoulderRight32 = 20;
        internal const short BoulderRight42 = 21;
        internal const short BoulderRight52 = 22;
        internal const short BoulderRight62 = 23;
        internal const short BoulderRight72 = 24;
        internal const short BoulderRight01 = 25;
        internal const short BoulderRight11 = 26;
        internal const short BoulderRight21 = 27;
        internal const short BoulderRight31 = 28;
        internal const short BoulderRight41 = 29;
        internal const short BoulderRight51 = 30;
        internal const short BoulderRight61 = 31;
        internal const short BoulderRight71 = 32;
        /// <summary>
        /// Down holds frames 0 to 8, nine per block, unlike Left and Right, so Down takes 18
        /// values: BoulderDown02 is 33, BoulderDown01 is 33 + 9 = 42, and BoulderDown81 ends the
        /// run at 50.
        /// </summary>
        internal const short BoulderDown02 = 33;
        internal const short BoulderDown12 = 34;
        internal const short BoulderDown22 = 35;
        internal const short BoulderDown32 = 36;
        internal const short BoulderDown42 = 37;
        internal const short BoulderDown52 = 38;
        internal const short BoulderDown62 = 39;
        internal const short BoulderDown72 = 40;
        internal const short BoulderDown82 = 41;
        internal const short BoulderDown01 = 42;
        internal const short BoulderDown11 = 43;
        internal const short BoulderDown21 = 44;
        internal const short BoulderDown31 = 45;
        internal const short BoulderDown41 = 46;
        internal const short BoulderDown51 = 47;
        internal const short BoulderDown61 = 48;
        internal const short BoulderDown71 = 49;
        internal const short BoulderDown81 = 50;
        /// <summary>
        /// BoulderDiamond uses Down's nine-frame layout eighteen higher, 51 to 68: BoulderDiamond41
        /// = BoulderDown41 + 18 = 46 + 18 = 64.
        /// </summary>
        internal const short BoulderDiamond02 = 51;
        internal const short BoulderDiamond12 = 52;
        internal const short BoulderDiamond22 = 53;
        internal const short BoulderDiamond32 = 54;
        internal const short BoulderDiamond42 = 55;
        internal const short BoulderDiamond52 = 56;
        internal const short BoulderDiamond62 = 57;
        internal const short BoulderDiamond72 = 58;
        internal const short BoulderDiamond82 = 59;
        internal const short BoulderDiamond01 = 60;
        internal const short BoulderDiamond11 = 61;
        internal const short BoulderDiamond21 = 62;
        internal const short BoulderDiamond31 = 63;
        internal const short BoulderDiamond41 = 64;
        internal const short BoulderDiamond51 = 65;
        internal const short BoulderDiamond61 = 66;
        internal const short BoulderDiamond71 = 67;
        internal const short BoulderDiamond81 = 68;
        /// <summary>
        /// The sand sequences number frames after an underscore instead of by digit suffix. For the
        /// 1 variant, out comes first at 69 to 85 and in follows at 86 to 102, seventeen frames
        /// each. The Quicksand groups further down put in before out, so frame i is
        /// BoulderSand1_out_0 + i here but Quicksand1_in_00 + i there.
        /// </summary>
        internal const short BoulderSand1_out_0 = 69;
        internal const short BoulderSand1_out_1 = 70;
        internal const short BoulderSand1_out_2 = 71;
        internal const short BoulderSand1_out_3 = 72;
        internal const short BoulderSand1_out_4 = 73;
        internal const short BoulderSand1_out_5 = 74;
        internal const short BoulderSand1_out_6 = 75;
        internal const short BoulderSand1_out_7 = 76;
        internal const short BoulderSand1_out_8 = 77;
        internal const short BoulderSand1_out_9 = 78;
        internal const short BoulderSand1_out_10 = 79;
        internal const short BoulderSand1_out_11 = 80;
        internal const short BoulderSand1_out_12 = 81;
        internal const short BoulderSand1_out_13 = 82;
        internal const short BoulderSand1_out_14 = 83;
        internal const short BoulderSand1_out_15 = 84;
        internal const short BoulderSand1_out_16 = 85;
        /// <summary>
        /// BoulderSand1_in_k = 86 + k for k 0 to 16, which is BoulderSand1_out_k + 17;
        /// BoulderSand1_in_16 at 102 is followed directly by BoulderSand2_out_0 at 103.
        /// </summary>
        internal const short BoulderSand1_in_0 = 86;
        internal const short BoulderSand1_in_1 = 87;
        internal const short BoulderSand1_in_2 = 88;
        internal const short BoulderSand1_in_3 = 89;
        internal const short BoulderSand1_in_4 = 90;
        internal const short BoulderSand1_in_5 = 91;
        internal const short BoulderSand1_in_6 = 92;
        internal const short BoulderSand1_in_7 = 93;
        internal const short BoulderSand1_in_8 = 94;
        internal const short BoulderSand1_in_9 = 95;
        internal const short BoulderSand1_in_10 = 96;
        internal const short BoulderSand1_in_11 = 97;
        internal const short BoulderSand1_in_12 = 98;
        internal const short BoulderSand1_in_13 = 99;
        internal const short BoulderSand1_in_14 = 100;
        internal const short BoulderSand1_in_15 = 101;
        internal const short BoulderSand1_in_16 = 102;
        /// <summary>
        /// The 2 variant has 33 frames, 0 to 32, in each direction: out at 103 to 135 and in at 136
        /// to 168, so BoulderSand2_in_k = BoulderSand2_out_k + 33. Worked: BoulderSand2_out_10 is
        /// 113, and 113 + 33 = 146 = BoulderSand2_in_10.
        /// </summary>
        internal const short BoulderSand2_out_0 = 103;
        internal const short BoulderSand2_out_1 = 104;
        internal const short BoulderSand2_out_2 = 105;
        internal const short BoulderSand2_out_3 = 106;
        internal const short BoulderSand2_out_4 = 107;
        internal const short BoulderSand2_out_5 = 108;
        internal const short BoulderSand2_out_6 = 109;
        internal const short BoulderSand2_out_7 = 110;
        internal const short BoulderSand2_out_8 = 111;
        internal const short BoulderSand2_out_9 = 112;
        internal const short BoulderSand2_out_10 = 113;
        internal const short BoulderSand2_out_11 = 114;
        internal const short BoulderSand2_out_12 = 115;
        internal const short BoulderSand2_out_13 = 116;
        internal const short BoulderSand2_out_14 = 117;
        internal const short BoulderSand2_out_15 = 118;
        internal const short BoulderSand2_out_16 = 119;
        internal const short BoulderSand2_out_17 = 120;
        internal const short BoulderSand2_out_18 = 121;
        internal const short BoulderSand2_out_19 = 122;
        internal const short BoulderSand2_out_20 = 123;
        internal const short BoulderSand2_out_21 = 124;
        internal const short BoulderSand2_out_22 = 125;
        internal const short BoulderSand2_out_23 = 126;
        internal const short BoulderSand2_out_24 = 127;
        internal const short BoulderSand2_out_25 = 128;
        internal const short BoulderSand2_out_26 = 129;
        internal const short BoulderSand2_out_27 = 130;
        internal const short BoulderSand2_out_28 = 131;
        internal const short BoulderSand2_out_29 = 132;
        internal const short BoulderSand2_out_30 = 133;
        internal const short BoulderSand2_out_31 = 134;
        internal const short BoulderSand2_out_32 = 135;
        internal const short BoulderSand2_in_0 = 136;
        internal const short BoulderSand2_in_1 = 137;
        internal const short BoulderSand2_in_2 = 138;
        internal const short BoulderSand2_in_3 = 139;
        internal const short BoulderSand2_in_4 = 140;
        internal const short BoulderSand2_in_5 = 141;
        internal const short BoulderSand2_in_6 = 142;
        internal const short BoulderSand2_in_7 = 143;
        internal const short BoulderSand2_in_8 = 144;
        internal const short BoulderSand2_in_9 = 145;
        internal const short BoulderSand2_in_10 = 146;
        internal const short BoulderSand2_in_11 = 147;
        internal const short BoulderSand2_in_12 = 148;
        internal const short BoulderSand2_in_13 = 149;
        internal const short BoulderSand2_in_14 = 150;
        internal const short BoulderSand2_in_15 = 151;
        internal const short BoulderSand2_in_16 = 152;
        internal const short BoulderSand2_in_17 = 153;
        internal const short BoulderSand2_in_18 = 154;
        internal const short BoulderSand2_in_19 = 155;
        internal const short BoulderSand2_in_20 = 156;
        internal const short BoulderSand2_in_21 = 157;
        internal const short BoulderSand2_in_22 = 158;
        internal const short BoulderSand2_in_23 = 159;
        internal const short BoulderSand2_in_24 = 160;
        internal const short BoulderSand2_in_25 = 161;
        internal const short BoulderSand2_in_26 = 162;
        internal const short BoulderSand2_in_27 = 163;
        internal const short BoulderSand2_in_28 = 164;
        internal const short BoulderSand2_in_29 = 165;
        internal const short BoulderSand2_in_30 = 166;
        internal const short BoulderSand2_in_31 = 167;
        internal const short BoulderSand2_in_32 = 168;
        /// <summary>
        /// In the Move runs the block order swaps: the suffix-1 block comes first, frames 0 to 8,
        /// then the suffix-2 block. BoulderMoveRight01 is 169 and BoulderMoveRight02 is 178,
        /// whereas in Left, Right and Down the suffix-2 block leads.
        /// </summary>
        internal const short BoulderMoveRight01 = 169;
        internal const short BoulderMoveRight11 = 170;
        internal const short BoulderMoveRight21 = 171;
        internal const short BoulderMoveRight31 = 172;
        internal const short BoulderMoveRight41 = 173;
        internal const short BoulderMoveRight51 = 174;
        internal const short BoulderMoveRight61 = 175;
        internal const short BoulderMoveRight71 = 176;
        internal const short BoulderMoveRight81 = 177;
        internal const short BoulderMoveRight02 = 178;
        internal const short BoulderMoveRight12 = 179;
        internal const short BoulderMoveRight22 = 180;
        internal const short BoulderMoveRight32 = 181;
        internal const short BoulderMoveRight42 = 182;
        internal const short BoulderMoveRight52 = 183;
        internal const short BoulderMoveRight62 = 184;
        internal const short BoulderMoveRight72 = 185;
        internal const short BoulderMoveRight82 = 186;
        /// <summary>
        /// MoveLeft repeats MoveRight's layout eighteen higher, 187 to 204, so BoulderMoveLeft42 =
        /// BoulderMoveRight42 + 18 = 182 + 18 = 200. 204 is the last boulder value and the next
        /// group starts at 300, so 205 to 299 carry no name.
        /// </summary>
        internal const short BoulderMoveLeft01 = 187;
        internal const short BoulderMoveLeft11 = 188;
        internal const short BoulderMoveLeft21 = 189;
        internal const short BoulderMoveLeft31 = 190;
        internal const short BoulderMoveLeft41 = 191;
        internal const short BoulderMoveLeft51 = 192;
        internal const short BoulderMoveLeft61 = 193;
        internal const short BoulderMoveLeft71 = 194;
        internal const short BoulderMoveLeft81 = 195;
        internal const short BoulderMoveLeft02 = 196;
        internal const short BoulderMoveLeft12 = 197;
        internal const short BoulderMoveLeft22 = 198;
        internal const short BoulderMoveLeft32 = 199;
        internal const short BoulderMoveLeft42 = 200;
        internal const short BoulderMoveLeft52 = 201;
        internal const short BoulderMoveLeft62 = 202;
        internal const short BoulderMoveLeft72 = 203;
        internal const short BoulderMoveLeft82 = 204;

        /* Diamond */
        internal const short DiamondLeft02 = 300;
        /// <summary>
        /// Diamond, Emerald and Ruby share one layout from bases 300, 500 and 700: Left, Right and
        /// Down with nine frames per block and the suffix-2 block first, then MoveRight and
        /// MoveLeft with the suffix-1 block first, then the bare name at base + 90, Blink1 to
        /// Blink8 at +91 to +98 and Get0 to Get8 at +99 to +107.
        /// </summary>
        internal const short DiamondLeft12 = 301;
        internal const short DiamondLeft22 = 302;
        internal const short DiamondLeft32 = 303;
        internal const short DiamondLeft42 = 304;
        internal const short DiamondLeft52 = 305;
        internal const short DiamondLeft62 = 306;
        internal const short DiamondLeft72 = 307;
        internal const short DiamondLeft82 = 308;
        internal const short DiamondLeft01 = 309;
        internal const short DiamondLeft11 = 310;
        internal const short DiamondLeft21 = 311;
        internal const short DiamondLeft31 = 312;
        internal const short DiamondLeft41 = 313;
        internal const short DiamondLeft51 = 314;
        internal const short DiamondLeft61 = 315;
        internal const short DiamondLeft71 = 316;
        internal const short DiamondLeft81 = 317;
        /// <summary>
        /// Right begins 18 above Left at 318 and Down 36 above at 336, so offset = 18 × direction +
        /// 9 if the suffix ends in 1 + frame, with direction Left 0, Right 1, Down 2. Worked:
        /// DiamondRight61 = 300 + 18 + 9 + 6 = 333, and DiamondDown31 = 300 + 36 + 9 + 3 = 348.
        /// </summary>
        internal const short DiamondRight02 = 318;
        internal const short DiamondRight12 = 319;
        internal const short DiamondRight22 = 320;
        internal const short DiamondRight32 = 321;
        internal const short DiamondRight42 = 322;
        internal const short DiamondRight52 = 323;
        internal const short DiamondRight62 = 324;
        internal const short DiamondRight72 = 325;
        internal const short DiamondRight82 = 326;
        internal const short DiamondRight01 = 327;
        internal const short DiamondRight11 = 328;
        internal const short DiamondRight21 = 329;
        internal const short DiamondRight31 = 330;
        internal const short DiamondRight41 = 331;
        internal const short DiamondRight51 = 332;
        internal const short DiamondRight61 = 333;
        internal const short DiamondRight71 = 334;
        internal const short DiamondRight81 = 335;
        internal const short DiamondDown02 = 336;
        internal const short DiamondDown12 = 337;
        internal const short DiamondDown22 = 338;
        internal const short DiamondDown32 = 339;
        internal const short DiamondDown42 = 340;
        internal const short DiamondDown52 = 341;
        internal const short DiamondDown62 = 342;
        internal const short DiamondDown72 = 343;
        internal const short DiamondDown82 = 344;
        internal const short DiamondDown01 = 345;
        internal const short DiamondDown11 = 346;
        internal const short DiamondDown21 = 347;
        internal const short DiamondDown31 = 348;
        internal const short DiamondDown41 = 349;
        internal const short DiamondDown51 = 350;
        internal const short DiamondDown61 = 351;
        internal const short DiamondDown71 = 352;
        internal const short DiamondDown81 = 353;
        /// <summary>
        /// In the Move runs the suffix-1 block comes first: DiamondMoveRight01 is 354 and
        /// DiamondMoveRight02 363, the reverse of Left, Right and Down. MoveLeft follows at 372, so
        /// DiamondMoveLeft82 = 372 + 9 + 8 = 389, the last frame before the bare Diamond.
        /// </summary>
        internal const short DiamondMoveRight01 = 354;
        internal const short DiamondMoveRight11 = 355;
        internal const short DiamondMoveRight21 = 356;
        internal const short DiamondMoveRight31 = 357;
        internal const short DiamondMoveRight41 = 358;
        internal const short DiamondMoveRight51 = 359;
        internal const short DiamondMoveRight61 = 360;
        internal const short DiamondMoveRight71 = 361;
        internal const short DiamondMoveRight81 = 362;
        internal const short DiamondMoveRight02 = 363;
        internal const short DiamondMoveRight12 = 364;
        internal const short DiamondMoveRight22 = 365;
        internal const short DiamondMoveRight32 = 366;
        internal const short DiamondMoveRight42 = 367;
        internal const short DiamondMoveRight52 = 368;
        internal const short DiamondMoveRight62 = 369;
        internal const short DiamondMoveRight72 = 370;
        internal const short DiamondMoveRight82 = 371;
        internal const short DiamondMoveLeft01 = 372;
        internal const short DiamondMoveLeft11 = 373;
        internal const short DiamondMoveLeft21 = 374;
        internal const short DiamondMoveLeft31 = 375;
        internal const short DiamondMoveLeft41 = 376;
        internal const short DiamondMoveLeft51 = 377;
        internal const short DiamondMoveLeft61 = 378;
        internal const short DiamondMoveLeft71 = 379;
        internal const short DiamondMoveLeft81 = 380;
        internal const short DiamondMoveLeft02 = 381;
        internal const short DiamondMoveLeft12 = 382;
        internal const short DiamondMoveLeft22 = 383;
        internal const short DiamondMoveLeft32 = 384;
        internal const short DiamondMoveLeft42 = 385;
        internal const short DiamondMoveLeft52 = 386;
        internal const short DiamondMoveLeft62 = 387;
        internal const short DiamondMoveLeft72 = 388;
        internal const short DiamondMoveLeft82 = 389;
        /// <summary>
        /// The bare Diamond sits after its movement frames, at offset 90, whereas Boulder, Nut,
        /// Bomb, Pearl and Crystal are the first value of their groups. Code that treats a group's
        /// base as its bare item cannot do so here.
        /// </summary>
        internal const short Diamond = 390;
        /// <summary>
        /// Blink frames are numbered 1 to 8, so DiamondBlinkN = Diamond + N. The Get frames start
        /// at 0, so DiamondGetN = Diamond + 9 + N, for example DiamondGet4 = 390 + 13 = 403.
        /// </summary>
        internal const short DiamondBlink1 = 391;
        internal const short DiamondBlink2 = 392;
        internal const short DiamondBlink3 = 393;
        internal const short DiamondBlink4 = 394;
        internal const short DiamondBlink5 = 395;
        internal const short DiamondBlink6 = 396;
        internal const short DiamondBlink7 = 397;
        internal const short DiamondBlink8 = 398;
        /// <summary>
        /// DiamondGet8 at 407 is the last diamond value; Emerald starts at 500, leaving 408 to 499
        /// without names.
        /// </summary>
        internal const short DiamondGet0 = 399;
        internal const short DiamondGet1 = 400;
        internal const short DiamondGet2 = 401;
        internal const short DiamondGet3 = 402;
        internal const short DiamondGet4 = 403;
        internal const short DiamondGet5 = 404;
        internal const short DiamondGet6 = 405;
        internal const short DiamondGet7 = 406;
        internal const short DiamondGet8 = 407;

        /* Emerald */
        internal const short EmeraldLeft02 = 500;
        /// <summary>
        /// Every Emerald value is the Diamond value with the same suffix plus 200, because both
        /// groups fill offsets 0 to 107 from their base in the same order: EmeraldBlink3 is 593 and
        /// DiamondBlink3 is 393, EmeraldMoveLeft42 is 585 and DiamondMoveLeft42 is 385.
        /// </summary>
        internal const short EmeraldLeft12 = 501;
        internal const short EmeraldLeft22 = 502;
        internal const short EmeraldLeft32 = 503;
        internal const short EmeraldLeft42 = 504;
        internal const short EmeraldLeft52 = 505;
        internal const short EmeraldLeft62 = 506;
        internal const short EmeraldLeft72 = 507;
        internal const short EmeraldLeft82 = 508;
        internal const short EmeraldLeft01 = 509;
        internal const short EmeraldLeft11 = 510;
        internal const short EmeraldLeft21 = 511;
        internal const short EmeraldLeft31 = 512;
        internal const short EmeraldLeft41 = 513;
        internal const short EmeraldLeft51 = 514;
        internal const short EmeraldLeft61 = 515;
        internal const short EmeraldLeft71 = 516;
        internal const short EmeraldLeft81 = 517;
        internal const short EmeraldRight02 = 518;
        internal const short EmeraldRight12 = 519;
        internal const short EmeraldRight22 = 520;
        internal const short EmeraldRight32 = 521;
        internal const short EmeraldRight42 = 522;
        internal const short EmeraldRight52 = 523;
        internal const short EmeraldRight62 = 524;
        internal const short EmeraldRight72 = 525;
        internal const short EmeraldRight82 = 526;
        internal const short EmeraldRight01 = 527;
        internal const short EmeraldRight11 = 528;
        internal const short EmeraldRight21 = 529;
        internal const short EmeraldRight31 = 530;
        internal const short EmeraldRight41 = 531;
        internal const short EmeraldRight51 = 532;
        internal const short EmeraldRight61 = 533;
        internal const short EmeraldRight71 = 534;
        internal const short EmeraldRight81 = 535;
        internal const short EmeraldDown02 = 536;
        internal const short EmeraldDown12 = 537;
        internal const short EmeraldDown22 = 538;
        internal const short EmeraldDown32 = 539;
        internal const short EmeraldDown42 = 540;
        internal const short EmeraldDown52 = 541;
        internal const short EmeraldDown62 = 542;
        internal const short EmeraldDown72 = 543;
        internal const short EmeraldDown82 = 544;
        internal const short EmeraldDown01 = 545;
        internal const short EmeraldDown11 = 546;
        internal const short EmeraldDown21 = 547;
        internal const short EmeraldDown31 = 548;
        internal const short EmeraldDown41 = 549;
        internal const short EmeraldDown51 = 550;
        internal const short EmeraldDown61 = 551;
        internal const short EmeraldDown71 = 552;
        internal const short EmeraldDown81 = 553;
        internal const short EmeraldMoveRight01 = 554;
        internal const short EmeraldMoveRight11 = 555;
        internal const short EmeraldMoveRight21 = 556;
        internal const short EmeraldMoveRight31 = 557;
        internal const short EmeraldMoveRight41 = 558;
        internal const short EmeraldMoveRight51 = 559;
        internal const short EmeraldMoveRight61 = 560;
        internal const short EmeraldMoveRight71 = 561;
        internal const short EmeraldMoveRight81 = 562;
        internal const short EmeraldMoveRight02 = 563;
        internal const short EmeraldMoveRight12 = 564;
        internal const short EmeraldMoveRight22 = 565;
        internal const short EmeraldMoveRight32 = 566;
        internal const short EmeraldMoveRight42 = 567;
        internal const short EmeraldMoveRight52 = 568;
        internal const short EmeraldMoveRight62 = 569;
        internal const short EmeraldMoveRight72 = 570;
        internal const short EmeraldMoveRight82 = 571;
        internal const short EmeraldMoveLeft01 = 572;
        internal const short EmeraldMoveLeft11 = 573;
        internal const short EmeraldMoveLeft21 = 574;
        internal const short EmeraldMoveLeft31 = 575;
        internal const short EmeraldMoveLeft41 = 576;
        internal const short EmeraldMoveLeft51 = 577;
        internal const short EmeraldMoveLeft61 = 578;
        internal const short EmeraldMoveLeft71 = 579;
        internal const short EmeraldMoveLeft81 = 580;
        internal const short EmeraldMoveLeft02 = 581;
        internal const short EmeraldMoveLeft12 = 582;
        internal const short EmeraldMoveLeft22 = 583;
        internal const short EmeraldMoveLeft32 = 584;
        internal const short EmeraldMoveLeft42 = 585;
        internal const short EmeraldMoveLeft52 = 586;
        internal const short EmeraldMoveLeft62 = 587;
        internal const short EmeraldMoveLeft72 = 588;
        internal const short EmeraldMoveLeft82 = 589;
        /// <summary>
        /// Emerald is 590, an animation number; it is unrelated to the action numbers EmeraldMove
        /// to EmeraldSlide at 1 to 19 that share the prefix, and the short type does not keep the
        /// two apart.
        /// </summary>
        internal const short Emerald = 590;
        internal const short EmeraldBlink1 = 591;
        internal const short EmeraldBlink2 = 592;
        internal const short EmeraldBlink3 = 593;
        internal const short EmeraldBlink4 = 594;
        internal const short EmeraldBlink5 = 595;
        internal const short EmeraldBlink6 = 596;
        internal const short EmeraldBlink7 = 597;
        internal const short EmeraldBlink8 = 598;
        /// <summary>
        /// EmeraldGet8 at 607 is the last emerald value; Ruby starts at 700.
        /// </summary>
        internal const short EmeraldGet0 = 599;
        internal const short EmeraldGet1 = 600;
        internal const short EmeraldGet2 = 601;
        internal const short EmeraldGet3 = 602;
        internal const short EmeraldGet4 = 603;
        internal const short EmeraldGet5 = 604;
        internal const short EmeraldGet6 = 605;
        internal const short EmeraldGet7 = 606;
        internal const short EmeraldGet8 = 607;

        /* Ruby */
        internal const short RubyLeft02 = 700;
        /// <summary>
        /// Every Ruby value is the Emerald value with the same suffix plus 200, and the Diamond
        /// value plus 400, since the three groups share offsets 0 to 107: RubyDown52 = 541 + 200 =
        /// 741.
        /// </summary>
        internal const short RubyLeft12 = 701;
        internal const short RubyLeft22 = 702;
        internal const short RubyLeft32 = 703;
        internal const short RubyLeft42 = 704;
        internal const short RubyLeft52 = 705;
        internal const short RubyLeft62 = 706;
        internal const short RubyLeft72 = 707;
        internal const short RubyLeft82 = 708;
        internal const short RubyLeft01 = 709;
        internal const short RubyLeft11 = 710;
        internal const short RubyLeft21 = 711;
        internal const short RubyLeft31 = 712;
        internal const short RubyLeft41 = 713;
        internal const short RubyLeft51 = 714;
        internal const short RubyLeft61 = 715;
        internal const short RubyLeft71 = 716;
        internal const short RubyLeft81 = 717;
        internal const short RubyRight02 = 718;
        internal const short RubyRight12 = 719;
        internal const short RubyRight22 = 720;
        internal const short RubyRight32 = 721;
        internal const short RubyRight42 = 722;
        internal const short RubyRight52 = 723;
        internal const short RubyRight62 = 724;
        internal const short RubyRight72 = 725;
        internal const short RubyRight82 = 726;
        internal const short RubyRight01 = 727;
        internal const short RubyRight11 = 728;
        internal const short RubyRight21 = 729;
        internal const short RubyRight31 = 730;
        internal const short RubyRight41 = 731;
        internal const short RubyRight51 = 732;
        internal const short RubyRight61 = 733;
        internal const short RubyRight71 = 734;
        internal const short RubyRight81 = 735;
        internal const short RubyDown02 = 736;
        internal const short RubyDown12 = 737;
        internal const short RubyDown22 = 738;
        internal const short RubyDown32 = 739;
        internal const short RubyDown42 = 740;
        internal const short RubyDown52 = 741;
        internal const short RubyDown62 = 742;
        internal const short RubyDown72 = 743;
        internal const short RubyDown82 = 744;
        internal const short RubyDown01 = 745;
        internal const short RubyDown11 = 746;
        internal const short RubyDown21 = 747;
        internal const short RubyDown31 = 748;
        internal const short RubyDown41 = 749;
        internal const short RubyDown51 = 750;
        internal const short RubyDown61 = 751;
        internal const short RubyDown71 = 752;
        internal const short RubyDown81 = 753;
        internal const short RubyMoveRight01 = 754;
        internal const short RubyMoveRight11 = 755;
        internal const short RubyMoveRight21 = 756;
        internal const short RubyMoveRight31 = 757;
        internal const short RubyMoveRight41 = 758;
        internal const short RubyMoveRight51 = 759;
        internal const short RubyMoveRight61 = 760;
        internal const short RubyMoveRight71 = 761;
        internal const short RubyMoveRight81 = 762;
        internal const short RubyMoveRight02 = 763;
        internal const short RubyMoveRight12 = 764;
        internal const short RubyMoveRight22 = 765;
        internal const short RubyMoveRight32 = 766;
        internal const short RubyMoveRight42 = 767;
        internal const short RubyMoveRight52 = 768;
        internal const short RubyMoveRight62 = 769;
        internal const short RubyMoveRight72 = 770;
        internal const short RubyMoveRight82 = 771;
        internal const short RubyMoveLeft01 = 772;
        internal const short RubyMoveLeft11 = 773;
        internal const short RubyMoveLeft21 = 774;
        internal const short RubyMoveLeft31 = 775;
        internal const short RubyMoveLeft41 = 776;
        internal const short RubyMoveLeft51 = 777;
        internal const short RubyMoveLeft61 = 778;
        internal const short RubyMoveLeft71 = 779;
        internal const short RubyMoveLeft81 = 780;
        internal const short RubyMoveLeft02 = 781;
        internal const short RubyMoveLeft12 = 782;
        internal const short RubyMoveLeft22 = 783;
        internal const short RubyMoveLeft32 = 784;
        internal const short RubyMoveLeft42 = 785;
        internal const short RubyMoveLeft52 = 786;
        internal const short RubyMoveLeft62 = 787;
        internal const short RubyMoveLeft72 = 788;
        internal const short RubyMoveLeft82 = 789;
        /// <summary>
        /// Ruby is 790, offset 90 like Diamond and Emerald, so RubyBlinkN = 790 + N and RubyGetN =
        /// 799 + N.
        /// </summary>
        internal const short Ruby = 790;
        internal const short RubyBlink1 = 791;
        internal const short RubyBlink2 = 792;
        internal const short RubyBlink3 = 793;
        internal const short RubyBlink4 = 794;
        internal const short RubyBlink5 = 795;
        internal const short RubyBlink6 = 796;
        internal const short RubyBlink7 = 797;
        internal const short RubyBlink8 = 798;
        /// <summary>
        /// RubyGet8 at 807 ends the gem runs. As one rule over the three gems, a value is 300 + 200
        /// × gem + offset, with gem Diamond 0, Emerald 1, Ruby 2 and the offset from the shared
        /// layout: RubyGet5 = 300 + 400 + 104 = 804.
        /// </summary>
        internal const short RubyGet0 = 799;
        internal const short RubyGet1 = 800;
        internal const short RubyGet2 = 801;
        internal const short RubyGet3 = 802;
        internal const short RubyGet4 = 803;
        internal const short RubyGet5 = 804;
        internal const short RubyGet6 = 805;
        internal const short RubyGet7 = 806;
        internal const short RubyGet8 = 807;

        /* Nut */
        internal const short Nut = 900;
        /// <summary>
        /// Nut, Bomb and BigBomb share a layout with the bare name first at offset 0: Left and
        /// Right with eight frames per block at offsets 1 to 32, Down with nine at 33 to 50, and
        /// MoveRight and MoveLeft with nine and the suffix-1 block first at 51 to 86. NutDown41 =
        /// 900 + 33 + 9 + 4 = 946; the same offset gives BombDown41 1146 and BigBombDown41 1546.
        /// </summary>
        internal const short NutLeft02 = 901;
        internal const short NutLeft12 = 902;
        internal const short NutLeft22 = 903;
        internal const short NutLeft32 = 904;
        internal const short NutLeft42 = 905;
        internal const short NutLeft52 = 906;
        internal const short NutLeft62 = 907;
        internal const short NutLeft72 = 908;
        internal const short NutLeft01 = 909;
        internal const short NutLeft11 = 910;
        internal const short NutLeft21 = 911;
        internal const short NutLeft31 = 912;
        internal const short NutLeft41 = 913;
        internal const short NutLeft51 = 914;
        internal const short NutLeft61 = 915;
        internal const short NutLeft71 = 916;
        /// <summary>
        /// Nut's Left and Right hold frames 0 to 7 only, eight per block, as Boulder's do, while
        /// Down and the Move runs hold 0 to 8; that is why NutDown02 sits at offset 33 and
        /// NutMoveRight01 at 51. Worked: NutRight71 = 900 + 1 + 16 + 8 + 7 = 932.
        /// </summary>
        internal const short NutRight02 = 917;
        internal const short NutRight12 = 918;
        internal const short NutRight22 = 919;
        internal const short NutRight32 = 920;
        internal const short NutRight42 = 921;
        internal const short NutRight52 = 922;
        internal const short NutRight62 = 923;
        internal const short NutRight72 = 924;
        internal const short NutRight01 = 925;
        internal const short NutRight11 = 926;
        internal const short NutRight21 = 927;
        internal const short NutRight31 = 928;
        internal const short NutRight41 = 929;
        internal const short NutRight51 = 930;
        internal const short NutRight61 = 931;
        internal const short NutRight71 = 932;
        internal const short NutDown02 = 933;
        internal const short NutDown12 = 934;
        internal const short NutDown22 = 935;
        internal const short NutDown32 = 936;
        internal const short NutDown42 = 937;
        internal const short NutDown52 = 938;
        internal const short NutDown62 = 939;
        internal const short NutDown72 = 940;
        internal const short NutDown82 = 941;
        internal const short NutDown01 = 942;
        internal const short NutDown11 = 943;
        internal const short NutDown21 = 944;
        internal const short NutDown31 = 945;
        internal const short NutDown41 = 946;
        internal const short NutDown51 = 947;
        internal const short NutDown61 = 948;
        internal const short NutDown71 = 949;
        internal const short NutDown81 = 950;
        /// <summary>
        /// NutMoveRight01 at 951 is offset 51; MoveRight and MoveLeft have eighteen values each, so
        /// NutMoveLeft02 = 900 + 51 + 18 + 9 = 978.
        /// </summary>
        internal const short NutMoveRight01 = 951;
        internal const short NutMoveRight11 = 952;
        internal const short NutMoveRight21 = 953;
        internal const short NutMoveRight31 = 954;
        internal const short NutMoveRight41 = 955;
        internal const short NutMoveRight51 = 956;
        internal const short NutMoveRight61 = 957;
        internal const short NutMoveRight71 = 958;
        internal const short NutMoveRight81 = 959;
        internal const short NutMoveRight02 = 960;
        internal const short NutMoveRight12 = 961;
        internal const short NutMoveRight22 = 962;
        internal const short NutMoveRight32 = 963;
        internal const short NutMoveRight42 = 964;
        internal const short NutMoveRight52 = 965;
        internal const short NutMoveRight62 = 966;
        internal const short NutMoveRight72 = 967;
        internal const short NutMoveRight82 = 968;
        internal const short NutMoveLeft01 = 969;
        internal const short NutMoveLeft11 = 970;
        internal const short NutMoveLeft21 = 971;
        internal const short NutMoveLeft31 = 972;
        internal const short NutMoveLeft41 = 973;
        internal const short NutMoveLeft51 = 974;
        internal const short NutMoveLeft61 = 975;
        internal const short NutMoveLeft71 = 976;
        internal const short NutMoveLeft81 = 977;
        internal const short NutMoveLeft02 = 978;
        internal const short NutMoveLeft12 = 979;
        internal const short NutMoveLeft22 = 980;
        internal const short NutMoveLeft32 = 981;
        internal const short NutMoveLeft42 = 982;
        internal const short NutMoveLeft52 = 983;
        internal const short NutMoveLeft62 = 984;
        internal const short NutMoveLeft72 = 985;
        internal const short NutMoveLeft82 = 986;
        /// <summary>
        /// Nut ends with Pop0 to Pop8 at offsets 87 to 95, where Bomb and BigBomb have Mini0 to
        /// Mini6 at 87 to 93, so the shared-offset rule across the three groups stops at offset 86.
        /// </summary>
        internal const short NutPop0 = 987;
        internal const short NutPop1 = 988;
        internal const short NutPop2 = 989;
        internal const short NutPop3 = 990;
        internal const short NutPop4 = 991;
        internal const short NutPop5 = 992;
        internal const short NutPop6 = 993;
        internal const short NutPop7 = 994;
        internal const short NutPop8 = 995;

        /* Bomb */
        internal const short Bomb = 1100;
        /// <summary>
        /// Bomb at 1100 uses Nut's layout exactly, so every Bomb name through BombMoveLeft82 is the
        /// Nut name + 200: BombMoveRight32 = NutMoveRight32 + 200 = 1163.
        /// </summary>
        internal const short BombLeft02 = 1101;
        internal const short BombLeft12 = 1102;
        internal const short BombLeft22 = 1103;
        internal const short BombLeft32 = 1104;
        internal const short BombLeft42 = 1105;
        internal const short BombLeft52 = 1106;
        internal const short BombLeft62 = 1107;
        internal const short BombLeft72 = 1108;
        internal const short BombLeft01 = 1109;
        internal const short BombLeft11 = 1110;
        internal const short BombLeft21 = 1111;
        internal const short BombLeft31 = 1112;
        internal const short BombLeft41 = 1113;
        internal const short BombLeft51 = 1114;
        internal const short BombLeft61 = 1115;
        internal const short BombLeft71 = 1116;
        internal const short BombRight02 = 1117;
        internal const short BombRight12 = 1118;
        internal const short BombRight22 = 1119;
        internal const short BombRight32 = 1120;
        internal const short BombRight42 = 1121;
        internal const short BombRight52 = 1122;
        internal const short BombRight62 = 1123;
        internal const short BombRight72 = 1124;
        internal const short BombRight01 = 1125;
        internal const short BombRight11 = 1126;
        internal const short BombRight21 = 1127;
        internal const short BombRight31 = 1128;
        internal const short BombRight41 = 1129;
        internal const short BombRight51 = 1130;
        internal const short BombRight61 = 1131;
        internal const short BombRight71 = 1132;
        internal const short BombDown02 = 1133;
        internal const short BombDown12 = 1134;
        internal const short BombDown22 = 1135;
        internal const short BombDown32 = 1136;
        internal const short BombDown42 = 1137;
        internal const short BombDown52 = 1138;
        internal const short BombDown62 = 1139;
        internal const short BombDown72 = 1140;
        internal const short BombDown82 = 1141;
        internal const short BombDown01 = 1142;
        internal const short BombDown11 = 1143;
        internal const short BombDown21 = 1144;
        internal const short BombDown31 = 1145;
        internal const short BombDown41 = 1146;
        internal const short BombDown51 = 1147;
        internal const short BombDown61 = 1148;
        internal const short BombDown71 = 1149;
        internal const short BombDown81 = 1150;
        internal const short BombMoveRight01 = 1151;
        internal const short BombMoveRight11 = 1152;
        internal const short BombMoveRight21 = 1153;
        internal const short BombMoveRight31 = 1154;
        internal const short BombMoveRight41 = 1155;
        internal const short BombMoveRight51 = 1156;
        internal const short BombMoveRight61 = 1157;
        internal const short BombMoveRight71 = 1158;
        internal const short BombMoveRight81 = 1159;
        internal const short BombMoveRight02 = 1160;
        internal const short BombMoveRight12 = 1161;
        internal const short BombMoveRight22 = 1162;
        internal const short BombMoveRight32 = 1163;
        internal const short BombMoveRight42 = 1164;
        internal const short BombMoveRight52 = 1165;
        internal const short BombMoveRight62 = 1166;
        internal const short BombMoveRight72 = 1167;
        internal const short BombMoveRight82 = 1168;
        internal const short BombMoveLeft01 = 1169;
        internal const short BombMoveLeft11 = 1170;
        internal const short BombMoveLeft21 = 1171;
        internal const short BombMoveLeft31 = 1172;
        internal const short BombMoveLeft41 = 1173;
        internal const short BombMoveLeft51 = 1174;
        internal const short BombMoveLeft61 = 1175;
        internal const short BombMoveLeft71 = 1176;
        internal const short BombMoveLeft81 = 1177;
        internal const short BombMoveLeft02 = 1178;
        internal const short BombMoveLeft12 = 1179;
        internal const short BombMoveLeft22 = 1180;
        internal const short BombMoveLeft32 = 1181;
        internal const short BombMoveLeft42 = 1182;
        internal const short BombMoveLeft52 = 1183;
        internal const short BombMoveLeft62 = 1184;
        internal const short BombMoveLeft72 = 1185;
        internal const short BombMoveLeft82 = 1186;
        /// <summary>
        /// BombMini0 to BombMini6 are seven frames at 1187 to 1193, numbered from 0. BigBombMini,
        /// PearlMini and CrystalMini also run 0 to 6, as do ShipBoulder, BugBoulder, RobotBoulder,
        /// EaterBoulder, the two Slime boulder runs and Mine2Explo.
        /// </summary>
        internal const short BombMini0 = 1187;
        internal const short BombMini1 = 1188;
        internal const short BombMini2 = 1189;
        internal const short BombMini3 = 1190;
        internal const short BombMini4 = 1191;
        internal const short BombMini5 = 1192;
        internal const short BombMini6 = 1193;

        /* Bomb2 */
        internal const short Bomb2 = 1300;
        /// <summary>
        /// Bomb2 differs: Left, Right, Up and Down each have nine frames per block with the
        /// suffix-2 block first, so 18 values per direction at offsets 1, 19, 37 and 55 from Bomb2,
        /// and there are no Move frames. Worked: Bomb2Up52 = 1300 + 37 + 5 = 1342.
        /// </summary>
        internal const short Bomb2Left02 = 1301;
        internal const short Bomb2Left12 = 1302;
        internal const short Bomb2Left22 = 1303;
        internal const short Bomb2Left32 = 1304;
        internal const short Bomb2Left42 = 1305;
        internal const short Bomb2Left52 = 1306;
        internal const short Bomb2Left62 = 1307;
        internal const short Bomb2Left72 = 1308;
        internal const short Bomb2Left82 = 1309;
        internal const short Bomb2Left01 = 1310;
        internal const short Bomb2Left11 = 1311;
        internal const short Bomb2Left21 = 1312;
        internal const short Bomb2Left31 = 1313;
        internal const short Bomb2Left41 = 1314;
        internal const short Bomb2Left51 = 1315;
        internal const short Bomb2Left61 = 1316;
        internal const short Bomb2Left71 = 1317;
        internal const short Bomb2Left81 = 1318;
        internal const short Bomb2Right02 = 1319;
        internal const short Bomb2Right12 = 1320;
        internal const short Bomb2Right22 = 1321;
        internal const short Bomb2Right32 = 1322;
        internal const short Bomb2Right42 = 1323;
        internal const short Bomb2Right52 = 1324;
        internal const short Bomb2Right62 = 1325;
        internal const short Bomb2Right72 = 1326;
        internal const short Bomb2Right82 = 1327;
        internal const short Bomb2Right01 = 1328;
        internal const short Bomb2Right11 = 1329;
        internal const short Bomb2Right21 = 1330;
        internal const short Bomb2Right31 = 1331;
        internal const short Bomb2Right41 = 1332;
        internal const short Bomb2Right51 = 1333;
        internal const short Bomb2Right61 = 1334;
        internal const short Bomb2Right71 = 1335;
        internal const short Bomb2Right81 = 1336;
        internal const short Bomb2Up02 = 1337;
        internal const short Bomb2Up12 = 1338;
        internal const short Bomb2Up22 = 1339;
        internal const short Bomb2Up32 = 1340;
        internal const short Bomb2Up42 = 1341;
        internal const short Bomb2Up52 = 1342;
        internal const short Bomb2Up62 = 1343;
        internal const short Bomb2Up72 = 1344;
        internal const short Bomb2Up82 = 1345;
        internal const short Bomb2Up01 = 1346;
        internal const short Bomb2Up11 = 1347;
        internal const short Bomb2Up21 = 1348;
        internal const short Bomb2Up31 = 1349;
        internal const short Bomb2Up41 = 1350;
        internal const short Bomb2Up51 = 1351;
        internal const short Bomb2Up61 = 1352;
        internal const short Bomb2Up71 = 1353;
        internal const short Bomb2Up81 = 1354;
        internal const short Bomb2Down02 = 1355;
        internal const short Bomb2Down12 = 1356;
        internal const short Bomb2Down22 = 1357;
        internal const short Bomb2Down32 = 1358;
        internal const short Bomb2Down42 = 1359;
        internal const short Bomb2Down52 = 1360;
        internal const short Bomb2Down62 = 1361;
        internal const short Bomb2Down72 = 1362;
        internal const short Bomb2Down82 = 1363;
        internal const short Bomb2Down01 = 1364;
        internal const short Bomb2Down11 = 1365;
        internal const short Bomb2Down21 = 1366;
        internal const short Bomb2Down31 = 1367;
        internal const short Bomb2Down41 = 1368;
        internal const short Bomb2Down51 = 1369;
        internal const short Bomb2Down61 = 1370;
        internal const short Bomb2Down71 = 1371;
        internal const short Bomb2Down81 = 1372;
        /// <summary>
        /// The switch values follow at offsets 73 to 77 in Left, Right, Up, Down order, the same
        /// order as the direction blocks, with Bomb2SwitchExplo last at 1377; Bomb2SwitchUp = 1373
        /// + 2 = 1375.
        /// </summary>
        internal const short Bomb2SwitchLeft = 1373;
        internal const short Bomb2SwitchRight = 1374;
        internal const short Bomb2SwitchUp = 1375;
        internal const short Bomb2SwitchDown = 1376;
        internal const short Bomb2SwitchExplo = 1377;

        /* BigBomb */
        internal const short BigBomb = 1500;
        /// <summary>
        /// BigBomb at 1500 repeats Bomb's layout 400 higher for every name through Mini6:
        /// BigBombMini6 is 1593 and BombMini6 1193, BigBombLeft21 is 1511 and BombLeft21 1111.
        /// </summary>
        internal const short BigBombLeft02 = 1501;
        internal const short BigBombLeft12 = 1502;
        internal const short BigBombLeft22 = 1503;
        internal const short BigBombLeft32 = 1504;
        internal const short BigBombLeft42 = 1505;
        internal const short BigBombLeft52 = 1506;
        internal const short BigBombLeft62 = 1507;
        internal const short BigBombLeft72 = 1508;
        internal const short BigBombLeft01 = 1509;
        internal const short BigBombLeft11 = 1510;
        internal const short BigBombLeft21 = 1511;
        internal const short BigBombLeft31 = 1512;
        internal const short BigBombLeft41 = 1513;
        internal const short BigBombLeft51 = 1514;
        internal const short BigBombLeft61 = 1515;
        internal const short BigBombLeft71 = 1516;
        internal const short BigBombRight02 = 1517;
        internal const short BigBombRight12 = 1518;
        internal const short BigBombRight22 = 1519;
        internal const short BigBombRight32 = 1520;
        internal const short BigBombRight42 = 1521;
        internal const short BigBombRight52 = 1522;
        internal const short BigBombRight62 = 1523;
        internal const short BigBombRight72 = 1524;
        internal const short BigBombRight01 = 1525;
        internal const short BigBombRight11 = 1526;
        internal const short BigBombRight21 = 1527;
        internal const short BigBombRight31 = 1528;
        internal const short BigBombRight41 = 1529;
        internal const short BigBombRight51 = 1530;
        internal const short BigBombRight61 = 1531;
        internal const short BigBombRight71 = 1532;
        internal const short BigBombDown02 = 1533;
        internal const short BigBombDown12 = 1534;
        internal const short BigBombDown22 = 1535;
        internal const short BigBombDown32 = 1536;
        internal const short BigBombDown42 = 1537;
        internal const short BigBombDown52 = 1538;
        internal const short BigBombDown62 = 1539;
        internal const short BigBombDown72 = 1540;
        internal const short BigBombDown82 = 1541;
        internal const short BigBombDown01 = 1542;
        internal const short BigBombDown11 = 1543;
        internal const short BigBombDown21 = 1544;
        internal const short BigBombDown31 = 1545;
        internal const short BigBombDown41 = 1546;
        internal const short BigBombDown51 = 1547;
        internal const short BigBombDown61 = 1548;
        internal const short BigBombDown71 = 1549;
        internal const short BigBombDown81 = 1550;
        internal const short BigBombMoveRight01 = 1551;
        internal const short BigBombMoveRight11 = 1552;
        internal const short BigBombMoveRight21 = 1553;
        internal const short BigBombMoveRight31 = 1554;
        internal const short BigBombMoveRight41 = 1555;
        internal const short BigBombMoveRight51 = 1556;
        internal const short BigBombMoveRight61 = 1557;
        internal const short BigBombMoveRight71 = 1558;
        internal const short BigBombMoveRight81 = 1559;
        internal const short BigBombMoveRight02 = 1560;
        internal const short BigBombMoveRight12 = 1561;
        internal const short BigBombMoveRight22 = 1562;
        internal const short BigBombMoveRight32 = 1563;
        internal const short BigBombMoveRight42 = 1564;
        internal const short BigBombMoveRight52 = 1565;
        internal const short BigBombMoveRight62 = 1566;
        internal const short BigBombMoveRight72 = 1567;
        internal const short BigBombMoveRight82 = 1568;
        internal const short BigBombMoveLeft01 = 1569;
        internal const short BigBombMoveLeft11 = 1570;
        internal const short BigBombMoveLeft21 = 1571;
        internal const short BigBombMoveLeft31 = 1572;
        internal const short BigBombMoveLeft41 = 1573;
        internal const short BigBombMoveLeft51 = 1574;
        internal const short BigBombMoveLeft61 = 1575;
        internal const short BigBombMoveLeft71 = 1576;
        internal const short BigBombMoveLeft81 = 1577;
        internal const short BigBombMoveLeft02 = 1578;
        internal const short BigBombMoveLeft12 = 1579;
        internal const short BigBombMoveLeft22 = 1580;
        internal const short BigBombMoveLeft32 = 1581;
        internal const short BigBombMoveLeft42 = 1582;
        internal const short BigBombMoveLeft52 = 1583;
        internal const short BigBombMoveLeft62 = 1584;
        internal const short BigBombMoveLeft72 = 1585;
        internal const short BigBombMoveLeft82 = 1586;
        /// <summary>
        /// BigBombMini6 at 1593 ends the group; Pearl starts at 1700, leaving 1594 to 1699 unnamed.
        /// </summary>
        internal const short BigBombMini0 = 1587;
        internal const short BigBombMini1 = 1588;
        internal const short BigBombMini2 = 1589;
        internal const short BigBombMini3 = 1590;
        internal const short BigBombMini4 = 1591;
        internal const short BigBombMini5 = 1592;
        internal const short BigBombMini6 = 1593;

        /* Pearl */
        internal const short Pearl = 1700;
        /// <summary>
        /// Pearl and Crystal have the bare name first, then Left, Right and Down with nine frames
        /// per block at offsets 1 to 54, MoveRight and MoveLeft at 55 to 90 and Mini0 to Mini6 at
        /// 91 to 97; up to there every Crystal value is the Pearl value + 200. After that they
        /// part, as the Crack and Get comments show.
        /// </summary>
        internal const short PearlLeft02 = 1701;
        internal const short PearlLeft12 = 1702;
        internal const short PearlLeft22 = 1703;
        internal const short PearlLeft32 = 1704;
        internal const short PearlLeft42 = 1705;
        internal const short PearlLeft52 = 1706;
        internal const short PearlLeft62 = 1707;
        internal const short PearlLeft72 = 1708;
        internal const short PearlLeft82 = 1709;
        internal const short PearlLeft01 = 1710;
        internal const short PearlLeft11 = 1711;
        internal const short PearlLeft21 = 1712;
        internal const short PearlLeft31 = 1713;
        internal const short PearlLeft41 = 1714;
        internal const short PearlLeft51 = 1715;
        internal const short PearlLeft61 = 1716;
        internal const short PearlLeft71 = 1717;
        internal const short PearlLeft81 = 1718;
        internal const short PearlRight02 = 1719;
        internal const short PearlRight12 = 1720;
        internal const short PearlRight22 = 1721;
        internal const short PearlRight32 = 1722;
        internal const short PearlRight42 = 1723;
        internal const short PearlRight52 = 1724;
        internal const short PearlRight62 = 1725;
        internal const short PearlRight72 = 1726;
        internal const short PearlRight82 = 1727;
        internal const short PearlRight01 = 1728;
        internal const short PearlRight11 = 1729;
        internal const short PearlRight21 = 1730;
        internal const short PearlRight31 = 1731;
        internal const short PearlRight41 = 1732;
        internal const short PearlRight51 = 1733;
        internal const short PearlRight61 = 1734;
        internal const short PearlRight71 = 1735;
        internal const short PearlRight81 = 1736;
        /// <summary>
        /// PearlDown02 sits at offset 37 from Pearl, where NutDown02 sits at 33, because Pearl's
        /// Left and Right blocks have nine frames rather than eight; Nut and Pearl offsets agree
        /// only for the first Left block.
        /// </summary>
        internal const short PearlDown02 = 1737;
        internal const short PearlDown12 = 1738;
        internal const short PearlDown22 = 1739;
        internal const short PearlDown32 = 1740;
        internal const short PearlDown42 = 1741;
        internal const short PearlDown52 = 1742;
        internal const short PearlDown62 = 1743;
        internal const short PearlDown72 = 1744;
        internal const short PearlDown82 = 1745;
        internal const short PearlDown01 = 1746;
        internal const short PearlDown11 = 1747;
        internal const short PearlDown21 = 1748;
        internal const short PearlDown31 = 1749;
        internal const short PearlDown41 = 1750;
        internal const short PearlDown51 = 1751;
        internal const short PearlDown61 = 1752;
        internal const short PearlDown71 = 1753;
        internal const short PearlDown81 = 1754;
        internal const short PearlMoveRight01 = 1755;
        internal const short PearlMoveRight11 = 1756;
        internal const short PearlMoveRight21 = 1757;
        internal const short PearlMoveRight31 = 1758;
        internal const short PearlMoveRight41 = 1759;
        internal const short PearlMoveRight51 = 1760;
        internal const short PearlMoveRight61 = 1761;
        internal const short PearlMoveRight71 = 1762;
        internal const short PearlMoveRight81 = 1763;
        internal const short PearlMoveRight02 = 1764;
        internal const short PearlMoveRight12 = 1765;
        internal const short PearlMoveRight22 = 1766;
        internal const short PearlMoveRight32 = 1767;
        internal const short PearlMoveRight42 = 1768;
        internal const short PearlMoveRight52 = 1769;
        internal const short PearlMoveRight62 = 1770;
        internal const short PearlMoveRight72 = 1771;
        internal const short PearlMoveRight82 = 1772;
        internal const short PearlMoveLeft01 = 1773;
        internal const short PearlMoveLeft11 = 1774;
        internal const short PearlMoveLeft21 = 1775;
        internal const short PearlMoveLeft31 = 1776;
        internal const short PearlMoveLeft41 = 1777;
        internal const short PearlMoveLeft51 = 1778;
        internal const short PearlMoveLeft61 = 1779;
        internal const short PearlMoveLeft71 = 1780;
        internal const short PearlMoveLeft81 = 1781;
        internal const short PearlMoveLeft02 = 1782;
        internal const short PearlMoveLeft12 = 1783;
        internal const short PearlMoveLeft22 = 1784;
        internal const short PearlMoveLeft32 = 1785;
        internal const short PearlMoveLeft42 = 1786;
        internal const short PearlMoveLeft52 = 1787;
        internal const short PearlMoveLeft62 = 1788;
        internal const short PearlMoveLeft72 = 1789;
        internal const short PearlMoveLeft82 = 1790;
        /// <summary>
        /// PearlMini0 to PearlMini6 are 1791 to 1797, offsets 91 to 97, the same offsets as
        /// CrystalMini0 to CrystalMini6 at 1991 to 1997.
        /// </summary>
        internal const short PearlMini0 = 1791;
        internal const short PearlMini1 = 1792;
        internal const short PearlMini2 = 1793;
        internal const short PearlMini3 = 1794;
        internal const short PearlMini4 = 1795;
        internal const short PearlMini5 = 1796;
        internal const short PearlMini6 = 1797;
        /// <summary>
        /// Crack0 to Crack8 exist only for Pearl, at 1798 to 1806; they push the Get run to offset
        /// 107, so PearlGetN = 1807 + N.
        /// </summary>
        internal const short PearlCrack0 = 1798;
        internal const short PearlCrack1 = 1799;
        internal const short PearlCrack2 = 1800;
        internal const short PearlCrack3 = 1801;
        internal const short PearlCrack4 = 1802;
        internal const short PearlCrack5 = 1803;
        internal const short PearlCrack6 = 1804;
        internal const short PearlCrack7 = 1805;
        internal const short PearlCrack8 = 1806;
        internal const short PearlGet0 = 1807;
        internal const short PearlGet1 = 1808;
        internal const short PearlGet2 = 1809;
        internal const short PearlGet3 = 1810;
        internal const short PearlGet4 = 1811;
        internal const short PearlGet5 = 1812;
        internal const short PearlGet6 = 1813;
        internal const short PearlGet7 = 1814;
        internal const short PearlGet8 = 1815;

        /* Crystal */
        internal const short Crystal = 1900;
        /// <summary>
        /// Crystal at 1900 follows Pearl's layout 200 higher through CrystalMini6 at 1997, for
        /// example CrystalRight41 = PearlRight41 + 200 = 1932.
        /// </summary>
        internal const short CrystalLeft02 = 1901;
        internal const short CrystalLeft12 = 1902;
        internal const short CrystalLeft22 = 1903;
        internal const short CrystalLeft32 = 1904;
        internal const short CrystalLeft42 = 1905;
        internal const short CrystalLeft52 = 1906;
        internal const short CrystalLeft62 = 1907;
        internal const short CrystalLeft72 = 1908;
        internal const short CrystalLeft82 = 1909;
        internal const short CrystalLeft01 = 1910;
        internal const short CrystalLeft11 = 1911;
        internal const short CrystalLeft21 = 1912;
        internal const short CrystalLeft31 = 1913;
        internal const short CrystalLeft41 = 1914;
        internal const short CrystalLeft51 = 1915;
        internal const short CrystalLeft61 = 1916;
        internal const short CrystalLeft71 = 1917;
        internal const short CrystalLeft81 = 1918;
        internal const short CrystalRight02 = 1919;
        internal const short CrystalRight12 = 1920;
        internal const short CrystalRight22 = 1921;
        internal const short CrystalRight32 = 1922;
        internal const short CrystalRight42 = 1923;
        internal const short CrystalRight52 = 1924;
        internal const short CrystalRight62 = 1925;
        internal const short CrystalRight72 = 1926;
        internal const short CrystalRight82 = 1927;
        internal const short CrystalRight01 = 1928;
        internal const short CrystalRight11 = 1929;
        internal const short CrystalRight21 = 1930;
        internal const short CrystalRight31 = 1931;
        internal const short CrystalRight41 = 1932;
        internal const short CrystalRight51 = 1933;
        internal const short CrystalRight61 = 1934;
        internal const short CrystalRight71 = 1935;
        internal const short CrystalRight81 = 1936;
        internal const short CrystalDown02 = 1937;
        internal const short CrystalDown12 = 1938;
        internal const short CrystalDown22 = 1939;
        internal const short CrystalDown32 = 1940;
        internal const short CrystalDown42 = 1941;
        internal const short CrystalDown52 = 1942;
        internal const short CrystalDown62 = 1943;
        internal const short CrystalDown72 = 1944;
        internal const short CrystalDown82 = 1945;
        internal const short CrystalDown01 = 1946;
        internal const short CrystalDown11 = 1947;
        internal const short CrystalDown21 = 1948;
        internal const short CrystalDown31 = 1949;
        internal const short CrystalDown41 = 1950;
        internal const short CrystalDown51 = 1951;
        internal const short CrystalDown61 = 1952;
        internal const short CrystalDown71 = 1953;
        internal const short CrystalDown81 = 1954;
        internal const short CrystalMoveRight01 = 1955;
        internal const short CrystalMoveRight11 = 1956;
        internal const short CrystalMoveRight21 = 1957;
        internal const short CrystalMoveRight31 = 1958;
        internal const short CrystalMoveRight41 = 1959;
        internal const short CrystalMoveRight51 = 1960;
        internal const short CrystalMoveRight61 = 1961;
        internal const short CrystalMoveRight71 = 1962;
        internal const short CrystalMoveRight81 = 1963;
        internal const short CrystalMoveRight02 = 1964;
        internal const short CrystalMoveRight12 = 1965;
        internal const short CrystalMoveRight22 = 1966;
        internal const short CrystalMoveRight32 = 1967;
        internal const short CrystalMoveRight42 = 1968;
        internal const short CrystalMoveRight52 = 1969;
        internal const short CrystalMoveRight62 = 1970;
        internal const short CrystalMoveRight72 = 1971;
        internal const short CrystalMoveRight82 = 1972;
        internal const short CrystalMoveLeft01 = 1973;
        internal const short CrystalMoveLeft11 = 1974;
        internal const short CrystalMoveLeft21 = 1975;
        internal const short CrystalMoveLeft31 = 1976;
        internal const short CrystalMoveLeft41 = 1977;
        internal const short CrystalMoveLeft51 = 1978;
        internal const short CrystalMoveLeft61 = 1979;
        internal const short CrystalMoveLeft71 = 1980;
        internal const short CrystalMoveLeft81 = 1981;
        internal const short CrystalMoveLeft02 = 1982;
        internal const short CrystalMoveLeft12 = 1983;
        internal const short CrystalMoveLeft22 = 1984;
        internal const short CrystalMoveLeft32 = 1985;
        internal const short CrystalMoveLeft42 = 1986;
        internal const short CrystalMoveLeft52 = 1987;
        internal const short CrystalMoveLeft62 = 1988;
        internal const short CrystalMoveLeft72 = 1989;
        internal const short CrystalMoveLeft82 = 1990;
        internal const short CrystalMini0 = 1991;
        internal const short CrystalMini1 = 1992;
        internal const short CrystalMini2 = 1993;
        internal const short CrystalMini3 = 1994;
        internal const short CrystalMini4 = 1995;
        internal const short CrystalMini5 = 1996;
        internal const short CrystalMini6 = 1997;
        /// <summary>
        /// CrystalGet0 sits at offset 98, where Pearl has Crack0, so CrystalGetN = 1998 + N and
        /// CrystalGetN - PearlGetN is 191, not the 200 that holds for the earlier names.
        /// </summary>
        internal const short CrystalGet0 = 1998;
        internal const short CrystalGet1 = 1999;
        internal const short CrystalGet2 = 2000;
        internal const short CrystalGet3 = 2001;
        internal const short CrystalGet4 = 2002;
        internal const short CrystalGet5 = 2003;
        internal const short CrystalGet6 = 2004;
        internal const short CrystalGet7 = 2005;
        internal const short CrystalGet8 = 2006;

        /* BoulderExplo */
        internal const short BoulderExplo00 = 2100;
        /// <summary>
        /// BoulderExplo00 at 2100 and BoulderExplo0 at 2101 are distinct names one apart;
        /// BoulderExplo0 to BoulderExplo16 then fill 2101 to 2117, so BoulderExploN = 2101 + N and
        /// the 00 name is outside that formula.
        /// </summary>
        internal const short BoulderExplo0 = 2101;
        internal const short BoulderExplo1 = 2102;
        internal const short BoulderExplo2 = 2103;
        internal const short BoulderExplo3 = 2104;
        internal const short BoulderExplo4 = 2105;
        internal const short BoulderExplo5 = 2106;
        internal const short BoulderExplo6 = 2107;
        internal const short BoulderExplo7 = 2108;
        internal const short BoulderExplo8 = 2109;
        internal const short BoulderExplo9 = 2110;
        internal const short BoulderExplo10 = 2111;
        internal const short BoulderExplo11 = 2112;
        internal const short BoulderExplo12 = 2113;
        internal const short BoulderExplo13 = 2114;
        internal const short BoulderExplo14 = 2115;
        internal const short BoulderExplo15 = 2116;
        internal const short BoulderExplo16 = 2117;
        /// <summary>
        /// NewNormExplo0 to 8 and NewBigExplo0 to 8 are nine frames each at 2118 and 2127, so
        /// NewBigExploN = NewNormExploN + 9. NewBugExplo0 to 8 sit further on at 2153, after the
        /// seventeen-frame BoulderBugExplo run.
        /// </summary>
        internal const short NewNormExplo0 = 2118;
        internal const short NewNormExplo1 = 2119;
        internal const short NewNormExplo2 = 2120;
        internal const short NewNormExplo3 = 2121;
        internal const short NewNormExplo4 = 2122;
        internal const short NewNormExplo5 = 2123;
        internal const short NewNormExplo6 = 2124;
        internal const short NewNormExplo7 = 2125;
        internal const short NewNormExplo8 = 2126;
        internal const short NewBigExplo0 = 2127;
        internal const short NewBigExplo1 = 2128;
        internal const short NewBigExplo2 = 2129;
        internal const short NewBigExplo3 = 2130;
        internal const short NewBigExplo4 = 2131;
        internal const short NewBigExplo5 = 2132;
        internal const short NewBigExplo6 = 2133;
        internal const short NewBigExplo7 = 2134;
        internal const short NewBigExplo8 = 2135;
        /// <summary>
        /// BoulderBugExplo0 to 16 have BoulderExplo0 to 16's seventeen-frame length, 35 higher:
        /// BoulderBugExplo7 = BoulderExplo7 + 35 = 2108 + 35 = 2143. There is no BoulderBugExplo00
        /// to match BoulderExplo00.
        /// </summary>
        internal const short BoulderBugExplo0 = 2136;
        internal const short BoulderBugExplo1 = 2137;
        internal const short BoulderBugExplo2 = 2138;
        internal const short BoulderBugExplo3 = 2139;
        internal const short BoulderBugExplo4 = 2140;
        internal const short BoulderBugExplo5 = 2141;
        internal const short BoulderBugExplo6 = 2142;
        internal const short BoulderBugExplo7 = 2143;
        internal const short BoulderBugExplo8 = 2144;
        internal const short BoulderBugExplo9 = 2145;
        internal const short BoulderBugExplo10 = 2146;
        internal const short BoulderBugExplo11 = 2147;
        internal const short BoulderBugExplo12 = 2148;
        internal const short BoulderBugExplo13 = 2149;
        internal const short BoulderBugExplo14 = 2150;
        internal const short BoulderBugExplo15 = 2151;
        internal const short BoulderBugExplo16 = 2152;
        internal const short NewBugExplo0 = 2153;
        internal const short NewBugExplo1 = 2154;
        internal const short NewBugExplo2 = 2155;
        internal const short NewBugExplo3 = 2156;
        internal const short NewBugExplo4 = 2157;
        internal const short NewBugExplo5 = 2158;
        internal const short NewBugExplo6 = 2159;
        internal const short NewBugExplo7 = 2160;
        internal const short NewBugExplo8 = 2161;
        /// <summary>
        /// Explo0 to Explo16 fill 2162 to 2178, ExploN = 2162 + N, and end the block; 2179 to 2299
        /// carry no names before Quicksand1.
        /// </summary>
        internal const short Explo0 = 2162;
        internal const short Explo1 = 2163;
        internal const short Explo2 = 2164;
        internal const short Explo3 = 2165;
        internal const short Explo4 = 2166;
        internal const short Explo5 = 2167;
        internal const short Explo6 = 2168;
        internal const short Explo7 = 2169;
        internal const short Explo8 = 2170;
        internal const short Explo9 = 2171;
        internal const short Explo10 = 2172;
        internal const short Explo11 = 2173;
        internal const short Explo12 = 2174;
        internal const short Explo13 = 2175;
        internal const short Explo14 = 2176;
        internal const short Explo15 = 2177;
        internal const short Explo16 = 2178;

        /* Quicksand1 */
        internal const short Quicksand1_in_00 = 2300;
        /// <summary>
        /// Quicksand1 puts in before out: in_00 to in_16 at 2300 to 2316, out_00 to out_16 at 2317
        /// to 2333, so Quicksand1_out_k = Quicksand1_in_k + 17; Quicksand1_out_05 = 2305 + 17 =
        /// 2322.
        /// </summary>
        internal const short Quicksand1_in_01 = 2301;
        internal const short Quicksand1_in_02 = 2302;
        internal const short Quicksand1_in_03 = 2303;
        internal const short Quicksand1_in_04 = 2304;
        internal const short Quicksand1_in_05 = 2305;
        internal const short Quicksand1_in_06 = 2306;
        internal const short Quicksand1_in_07 = 2307;
        internal const short Quicksand1_in_08 = 2308;
        internal const short Quicksand1_in_09 = 2309;
        internal const short Quicksand1_in_10 = 2310;
        internal const short Quicksand1_in_11 = 2311;
        internal const short Quicksand1_in_12 = 2312;
        internal const short Quicksand1_in_13 = 2313;
        internal const short Quicksand1_in_14 = 2314;
        internal const short Quicksand1_in_15 = 2315;
        internal const short Quicksand1_in_16 = 2316;
        internal const short Quicksand1_out_00 = 2317;
        internal const short Quicksand1_out_01 = 2318;
        internal const short Quicksand1_out_02 = 2319;
        internal const short Quicksand1_out_03 = 2320;
        internal const short Quicksand1_out_04 = 2321;
        internal const short Quicksand1_out_05 = 2322;
        internal const short Quicksand1_out_06 = 2323;
        internal const short Quicksand1_out_07 = 2324;
        internal const short Quicksand1_out_08 = 2325;
        internal const short Quicksand1_out_09 = 2326;
        internal const short Quicksand1_out_10 = 2327;
        internal const short Quicksand1_out_11 = 2328;
        internal const short Quicksand1_out_12 = 2329;
        internal const short Quicksand1_out_13 = 2330;
        internal const short Quicksand1_out_14 = 2331;
        internal const short Quicksand1_out_15 = 2332;
        internal const short Quicksand1_out_16 = 2333;

        /* Quicksand2 */
        internal const short Quicksand2_in_00 = 2400;
        /// <summary>
        /// Quicksand2 starts 100 above Quicksand1 at 2400 but has 33 frames per direction, 00 to
        /// 32, so the two groups do not line up beyond the in run's first 17 values.
        /// </summary>
        internal const short Quicksand2_in_01 = 2401;
        internal const short Quicksand2_in_02 = 2402;
        internal const short Quicksand2_in_03 = 2403;
        internal const short Quicksand2_in_04 = 2404;
        internal const short Quicksand2_in_05 = 2405;
        internal const short Quicksand2_in_06 = 2406;
        internal const short Quicksand2_in_07 = 2407;
        internal const short Quicksand2_in_08 = 2408;
        internal const short Quicksand2_in_09 = 2409;
        internal const short Quicksand2_in_10 = 2410;
        internal const short Quicksand2_in_11 = 2411;
        internal const short Quicksand2_in_12 = 2412;
        internal const short Quicksand2_in_13 = 2413;
        internal const short Quicksand2_in_14 = 2414;
        internal const short Quicksand2_in_15 = 2415;
        internal const short Quicksand2_in_16 = 2416;
        internal const short Quicksand2_in_17 = 2417;
        internal const short Quicksand2_in_18 = 2418;
        internal const short Quicksand2_in_19 = 2419;
        internal const short Quicksand2_in_20 = 2420;
        internal const short Quicksand2_in_21 = 2421;
        internal const short Quicksand2_in_22 = 2422;
        internal const short Quicksand2_in_23 = 2423;
        internal const short Quicksand2_in_24 = 2424;
        internal const short Quicksand2_in_25 = 2425;
        internal const short Quicksand2_in_26 = 2426;
        internal const short Quicksand2_in_27 = 2427;
        internal const short Quicksand2_in_28 = 2428;
        internal const short Quicksand2_in_29 = 2429;
        internal const short Quicksand2_in_30 = 2430;
        internal const short Quicksand2_in_31 = 2431;
        internal const short Quicksand2_in_32 = 2432;
        /// <summary>
        /// Quicksand2_out_k = 2433 + k = Quicksand2_in_k + 33 for k 0 to 32, the same 33-frame
        /// length as the BoulderSand2 runs, while Quicksand1 matches BoulderSand1's 17.
        /// </summary>
        internal const short Quicksand2_out_00 = 2433;
        internal const short Quicksand2_out_01 = 2434;
        internal const short Quicksand2_out_02 = 2435;
        internal const short Quicksand2_out_03 = 2436;
        internal const short Quicksand2_out_04 = 2437;
        internal const short Quicksand2_out_05 = 2438;
        internal const short Quicksand2_out_06 = 2439;
        internal const short Quicksand2_out_07 = 2440;
        internal const short Quicksand2_out_08 = 2441;
        internal const short Quicksand2_out_09 = 2442;
        internal const short Quicksand2_out_10 = 2443;
        internal const short Quicksand2_out_11 = 2444;
        internal const short Quicksand2_out_12 = 2445;
        internal const short Quicksand2_out_13 = 2446;
        internal const short Quicksand2_out_14 = 2447;
        internal const short Quicksand2_out_15 = 2448;
        internal const short Quicksand2_out_16 = 2449;
        internal const short Quicksand2_out_17 = 2450;
        internal const short Quicksand2_out_18 = 2451;
        internal const short Quicksand2_out_19 = 2452;
        internal const short Quicksand2_out_20 = 2453;
        internal const short Quicksand2_out_21 = 2454;
        internal const short Quicksand2_out_22 = 2455;
        internal const short Quicksand2_out_23 = 2456;
        internal const short Quicksand2_out_24 = 2457;
        internal const short Quicksand2_out_25 = 2458;
        internal const short Quicksand2_out_26 = 2459;
        internal const short Quicksand2_out_27 = 2460;
        internal const short Quicksand2_out_28 = 2461;
        internal const short Quicksand2_out_29 = 2462;
        internal const short Quicksand2_out_30 = 2463;
        internal const short Quicksand2_out_31 = 2464;
        internal const short Quicksand2_out_32 = 2465;

        /* Exit */
        internal const short ExitOpen = 2600;
        /// <summary>
        /// The exit values are open before closed and plain before steel: ExitClosed = ExitOpen + 1
        /// and SteelExitOpen = ExitOpen + 2, so SteelExitClosed = 2600 + 3 = 2603.
        /// </summary>
        internal const short ExitClosed = 2601;
        internal const short SteelExitOpen = 2602;
        internal const short SteelExitClosed = 2603;

        /* PlayExit */
        internal const short PlayExit0 = 2700;
        /// <summary>
        /// PlayExit0 to PlayExit24 are 25 frames at 2700 to 2724, and PlaySteelExit0 to 24 follow
        /// directly, so PlaySteelExitN = PlayExitN + 25; PlaySteelExit10 = 2710 + 25 = 2735.
        /// </summary>
        internal const short PlayExit1 = 2701;
        internal const short PlayExit2 = 2702;
        internal const short PlayExit3 = 2703;
        internal const short PlayExit4 = 2704;
        internal const short PlayExit5 = 2705;
        internal const short PlayExit6 = 2706;
        internal const short PlayExit7 = 2707;
        internal const short PlayExit8 = 2708;
        internal const short PlayExit9 = 2709;
        internal const short PlayExit10 = 2710;
        internal const short PlayExit11 = 2711;
        internal const short PlayExit12 = 2712;
        internal const short PlayExit13 = 2713;
        internal const short PlayExit14 = 2714;
        internal const short PlayExit15 = 2715;
        internal const short PlayExit16 = 2716;
        internal const short PlayExit17 = 2717;
        internal const short PlayExit18 = 2718;
        internal const short PlayExit19 = 2719;
        internal const short PlayExit20 = 2720;
        internal const short PlayExit21 = 2721;
        internal const short PlayExit22 = 2722;
        internal const short PlayExit23 = 2723;
        internal const short PlayExit24 = 2724;
        /// <summary>
        /// PlaySteelExit24 at 2749 ends the group; Wheel frames start at 2800.
        /// </summary>
        internal const short PlaySteelExit0 = 2725;
        internal const short PlaySteelExit1 = 2726;
        internal const short PlaySteelExit2 = 2727;
        internal const short PlaySteelExit3 = 2728;
        internal const short PlaySteelExit4 = 2729;
        internal const short PlaySteelExit5 = 2730;
        internal const short PlaySteelExit6 = 2731;
        internal const short PlaySteelExit7 = 2732;
        internal const short PlaySteelExit8 = 2733;
        internal const short PlaySteelExit9 = 2734;
        internal const short PlaySteelExit10 = 2735;
        internal const short PlaySteelExit11 = 2736;
        internal const short PlaySteelExit12 = 2737;
        internal const short PlaySteelExit13 = 2738;
        internal const short PlaySteelExit14 = 2739;
        internal const short PlaySteelExit15 = 2740;
        internal const short PlaySteelExit16 = 2741;
        internal const short PlaySteelExit17 = 2742;
        internal const short PlaySteelExit18 = 2743;
        internal const short PlaySteelExit19 = 2744;
        internal const short PlaySteelExit20 = 2745;
        internal const short PlaySteelExit21 = 2746;
        internal const short PlaySteelExit22 = 2747;
        internal const short PlaySteelExit23 = 2748;
        internal const short PlaySteelExit24 = 2749;

        /* Wheel */
        internal const short Wheel0 = 2800;
        /// <summary>
        /// Wheel0 to Wheel12 are thirteen frames at 2800 to 2812. The object block has a separate
        /// Wheel at 21200 and TimeGateWheel at 21201; these numbered names are different constants
        /// with different values.
        /// </summary>
        internal const short Wheel1 = 2801;
        internal const short Wheel2 = 2802;
        internal const short Wheel3 = 2803;
        internal const short Wheel4 = 2804;
        internal const short Wheel5 = 2805;
        internal const short Wheel6 = 2806;
        internal const short Wheel7 = 2807;
        internal const short Wheel8 = 2808;
        internal const short Wheel9 = 2809;
        internal const short Wheel10 = 2810;
        internal const short Wheel11 = 2811;
        internal const short Wheel12 = 2812;

        /* TimeGateWheel */
        internal const short TimeGateWheel0 = 2900;
        /// <summary>
        /// TimeGateWheel0 to 12 repeat Wheel's thirteen frames 100 higher, so TimeGateWheelN =
        /// WheelN + 100 = 2800 + N + 100.
        /// </summary>
        internal const short TimeGateWheel1 = 2901;
        internal const short TimeGateWheel2 = 2902;
        internal const short TimeGateWheel3 = 2903;
        internal const short TimeGateWheel4 = 2904;
        internal const short TimeGateWheel5 = 2905;
        internal const short TimeGateWheel6 = 2906;
        internal const short TimeGateWheel7 = 2907;
        internal const short TimeGateWheel8 = 2908;
        internal const short TimeGateWheel9 = 2909;
        internal const short TimeGateWheel10 = 2910;
        internal const short TimeGateWheel11 = 2911;
        internal const short TimeGateWheel12 = 2912;

        /* Dynamit */
        internal const short Dynamit0 = 3000;
        /// <summary>
        /// Dynamit0 to Dynamit48 are 49 frames, DynamitN = 3000 + N for N 0 to 48. DynamitGet0
        /// follows at 3049 with no gap, so Dynamit0 + 49 is already DynamitGet0.
        /// </summary>
        internal const short Dynamit1 = 3001;
        internal const short Dynamit2 = 3002;
        internal const short Dynamit3 = 3003;
        internal const short Dynamit4 = 3004;
        internal const short Dynamit5 = 3005;
        internal const short Dynamit6 = 3006;
        internal const short Dynamit7 = 3007;
        internal const short Dynamit8 = 3008;
        internal const short Dynamit9 = 3009;
        internal const short Dynamit10 = 3010;
        internal const short Dynamit11 = 3011;
        internal const short Dynamit12 = 3012;
        internal const short Dynamit13 = 3013;
        internal const short Dynamit14 = 3014;
        internal const short Dynamit15 = 3015;
        internal const short Dynamit16 = 3016;
        internal const short Dynamit17 = 3017;
        internal const short Dynamit18 = 3018;
        internal const short Dynamit19 = 3019;
        internal const short Dynamit20 = 3020;
        internal const short Dynamit21 = 3021;
        internal const short Dynamit22 = 3022;
        internal const short Dynamit23 = 3023;
        internal const short Dynamit24 = 3024;
        internal const short Dynamit25 = 3025;
        internal const short Dynamit26 = 3026;
        internal const short Dynamit27 = 3027;
        internal const short Dynamit28 = 3028;
        internal const short Dynamit29 = 3029;
        internal const short Dynamit30 = 3030;
        internal const short Dynamit31 = 3031;
        internal const short Dynamit32 = 3032;
        internal const short Dynamit33 = 3033;
        internal const short Dynamit34 = 3034;
        internal const short Dynamit35 = 3035;
        internal const short Dynamit36 = 3036;
        internal const short Dynamit37 = 3037;
        internal const short Dynamit38 = 3038;
        internal const short Dynamit39 = 3039;
        internal const short Dynamit40 = 3040;
        internal const short Dynamit41 = 3041;
        internal const short Dynamit42 = 3042;
        internal const short Dynamit43 = 3043;
        internal const short Dynamit44 = 3044;
        internal const short Dynamit45 = 3045;
        internal const short Dynamit46 = 3046;
        internal const short Dynamit47 = 3047;
        internal const short Dynamit48 = 3048;
        /// <summary>
        /// DynamitGet0 to 8 at 3049 to 3057 end the group; the object Dynamit at 20400 and
        /// DynamitCollect0 at 5253 are separate numbers.
        /// </summary>
        internal const short DynamitGet0 = 3049;
        internal const short DynamitGet1 = 3050;
        internal const short DynamitGet2 = 3051;
        internal const short DynamitGet3 = 3052;
        internal const short DynamitGet4 = 3053;
        internal const short DynamitGet5 = 3054;
        internal const short DynamitGet6 = 3055;
        internal const short DynamitGet7 = 3056;
        internal const short DynamitGet8 = 3057;

        /* Amoeba1 */
        internal const short Amoeba1_1 = 3200;
        /// <summary>
        /// Amoeba1_1 to Amoeba1_4 are numbered from 1, so Amoeba1_N = 3199 + N; Amoeba2 repeats
        /// this 300 higher at 3500. The object block's Amoebax1_1 at 20200 and Amoebax2_1 at 20204
        /// are only four apart, so the 300 step does not carry over there.
        /// </summary>
        internal const short Amoeba1_2 = 3201;
        internal const short Amoeba1_3 = 3202;
        internal const short Amoeba1_4 = 3203;

        /* Drop1 */
        internal const short Drop1 = 3300;
        /// <summary>
        /// Drop1 at 3300 is the bare item. DropNeu1_0 to 8 follow at 3301 to 3309 and DropMini1_0
        /// to 8 at 3310 to 3318, so DropNeu1_N = 3301 + N and DropMini1_N = 3310 + N.
        /// </summary>
        internal const short DropNeu1_0 = 3301;
        internal const short DropNeu1_1 = 3302;
        internal const short DropNeu1_2 = 3303;
        internal const short DropNeu1_3 = 3304;
        internal const short DropNeu1_4 = 3305;
        internal const short DropNeu1_5 = 3306;
        internal const short DropNeu1_6 = 3307;
        internal const short DropNeu1_7 = 3308;
        internal const short DropNeu1_8 = 3309;
        internal const short DropMini1_0 = 3310;
        internal const short DropMini1_1 = 3311;
        internal const short DropMini1_2 = 3312;
        internal const short DropMini1_3 = 3313;
        internal const short DropMini1_4 = 3314;
        internal const short DropMini1_5 = 3315;
        internal const short DropMini1_6 = 3316;
        internal const short DropMini1_7 = 3317;
        internal const short DropMini1_8 = 3318;
        /// <summary>
        /// DropDown1 has seventeen frames per block, 0 to 16, with the suffix-2 block first; the
        /// last digit is the block and the digits before it the frame. DropDown1_162 is frame 16 of
        /// block 2 at 3335, and DropDown1_101 is frame 10 of block 1 at 3336 + 10 = 3346.
        /// </summary>
        internal const short DropDown1_02 = 3319;
        internal const short DropDown1_12 = 3320;
        internal const short DropDown1_22 = 3321;
        internal const short DropDown1_32 = 3322;
        internal const short DropDown1_42 = 3323;
        internal const short DropDown1_52 = 3324;
        internal const short DropDown1_62 = 3325;
        internal const short DropDown1_72 = 3326;
        internal const short DropDown1_82 = 3327;
        internal const short DropDown1_92 = 3328;
        internal const short DropDown1_102 = 3329;
        internal const short DropDown1_112 = 3330;
        internal const short DropDown1_122 = 3331;
        internal const short DropDown1_132 = 3332;
        internal const short DropDown1_142 = 3333;
        internal const short DropDown1_152 = 3334;
        internal const short DropDown1_162 = 3335;
        internal const short DropDown1_01 = 3336;
        internal const short DropDown1_11 = 3337;
        internal const short DropDown1_21 = 3338;
        internal const short DropDown1_31 = 3339;
        internal const short DropDown1_41 = 3340;
        internal const short DropDown1_51 = 3341;
        internal const short DropDown1_61 = 3342;
        internal const short DropDown1_71 = 3343;
        internal const short DropDown1_81 = 3344;
        internal const short DropDown1_91 = 3345;
        internal const short DropDown1_101 = 3346;
        internal const short DropDown1_111 = 3347;
        internal const short DropDown1_121 = 3348;
        internal const short DropDown1_131 = 3349;
        internal const short DropDown1_141 = 3350;
        internal const short DropDown1_151 = 3351;
        internal const short DropDown1_161 = 3352;

        /* Amoeba2 */
        internal const short Amoeba2_1 = 3500;
        internal const short Amoeba2_2 = 3501;
        internal const short Amoeba2_3 = 3502;
        internal const short Amoeba2_4 = 3503;

        /* Drop2 */
        internal const short Drop2 = 3600;
        /// <summary>
        /// Drop2 repeats Drop1's layout 300 higher for every name, as Amoeba2 does for Amoeba1:
        /// DropDown2_101 = 3346 + 300 = 3646, DropMini2_4 = 3314 + 300 = 3614.
        /// </summary>
        internal const short DropNeu2_0 = 3601;
        internal const short DropNeu2_1 = 3602;
        internal const short DropNeu2_2 = 3603;
        internal const short DropNeu2_3 = 3604;
        internal const short DropNeu2_4 = 3605;
        internal const short DropNeu2_5 = 3606;
        internal const short DropNeu2_6 = 3607;
        internal const short DropNeu2_7 = 3608;
        internal const short DropNeu2_8 = 3609;
        internal const short DropMini2_0 = 3610;
        internal const short DropMini2_1 = 3611;
        internal const short DropMini2_2 = 3612;
        internal const short DropMini2_3 = 3613;
        internal const short DropMini2_4 = 3614;
        internal const short DropMini2_5 = 3615;
        internal const short DropMini2_6 = 3616;
        internal const short DropMini2_7 = 3617;
        internal const short DropMini2_8 = 3618;
        internal const short DropDown2_02 = 3619;
        internal const short DropDown2_12 = 3620;
        internal const short DropDown2_22 = 3621;
        internal const short DropDown2_32 = 3622;
        internal const short DropDown2_42 = 3623;
        internal const short DropDown2_52 = 3624;
        internal const short DropDown2_62 = 3625;
        internal const short DropDown2_72 = 3626;
        internal const short DropDown2_82 = 3627;
        internal const short DropDown2_92 = 3628;
        internal const short DropDown2_102 = 3629;
        internal const short DropDown2_112 = 3630;
        internal const short DropDown2_122 = 3631;
        internal const short DropDown2_132 = 3632;
        internal const short DropDown2_142 = 3633;
        internal const short DropDown2_152 = 3634;
        internal const short DropDown2_162 = 3635;
        internal const short DropDown2_01 = 3636;
        internal const short DropDown2_11 = 3637;
        internal const short DropDown2_21 = 3638;
        internal const short DropDown2_31 = 3639;
        internal const short DropDown2_41 = 3640;
        internal const short DropDown2_51 = 3641;
        internal const short DropDown2_61 = 3642;
        internal const short DropDown2_71 = 3643;
        internal const short DropDown2_81 = 3644;
        internal const short DropDown2_91 = 3645;
        internal const short DropDown2_101 = 3646;
        internal const short DropDown2_111 = 3647;
        internal const short DropDown2_121 = 3648;
        internal const short DropDown2_131 = 3649;
        internal const short DropDown2_141 = 3650;
        internal const short DropDown2_151 = 3651;
        internal const short DropDown2_161 = 3652;

        /* MagicWall */
        internal const short MagicWall = 3800;
        /// <summary>
        /// MagicWall is 3800 and MagicWall1 to 7 are 3801 to 3807, so MagicWallN = MagicWall + N
        /// and the bare name takes the place of a frame 0.
        /// </summary>
        internal const short MagicWall1 = 3801;
        internal const short MagicWall2 = 3802;
        internal const short MagicWall3 = 3803;
        internal const short MagicWall4 = 3804;
        internal const short MagicWall5 = 3805;
        internal const short MagicWall6 = 3806;
        internal const short MagicWall7 = 3807;

        /* MagicSteelWall */
        internal const short MagicSteelWall = 3900;
        /// <summary>
        /// MagicSteelWall repeats MagicWall 100 higher, MagicSteelWallN = MagicWallN + 100.
        /// </summary>
        internal const short MagicSteelWall1 = 3901;
        internal const short MagicSteelWall2 = 3902;
        internal const short MagicSteelWall3 = 3903;
        internal const short MagicSteelWall4 = 3904;
        internal const short MagicSteelWall5 = 3905;
        internal const short MagicSteelWall6 = 3906;
        internal const short MagicSteelWall7 = 3907;

        /* Ship */
        internal const short ShipUp02 = 4000;
        /// <summary>
        /// Ship, Bug and Mole share a layout from bases 4000, 4300 and 4600: Up, Down, Left and
        /// Right with nine frames per block and the suffix-2 block first, 18 values per direction
        /// at offsets 0, 18, 36 and 54. ShipLeft31 = 4000 + 36 + 9 + 3 = 4048, and the same sum
        /// from 4300 gives BugLeft31 4348. Robot at 4900 and Eater at 5800 use these same first 72
        /// offsets.
        /// </summary>
        internal const short ShipUp12 = 4001;
        internal const short ShipUp22 = 4002;
        internal const short ShipUp32 = 4003;
        internal const short ShipUp42 = 4004;
        internal const short ShipUp52 = 4005;
        internal const short ShipUp62 = 4006;
        internal const short ShipUp72 = 4007;
        internal const short ShipUp82 = 4008;
        internal const short ShipUp01 = 4009;
        internal const short ShipUp11 = 4010;
        internal const short ShipUp21 = 4011;
        internal const short ShipUp31 = 4012;
        internal const short ShipUp41 = 4013;
        internal const short ShipUp51 = 4014;
        internal const short ShipUp61 = 4015;
        internal const short ShipUp71 = 4016;
        internal const short ShipUp81 = 4017;
        /// <summary>
        /// Down starts at 4018, 18 above Up; Left at 4036 and Right at 4054 follow, and ShipRight81
        /// at 4071 closes the direction frames at offset 71.
        /// </summary>
        internal const short ShipDown02 = 4018;
        internal const short ShipDown12 = 4019;
        internal const short ShipDown22 = 4020;
        internal const short ShipDown32 = 4021;
        internal const short ShipDown42 = 4022;
        internal const short ShipDown52 = 4023;
        internal const short ShipDown62 = 4024;
        internal const short ShipDown72 = 4025;
        internal const short ShipDown82 = 4026;
        internal const short ShipDown01 = 4027;
        internal const short ShipDown11 = 4028;
        internal const short ShipDown21 = 4029;
        internal const short ShipDown31 = 4030;
        internal const short ShipDown41 = 4031;
        internal const short ShipDown51 = 4032;
        internal const short ShipDown61 = 4033;
        internal const short ShipDown71 = 4034;
        internal const short ShipDown81 = 4035;
        internal const short ShipLeft02 = 4036;
        internal const short ShipLeft12 = 4037;
        internal const short ShipLeft22 = 4038;
        internal const short ShipLeft32 = 4039;
        internal const short ShipLeft42 = 4040;
        internal const short ShipLeft52 = 4041;
        internal const short ShipLeft62 = 4042;
        internal const short ShipLeft72 = 4043;
        internal const short ShipLeft82 = 4044;
        internal const short ShipLeft01 = 4045;
        internal const short ShipLeft11 = 4046;
        internal const short ShipLeft21 = 4047;
        internal const short ShipLeft31 = 4048;
        internal const short ShipLeft41 = 4049;
        internal const short ShipLeft51 = 4050;
        internal const short ShipLeft61 = 4051;
        internal const short ShipLeft71 = 4052;
        internal const short ShipLeft81 = 4053;
        internal const short ShipRight02 = 4054;
        internal const short ShipRight12 = 4055;
        internal const short ShipRight22 = 4056;
        internal const short ShipRight32 = 4057;
        internal const short ShipRight42 = 4058;
        internal const short ShipRight52 = 4059;
        internal const short ShipRight62 = 4060;
        internal const short ShipRight72 = 4061;
        internal const short ShipRight82 = 4062;
        internal const short ShipRight01 = 4063;
        internal const short ShipRight11 = 4064;
        internal const short ShipRight21 = 4065;
        internal const short ShipRight31 = 4066;
        internal const short ShipRight41 = 4067;
        internal const short ShipRight51 = 4068;
        internal const short ShipRight61 = 4069;
        internal const short ShipRight71 = 4070;
        internal const short ShipRight81 = 4071;
        /// <summary>
        /// Eight turn runs of nine frames follow at offset 72. The first four, UR, RD, DL and LU,
        /// chain so each run's second letter starts the next; the second four, RU, DR, LD and UL,
        /// are the same pairs with letters swapped. A frame is base + 72 + 9 × run + frame:
        /// ShipTurnDR3, run 5, = 4000 + 72 + 45 + 3 = 4120.
        /// </summary>
        internal const short ShipTurnUR0 = 4072;
        internal const short ShipTurnUR1 = 4073;
        internal const short ShipTurnUR2 = 4074;
        internal const short ShipTurnUR3 = 4075;
        internal const short ShipTurnUR4 = 4076;
        internal const short ShipTurnUR5 = 4077;
        internal const short ShipTurnUR6 = 4078;
        internal const short ShipTurnUR7 = 4079;
        internal const short ShipTurnUR8 = 4080;
        internal const short ShipTurnRD0 = 4081;
        internal const short ShipTurnRD1 = 4082;
        internal const short ShipTurnRD2 = 4083;
        internal const short ShipTurnRD3 = 4084;
        internal const short ShipTurnRD4 = 4085;
        internal const short ShipTurnRD5 = 4086;
        internal const short ShipTurnRD6 = 4087;
        internal const short ShipTurnRD7 = 4088;
        internal const short ShipTurnRD8 = 4089;
        internal const short ShipTurnDL0 = 4090;
        internal const short ShipTurnDL1 = 4091;
        internal const short ShipTurnDL2 = 4092;
        internal const short ShipTurnDL3 = 4093;
        internal const short ShipTurnDL4 = 4094;
        internal const short ShipTurnDL5 = 4095;
        internal const short ShipTurnDL6 = 4096;
        internal const short ShipTurnDL7 = 4097;
        internal const short ShipTurnDL8 = 4098;
        internal const short ShipTurnLU0 = 4099;
        internal const short ShipTurnLU1 = 4100;
        internal const short ShipTurnLU2 = 4101;
        internal const short ShipTurnLU3 = 4102;
        internal const short ShipTurnLU4 = 4103;
        internal const short ShipTurnLU5 = 4104;
        internal const short ShipTurnLU6 = 4105;
        internal const short ShipTurnLU7 = 4106;
        internal const short ShipTurnLU8 = 4107;
        /// <summary>
        /// ShipTurnRU0 at 4108 opens the swapped-letter half; each run in it is its first-half
        /// partner + 36, since the four swapped pairs keep the same order: ShipTurnRU0 =
        /// ShipTurnUR0 + 36 = 4072 + 36.
        /// </summary>
        internal const short ShipTurnRU0 = 4108;
        internal const short ShipTurnRU1 = 4109;
        internal const short ShipTurnRU2 = 4110;
        internal const short ShipTurnRU3 = 4111;
        internal const short ShipTurnRU4 = 4112;
        internal const short ShipTurnRU5 = 4113;
        internal const short ShipTurnRU6 = 4114;
        internal const short ShipTurnRU7 = 4115;
        internal const short ShipTurnRU8 = 4116;
        internal const short ShipTurnDR0 = 4117;
        internal const short ShipTurnDR1 = 4118;
        internal const short ShipTurnDR2 = 4119;
        internal const short ShipTurnDR3 = 4120;
        internal const short ShipTurnDR4 = 4121;
        internal const short ShipTurnDR5 = 4122;
        internal const short ShipTurnDR6 = 4123;
        internal const short ShipTurnDR7 = 4124;
        internal const short ShipTurnDR8 = 4125;
        internal const short ShipTurnLD0 = 4126;
        internal const short ShipTurnLD1 = 4127;
        internal const short ShipTurnLD2 = 4128;
        internal const short ShipTurnLD3 = 4129;
        internal const short ShipTurnLD4 = 4130;
        internal const short ShipTurnLD5 = 4131;
        internal const short ShipTurnLD6 = 4132;
        internal const short ShipTurnLD7 = 4133;
        internal const short ShipTurnLD8 = 4134;
        internal const short ShipTurnUL0 = 4135;
        internal const short ShipTurnUL1 = 4136;
        internal const short ShipTurnUL2 = 4137;
        internal const short ShipTurnUL3 = 4138;
        internal const short ShipTurnUL4 = 4139;
        internal const short ShipTurnUL5 = 4140;
        internal const short ShipTurnUL6 = 4141;
        internal const short ShipTurnUL7 = 4142;
        internal const short ShipTurnUL8 = 4143;
        /// <summary>
        /// ShipBoulder0 to 6 sit at offset 144. BugBoulder0 is also at offset 144 from 4300, while
        /// Mole has MoleEatingLeft0 at that offset, and the other boulder runs lie elsewhere:
        /// RobotBoulder0 at offset 89 (4989) and EaterBoulder0 at offset 132 (5932).
        /// </summary>
        internal const short ShipBoulder0 = 4144;
        internal const short ShipBoulder1 = 4145;
        internal const short ShipBoulder2 = 4146;
        internal const short ShipBoulder3 = 4147;
        internal const short ShipBoulder4 = 4148;
        internal const short ShipBoulder5 = 4149;
        internal const short ShipBoulder6 = 4150;

        /* Bug */
        internal const short BugUp02 = 4300;
        /// <summary>
        /// Bug repeats Ship 300 higher for every name of the Ship group: BugTurnLD5 = ShipTurnLD5 +
        /// 300 = 4131 + 300 = 4431, and BugBoulder6 = 4150 + 300 = 4450.
        /// </summary>
        internal const short BugUp12 = 4301;
        internal const short BugUp22 = 4302;
        internal const short BugUp32 = 4303;
        internal const short BugUp42 = 4304;
        internal const short BugUp52 = 4305;
        internal const short BugUp62 = 4306;
        internal const short BugUp72 = 4307;
        internal const short BugUp82 = 4308;
        internal const short BugUp01 = 4309;
        internal const short BugUp11 = 4310;
        internal const short BugUp21 = 4311;
        internal const short BugUp31 = 4312;
        internal const short BugUp41 = 4313;
        internal const short BugUp51 = 4314;
        internal const short BugUp61 = 4315;
        internal const short BugUp71 = 4316;
        internal const short BugUp81 = 4317;
        internal const short BugDown02 = 4318;
        internal const short BugDown12 = 4319;
        internal const short BugDown22 = 4320;
        internal const short BugDown32 = 4321;
        internal const short BugDown42 = 4322;
        internal const short BugDown52 = 4323;
        internal const short BugDown62 = 4324;
        internal const short BugDown72 = 4325;
        internal const short BugDown82 = 4326;
        internal const short BugDown01 = 4327;
        internal const short BugDown11 = 4328;
        internal const short BugDown21 = 4329;
        internal const short BugDown31 = 4330;
        internal const short BugDown41 = 4331;
        internal const short BugDown51 = 4332;
        internal const short BugDown61 = 4333;
        internal const short BugDown71 = 4334;
        internal const short BugDown81 = 4335;
        internal const short BugLeft02 = 4336;
        internal const short BugLeft12 = 4337;
        internal const short BugLeft22 = 4338;
        internal const short BugLeft32 = 4339;
        internal const short BugLeft42 = 4340;
        internal const short BugLeft52 = 4341;
        internal const short BugLeft62 = 4342;
        internal const short BugLeft72 = 4343;
        internal const short BugLeft82 = 4344;
        internal const short BugLeft01 = 4345;
        internal const short BugLeft11 = 4346;
        internal const short BugLeft21 = 4347;
        internal const short BugLeft31 = 4348;
        internal const short BugLeft41 = 4349;
        internal const short BugLeft51 = 4350;
        internal const short BugLeft61 = 4351;
        internal const short BugLeft71 = 4352;
        internal const short BugLeft81 = 4353;
        internal const short BugRight02 = 4354;
        internal const short BugRight12 = 4355;
        internal const short BugRight22 = 4356;
        internal const short BugRight32 = 4357;
        internal const short BugRight42 = 4358;
        internal const short BugRight52 = 4359;
        internal const short BugRight62 = 4360;
        internal const short BugRight72 = 4361;
        internal const short BugRight82 = 4362;
        internal const short BugRight01 = 4363;
        internal const short BugRight11 = 4364;
        internal const short BugRight21 = 4365;
        internal const short BugRight31 = 4366;
        internal const short BugRight41 = 4367;
        internal const short BugRight51 = 4368;
        internal const short BugRight61 = 4369;
        internal const short BugRight71 = 4370;
        internal const short BugRight81 = 4371;
        /// <summary>
        /// BugTurnUR0 at 4372 is offset 72, like ShipTurnUR0 and MoleTurnUR0, and the eight turn
        /// runs keep the same order in all three groups, so the turn formula base + 72 + 9 × run +
        /// frame holds for each.
        /// </summary>
        internal const short BugTurnUR0 = 4372;
        internal const short BugTurnUR1 = 4373;
        internal const short BugTurnUR2 = 4374;
        internal const short BugTurnUR3 = 4375;
        internal const short BugTurnUR4 = 4376;
        internal const short BugTurnUR5 = 4377;
        internal const short BugTurnUR6 = 4378;
        internal const short BugTurnUR7 = 4379;
        internal const short BugTurnUR8 = 4380;
        internal const short BugTurnRD0 = 4381;
        internal const short BugTurnRD1 = 4382;
        internal const short BugTurnRD2 = 4383;
        internal const short BugTurnRD3 = 4384;
        internal const short BugTurnRD4 = 4385;
        internal const short BugTurnRD5 = 4386;
        internal const short BugTurnRD6 = 4387;
        internal const short BugTurnRD7 = 4388;
        internal const short BugTurnRD8 = 4389;
        internal const short BugTurnDL0 = 4390;
        internal const short BugTurnDL1 = 4391;
        internal const short BugTurnDL2 = 4392;
        internal const short BugTurnDL3 = 4393;
        internal const short BugTurnDL4 = 4394;
        internal const short BugTurnDL5 = 4395;
        internal const short BugTurnDL6 = 4396;
        internal const short BugTurnDL7 = 4397;
        internal const short BugTurnDL8 = 4398;
        internal const short BugTurnLU0 = 4399;
        internal const short BugTurnLU1 = 4400;
        internal const short BugTurnLU2 = 4401;
        internal const short BugTurnLU3 = 4402;
        internal const short BugTurnLU4 = 4403;
        internal const short BugTurnLU5 = 4404;
        internal const short BugTurnLU6 = 4405;
        internal const short BugTurnLU7 = 4406;
        internal const short BugTurnLU8 = 4407;
        internal const short BugTurnRU0 = 4408;
        internal const short BugTurnRU1 = 4409;
        internal const short BugTurnRU2 = 4410;
        internal const short BugTurnRU3 = 4411;
        internal const short BugTurnRU4 = 4412;
        internal const short BugTurnRU5 = 4413;
        internal const short BugTurnRU6 = 4414;
        internal const short BugTurnRU7 = 4415;
        internal const short BugTurnRU8 = 4416;
        internal const short BugTurnDR0 = 4417;
        internal const short BugTurnDR1 = 4418;
        internal const short BugTurnDR2 = 4419;
        internal const short BugTurnDR3 = 4420;
        internal const short BugTurnDR4 = 4421;
        internal const short BugTurnDR5 = 4422;
        internal const short BugTurnDR6 = 4423;
        internal const short BugTurnDR7 = 4424;
        internal const short BugTurnDR8 = 4425;
        internal const short BugTurnLD0 = 4426;
        internal const short BugTurnLD1 = 4427;
        internal const short BugTurnLD2 = 4428;
        internal const short BugTurnLD3 = 4429;
        internal const short BugTurnLD4 = 4430;
        internal const short BugTurnLD5 = 4431;
        internal const short BugTurnLD6 = 4432;
        internal const short BugTurnLD7 = 4433;
        internal const short BugTurnLD8 = 4434;
        internal const short BugTurnUL0 = 4435;
        internal const short BugTurnUL1 = 4436;
        internal const short BugTurnUL2 = 4437;
        internal const short BugTurnUL3 = 4438;
        internal const short BugTurnUL4 = 4439;
        internal const short BugTurnUL5 = 4440;
        internal const short BugTurnUL6 = 4441;
        internal const short BugTurnUL7 = 4442;
        internal const short BugTurnUL8 = 4443;
        /// <summary>
        /// BugBoulder0 to 6 at 4444 to 4450 end the Bug group, offset 144 to 150 from 4300.
        /// </summary>
        internal const short BugBoulder0 = 4444;
        internal const short BugBoulder1 = 4445;
        internal const short BugBoulder2 = 4446;
        internal const short BugBoulder3 = 4447;
        internal const short BugBoulder4 = 4448;
        internal const short BugBoulder5 = 4449;
        internal const short BugBoulder6 = 4450;

        /* Mole */
        internal const short MoleUp02 = 4600;
        /// <summary>
        /// Mole repeats Ship's direction and turn frames 600 higher up to offset 143; from offset
        /// 144 it has four Eating runs of nine instead of a Boulder run.
        /// </summary>
        internal const short MoleUp12 = 4601;
        internal const short MoleUp22 = 4602;
        internal const short MoleUp32 = 4603;
        internal const short MoleUp42 = 4604;
        internal const short MoleUp52 = 4605;
        internal const short MoleUp62 = 4606;
        internal const short MoleUp72 = 4607;
        internal const short MoleUp82 = 4608;
        internal const short MoleUp01 = 4609;
        internal const short MoleUp11 = 4610;
        internal const short MoleUp21 = 4611;
        internal const short MoleUp31 = 4612;
        internal const short MoleUp41 = 4613;
        internal const short MoleUp51 = 4614;
        internal const short MoleUp61 = 4615;
        internal const short MoleUp71 = 4616;
        internal const short MoleUp81 = 4617;
        internal const short MoleDown02 = 4618;
        internal const short MoleDown12 = 4619;
        internal const short MoleDown22 = 4620;
        internal const short MoleDown32 = 4621;
        internal const short MoleDown42 = 4622;
        internal const short MoleDown52 = 4623;
        internal const short MoleDown62 = 4624;
        internal const short MoleDown72 = 4625;
        internal const short MoleDown82 = 4626;
        internal const short MoleDown01 = 4627;
        internal const short MoleDown11 = 4628;
        internal const short MoleDown21 = 4629;
        internal const short MoleDown31 = 4630;
        internal const short MoleDown41 = 4631;
        internal const short MoleDown51 = 4632;
        internal const short MoleDown61 = 4633;
        internal const short MoleDown71 = 4634;
        internal const short MoleDown81 = 4635;
        internal const short MoleLeft02 = 4636;
        internal const short MoleLeft12 = 4637;
        internal const short MoleLeft22 = 4638;
        internal const short MoleLeft32 = 4639;
        internal const short MoleLeft42 = 4640;
        internal const short MoleLeft52 = 4641;
        internal const short MoleLeft62 = 4642;
        internal const short MoleLeft72 = 4643;
        internal const short MoleLeft82 = 4644;
        internal const short MoleLeft01 = 4645;
        internal const short MoleLeft11 = 4646;
        internal const short MoleLeft21 = 4647;
        internal const short MoleLeft31 = 4648;
        internal const short MoleLeft41 = 4649;
        internal const short MoleLeft51 = 4650;
        internal const short MoleLeft61 = 4651;
        internal const short MoleLeft71 = 4652;
        internal const short MoleLeft81 = 4653;
        internal const short MoleRight02 = 4654;
        internal const short MoleRight12 = 4655;
        internal const short MoleRight22 = 4656;
        internal const short MoleRight32 = 4657;
        internal const short MoleRight42 = 4658;
        internal const short MoleRight52 = 4659;
        internal const short MoleRight62 = 4660;
        internal const short MoleRight72 = 4661;
        internal const short MoleRight82 = 4662;
        internal const short MoleRight01 = 4663;
        internal const short MoleRight11 = 4664;
        internal const short MoleRight21 = 4665;
        internal const short MoleRight31 = 4666;
        internal const short MoleRight41 = 4667;
        internal const short MoleRight51 = 4668;
        internal const short MoleRight61 = 4669;
        internal const short MoleRight71 = 4670;
        internal const short MoleRight81 = 4671;
        internal const short MoleTurnUR0 = 4672;
        internal const short MoleTurnUR1 = 4673;
        internal const short MoleTurnUR2 = 4674;
        internal const short MoleTurnUR3 = 4675;
        internal const short MoleTurnUR4 = 4676;
        internal const short MoleTurnUR5 = 4677;
        internal const short MoleTurnUR6 = 4678;
        internal const short MoleTurnUR7 = 4679;
        internal const short MoleTurnUR8 = 4680;
        internal const short MoleTurnRD0 = 4681;
        internal const short MoleTurnRD1 = 4682;
        internal const short MoleTurnRD2 = 4683;
        internal const short MoleTurnRD3 = 4684;
        internal const short MoleTurnRD4 = 4685;
        internal const short MoleTurnRD5 = 4686;
        internal const short MoleTurnRD6 = 4687;
        internal const short MoleTurnRD7 = 4688;
        internal const short MoleTurnRD8 = 4689;
        internal const short MoleTurnDL0 = 4690;
        internal const short MoleTurnDL1 = 4691;
        internal const short MoleTurnDL2 = 4692;
        internal const short MoleTurnDL3 = 4693;
        internal const short MoleTurnDL4 = 4694;
        internal const short MoleTurnDL5 = 4695;
        internal const short MoleTurnDL6 = 4696;
        internal const short MoleTurnDL7 = 4697;
        internal const short MoleTurnDL8 = 4698;
        internal const short MoleTurnLU0 = 4699;
        internal const short MoleTurnLU1 = 4700;
        internal const short MoleTurnLU2 = 4701;
        internal const short MoleTurnLU3 = 4702;
        internal const short MoleTurnLU4 = 4703;
        internal const short MoleTurnLU5 = 4704;
        internal const short MoleTurnLU6 = 4705;
        internal const short MoleTurnLU7 = 4706;
        internal const short MoleTurnLU8 = 4707;
        internal const short MoleTurnRU0 = 4708;
        internal const short MoleTurnRU1 = 4709;
        internal const short MoleTurnRU2 = 4710;
        internal const short MoleTurnRU3 = 4711;
        internal const short MoleTurnRU4 = 4712;
        internal const short MoleTurnRU5 = 4713;
        internal const short MoleTurnRU6 = 4714;
        internal const short MoleTurnRU7 = 4715;
        internal const short MoleTurnRU8 = 4716;
        internal const short MoleTurnDR0 = 4717;
        internal const short MoleTurnDR1 = 4718;
        internal const short MoleTurnDR2 = 4719;
        internal const short MoleTurnDR3 = 4720;
        internal const short MoleTurnDR4 = 4721;
        internal const short MoleTurnDR5 = 4722;
        internal const short MoleTurnDR6 = 4723;
        internal const short MoleTurnDR7 = 4724;
        internal const short MoleTurnDR8 = 4725;
        internal const short MoleTurnLD0 = 4726;
        internal const short MoleTurnLD1 = 4727;
        internal const short MoleTurnLD2 = 4728;
        internal const short MoleTurnLD3 = 4729;
        internal const short MoleTurnLD4 = 4730;
        internal const short MoleTurnLD5 = 4731;
        internal const short MoleTurnLD6 = 4732;
        internal const short MoleTurnLD7 = 4733;
        internal const short MoleTurnLD8 = 4734;
        internal const short MoleTurnUL0 = 4735;
        internal const short MoleTurnUL1 = 4736;
        internal const short MoleTurnUL2 = 4737;
        internal const short MoleTurnUL3 = 4738;
        internal const short MoleTurnUL4 = 4739;
        internal const short MoleTurnUL5 = 4740;
        internal const short MoleTurnUL6 = 4741;
        internal const short MoleTurnUL7 = 4742;
        internal const short MoleTurnUL8 = 4743;
        /// <summary>
        /// The Eating runs go Left, Right, Up, Down, unlike the Up, Down, Left, Right order of the
        /// movement blocks above: MoleEatingUp0 = 4600 + 144 + 18 = 4762.
        /// </summary>
        internal const short MoleEatingLeft0 = 4744;
        internal const short MoleEatingLeft1 = 4745;
        internal const short MoleEatingLeft2 = 4746;
        internal const short MoleEatingLeft3 = 4747;
        internal const short MoleEatingLeft4 = 4748;
        internal const short MoleEatingLeft5 = 4749;
        internal const short MoleEatingLeft6 = 4750;
        internal const short MoleEatingLeft7 = 4751;
        internal const short MoleEatingLeft8 = 4752;
        internal const short MoleEatingRight0 = 4753;
        internal const short MoleEatingRight1 = 4754;
        internal const short MoleEatingRight2 = 4755;
        internal const short MoleEatingRight3 = 4756;
        internal const short MoleEatingRight4 = 4757;
        internal const short MoleEatingRight5 = 4758;
        internal const short MoleEatingRight6 = 4759;
        internal const short MoleEatingRight7 = 4760;
        internal const short MoleEatingRight8 = 4761;
        internal const short MoleEatingUp0 = 4762;
        internal const short MoleEatingUp1 = 4763;
        internal const short MoleEatingUp2 = 4764;
        internal const short MoleEatingUp3 = 4765;
        internal const short MoleEatingUp4 = 4766;
        internal const short MoleEatingUp5 = 4767;
        internal const short MoleEatingUp6 = 4768;
        internal const short MoleEatingUp7 = 4769;
        internal const short MoleEatingUp8 = 4770;
        internal const short MoleEatingDown0 = 4771;
        internal const short MoleEatingDown1 = 4772;
        internal const short MoleEatingDown2 = 4773;
        internal const short MoleEatingDown3 = 4774;
        internal const short MoleEatingDown4 = 4775;
        internal const short MoleEatingDown5 = 4776;
        internal const short MoleEatingDown6 = 4777;
        internal const short MoleEatingDown7 = 4778;
        internal const short MoleEatingDown8 = 4779;

        /* Robot */
        internal const short RobotUp02 = 4900;
        /// <summary>
        /// Robot at 4900 has the four direction blocks at offsets 0 to 71 like Ship, then
        /// RobotAnim0 to 16 at offsets 72 to 88 and RobotBoulder0 to 6 at 89 to 95; it has no turn
        /// frames, so offset 72 means a turn frame for Ship but RobotAnim0 here.
        /// </summary>
        internal const short RobotUp12 = 4901;
        internal const short RobotUp22 = 4902;
        internal const short RobotUp32 = 4903;
        internal const short RobotUp42 = 4904;
        internal const short RobotUp52 = 4905;
        internal const short RobotUp62 = 4906;
        internal const short RobotUp72 = 4907;
        internal const short RobotUp82 = 4908;
        internal const short RobotUp01 = 4909;
        internal const short RobotUp11 = 4910;
        internal const short RobotUp21 = 4911;
        internal const short RobotUp31 = 4912;
        internal const short RobotUp41 = 4913;
        internal const short RobotUp51 = 4914;
        internal const short RobotUp61 = 4915;
        internal const short RobotUp71 = 4916;
        internal const short RobotUp81 = 4917;
        internal const short RobotDown02 = 4918;
        internal const short RobotDown12 = 4919;
        internal const short RobotDown22 = 4920;
        internal const short RobotDown32 = 4921;
        internal const short RobotDown42 = 4922;
        internal const short RobotDown52 = 4923;
        internal const short RobotDown62 = 4924;
        internal const short RobotDown72 = 4925;
        internal const short RobotDown82 = 4926;
        internal const short RobotDown01 = 4927;
        internal const short RobotDown11 = 4928;
        internal const short RobotDown21 = 4929;
        internal const short RobotDown31 = 4930;
        internal const short RobotDown41 = 4931;
        internal const short RobotDown51 = 4932;
        internal const short RobotDown61 = 4933;
        internal const short RobotDown71 = 4934;
        internal const short RobotDown81 = 4935;
        internal const short RobotLeft02 = 4936;
        internal const short RobotLeft12 = 4937;
        internal const short RobotLeft22 = 4938;
        internal const short RobotLeft32 = 4939;
        internal const short RobotLeft42 = 4940;
        internal const short RobotLeft52 = 4941;
        internal const short RobotLeft62 = 4942;
        internal const short RobotLeft72 = 4943;
        internal const short RobotLeft82 = 4944;
        internal const short RobotLeft01 = 4945;
        internal const short RobotLeft11 = 4946;
        internal const short RobotLeft21 = 4947;
        internal const short RobotLeft31 = 4948;
        internal const short RobotLeft41 = 4949;
        internal const short RobotLeft51 = 4950;
        internal const short RobotLeft61 = 4951;
        internal const short RobotLeft71 = 4952;
        internal const short RobotLeft81 = 4953;
        internal const short RobotRight02 = 4954;
        internal const short RobotRight12 = 4955;
        internal const short RobotRight22 = 4956;
        internal const short RobotRight32 = 4957;
        internal const short RobotRight42 = 4958;
        internal const short RobotRight52 = 4959;
        internal const short RobotRight62 = 4960;
        internal const short RobotRight72 = 4961;
        internal const short RobotRight82 = 4962;
        internal const short RobotRight01 = 4963;
        internal const short RobotRight11 = 4964;
        internal const short RobotRight21 = 4965;
        internal const short RobotRight31 = 4966;
        internal const short RobotRight41 = 4967;
        internal const short RobotRight51 = 4968;
        internal const short RobotRight61 = 4969;
        internal const short RobotRight71 = 4970;
        internal const short RobotRight81 = 4971;
        /// <summary>
        /// RobotAnim0 to RobotAnim16 are seventeen frames, RobotAnimN = 4972 + N.
        /// </summary>
        internal const short RobotAnim0 = 4972;
        internal const short RobotAnim1 = 4973;
        internal const short RobotAnim2 = 4974;
        internal const short RobotAnim3 = 4975;
        internal const short RobotAnim4 = 4976;
        internal const short RobotAnim5 = 4977;
        internal const short RobotAnim6 = 4978;
        internal const short RobotAnim7 = 4979;
        internal const short RobotAnim8 = 4980;
        internal const short RobotAnim9 = 4981;
        internal const short RobotAnim10 = 4982;
        internal const short RobotAnim11 = 4983;
        internal const short RobotAnim12 = 4984;
        internal const short RobotAnim13 = 4985;
        internal const short RobotAnim14 = 4986;
        internal const short RobotAnim15 = 4987;
        internal const short RobotAnim16 = 4988;
        /// <summary>
        /// RobotBoulder0 to 6 at 4989 to 4995 end the Robot group.
        /// </summary>
        internal const short RobotBoulder0 = 4989;
        internal const short RobotBoulder1 = 4990;
        internal const short RobotBoulder2 = 4991;
        internal const short RobotBoulder3 = 4992;
        internal const short RobotBoulder4 = 4993;
        internal const short RobotBoulder5 = 4994;
        internal const short RobotBoulder6 = 4995;

        /* Earth */
        internal const short EarthGoLeft0 = 5100;
        /// <summary>
        /// Earth, InvEarth and Grass Go frames are contiguous from 5100: each has Left, Right, Up
        /// and Down with nine frames, 36 values per material, so InvEarth is Earth + 36 and Grass
        /// is Earth + 72. The direction order is Left, Right, Up, Down, not the creature blocks'
        /// Up, Down, Left, Right: EarthGoUp3 = 5100 + 18 + 3 = 5121.
        /// </summary>
        internal const short EarthGoLeft1 = 5101;
        internal const short EarthGoLeft2 = 5102;
        internal const short EarthGoLeft3 = 5103;
        internal const short EarthGoLeft4 = 5104;
        internal const short EarthGoLeft5 = 5105;
        internal const short EarthGoLeft6 = 5106;
        internal const short EarthGoLeft7 = 5107;
        internal const short EarthGoLeft8 = 5108;
        internal const short EarthGoRight0 = 5109;
        internal const short EarthGoRight1 = 5110;
        internal const short EarthGoRight2 = 5111;
        internal const short EarthGoRight3 = 5112;
        internal const short EarthGoRight4 = 5113;
        internal const short EarthGoRight5 = 5114;
        internal const short EarthGoRight6 = 5115;
        internal const short EarthGoRight7 = 5116;
        internal const short EarthGoRight8 = 5117;
        internal const short EarthGoUp0 = 5118;
        internal const short EarthGoUp1 = 5119;
        internal const short EarthGoUp2 = 5120;
        internal const short EarthGoUp3 = 5121;
        internal const short EarthGoUp4 = 5122;
        internal const short EarthGoUp5 = 5123;
        internal const short EarthGoUp6 = 5124;
        internal const short EarthGoUp7 = 5125;
        internal const short EarthGoUp8 = 5126;
        internal const short EarthGoDown0 = 5127;
        internal const short EarthGoDown1 = 5128;
        internal const short EarthGoDown2 = 5129;
        internal const short EarthGoDown3 = 5130;
        internal const short EarthGoDown4 = 5131;
        internal const short EarthGoDown5 = 5132;
        internal const short EarthGoDown6 = 5133;
        internal const short EarthGoDown7 = 5134;
        internal const short EarthGoDown8 = 5135;

        /* InvEarth */
        internal const short InvEarthGoLeft0 = 5136;
        /// <summary>
        /// InvEarthGo values are EarthGo + 36, for example InvEarthGoRight2 = 5111 + 36 = 5147; the
        /// InvEarth object numbers at 21602 are a separate range.
        /// </summary>
        internal const short InvEarthGoLeft1 = 5137;
        internal const short InvEarthGoLeft2 = 5138;
        internal const short InvEarthGoLeft3 = 5139;
        internal const short InvEarthGoLeft4 = 5140;
        internal const short InvEarthGoLeft5 = 5141;
        internal const short InvEarthGoLeft6 = 5142;
        internal const short InvEarthGoLeft7 = 5143;
        internal const short InvEarthGoLeft8 = 5144;
        internal const short InvEarthGoRight0 = 5145;
        internal const short InvEarthGoRight1 = 5146;
        internal const short InvEarthGoRight2 = 5147;
        internal const short InvEarthGoRight3 = 5148;
        internal const short InvEarthGoRight4 = 5149;
        internal const short InvEarthGoRight5 = 5150;
        internal const short InvEarthGoRight6 = 5151;
        internal const short InvEarthGoRight7 = 5152;
        internal const short InvEarthGoRight8 = 5153;
        internal const short InvEarthGoUp0 = 5154;
        internal const short InvEarthGoUp1 = 5155;
        internal const short InvEarthGoUp2 = 5156;
        internal const short InvEarthGoUp3 = 5157;
        internal const short InvEarthGoUp4 = 5158;
        internal const short InvEarthGoUp5 = 5159;
        internal const short InvEarthGoUp6 = 5160;
        internal const short InvEarthGoUp7 = 5161;
        internal const short InvEarthGoUp8 = 5162;
        internal const short InvEarthGoDown0 = 5163;
        internal const short InvEarthGoDown1 = 5164;
        internal const short InvEarthGoDown2 = 5165;
        internal const short InvEarthGoDown3 = 5166;
        internal const short InvEarthGoDown4 = 5167;
        internal const short InvEarthGoDown5 = 5168;
        internal const short InvEarthGoDown6 = 5169;
        internal const short InvEarthGoDown7 = 5170;
        internal const short InvEarthGoDown8 = 5171;

        /* Grass */
        internal const short GrassGoLeft0 = 5172;
        /// <summary>
        /// GrassGo values are EarthGo + 72, GrassGoDown8 = 5135 + 72 = 5207, the end of the Go
        /// block.
        /// </summary>
        internal const short GrassGoLeft1 = 5173;
        internal const short GrassGoLeft2 = 5174;
        internal const short GrassGoLeft3 = 5175;
        internal const short GrassGoLeft4 = 5176;
        internal const short GrassGoLeft5 = 5177;
        internal const short GrassGoLeft6 = 5178;
        internal const short GrassGoLeft7 = 5179;
        internal const short GrassGoLeft8 = 5180;
        internal const short GrassGoRight0 = 5181;
        internal const short GrassGoRight1 = 5182;
        internal const short GrassGoRight2 = 5183;
        internal const short GrassGoRight3 = 5184;
        internal const short GrassGoRight4 = 5185;
        internal const short GrassGoRight5 = 5186;
        internal const short GrassGoRight6 = 5187;
        internal const short GrassGoRight7 = 5188;
        internal const short GrassGoRight8 = 5189;
        internal const short GrassGoUp0 = 5190;
        internal const short GrassGoUp1 = 5191;
        internal const short GrassGoUp2 = 5192;
        internal const short GrassGoUp3 = 5193;
        internal const short GrassGoUp4 = 5194;
        internal const short GrassGoUp5 = 5195;
        internal const short GrassGoUp6 = 5196;
        internal const short GrassGoUp7 = 5197;
        internal const short GrassGoUp8 = 5198;
        internal const short GrassGoDown0 = 5199;
        internal const short GrassGoDown1 = 5200;
        internal const short GrassGoDown2 = 5201;
        internal const short GrassGoDown3 = 5202;
        internal const short GrassGoDown4 = 5203;
        internal const short GrassGoDown5 = 5204;
        internal const short GrassGoDown6 = 5205;
        internal const short GrassGoDown7 = 5206;
        internal const short GrassGoDown8 = 5207;

        /* PlayGet */
        internal const short PlayEmeraldMini0 = 5208;
        /// <summary>
        /// From 5208 to 5297 ten runs of nine frames follow without gaps: Mini frames for emerald,
        /// diamond, pearl, crystal and ruby, then DynamitCollect, ShieldCollect, ShieldMini,
        /// ExtraTimeCollect and ExtraTimeMini. The gem order here has emerald first, unlike the
        /// base blocks, where Diamond at 300 precedes Emerald at 500: PlayRubyMini6 = 5208 + 36 + 6
        /// = 5250.
        /// </summary>
        internal const short PlayEmeraldMini1 = 5209;
        internal const short PlayEmeraldMini2 = 5210;
        internal const short PlayEmeraldMini3 = 5211;
        internal const short PlayEmeraldMini4 = 5212;
        internal const short PlayEmeraldMini5 = 5213;
        internal const short PlayEmeraldMini6 = 5214;
        internal const short PlayEmeraldMini7 = 5215;
        internal const short PlayEmeraldMini8 = 5216;
        internal const short PlayDiamondMini0 = 5217;
        internal const short PlayDiamondMini1 = 5218;
        internal const short PlayDiamondMini2 = 5219;
        internal const short PlayDiamondMini3 = 5220;
        internal const short PlayDiamondMini4 = 5221;
        internal const short PlayDiamondMini5 = 5222;
        internal const short PlayDiamondMini6 = 5223;
        internal const short PlayDiamondMini7 = 5224;
        internal const short PlayDiamondMini8 = 5225;
        internal const short PlayPearlMini0 = 5226;
        internal const short PlayPearlMini1 = 5227;
        internal const short PlayPearlMini2 = 5228;
        internal const short PlayPearlMini3 = 5229;
        internal const short PlayPearlMini4 = 5230;
        internal const short PlayPearlMini5 = 5231;
        internal const short PlayPearlMini6 = 5232;
        internal const short PlayPearlMini7 = 5233;
        internal const short PlayPearlMini8 = 5234;
        internal const short PlayCrystalMini0 = 5235;
        internal const short PlayCrystalMini1 = 5236;
        internal const short PlayCrystalMini2 = 5237;
        internal const short PlayCrystalMini3 = 5238;
        internal const short PlayCrystalMini4 = 5239;
        internal const short PlayCrystalMini5 = 5240;
        internal const short PlayCrystalMini6 = 5241;
        internal const short PlayCrystalMini7 = 5242;
        internal const short PlayCrystalMini8 = 5243;
        internal const short PlayRubyMini0 = 5244;
        internal const short PlayRubyMini1 = 5245;
        internal const short PlayRubyMini2 = 5246;
        internal const short PlayRubyMini3 = 5247;
        internal const short PlayRubyMini4 = 5248;
        internal const short PlayRubyMini5 = 5249;
        internal const short PlayRubyMini6 = 5250;
        internal const short PlayRubyMini7 = 5251;
        internal const short PlayRubyMini8 = 5252;
        /// <summary>
        /// DynamitCollect0 at 5253 directly follows PlayRubyMini8 at 5252. Shield and ExtraTime
        /// come as Collect then Mini, so ShieldMini0 = ShieldCollect0 + 9 and ExtraTimeMini0 =
        /// ExtraTimeCollect0 + 9, while Dynamit has only a Collect run here.
        /// </summary>
        internal const short DynamitCollect0 = 5253;
        internal const short DynamitCollect1 = 5254;
        internal const short DynamitCollect2 = 5255;
        internal const short DynamitCollect3 = 5256;
        internal const short DynamitCollect4 = 5257;
        internal const short DynamitCollect5 = 5258;
        internal const short DynamitCollect6 = 5259;
        internal const short DynamitCollect7 = 5260;
        internal const short DynamitCollect8 = 5261;
        internal const short ShieldCollect0 = 5262;
        internal const short ShieldCollect1 = 5263;
        internal const short ShieldCollect2 = 5264;
        internal const short ShieldCollect3 = 5265;
        internal const short ShieldCollect4 = 5266;
        internal const short ShieldCollect5 = 5267;
        internal const short ShieldCollect6 = 5268;
        internal const short ShieldCollect7 = 5269;
        internal const short ShieldCollect8 = 5270;
        internal const short ShieldMini0 = 5271;
        internal const short ShieldMini1 = 5272;
        internal const short ShieldMini2 = 5273;
        internal const short ShieldMini3 = 5274;
        internal const short ShieldMini4 = 5275;
        internal const short ShieldMini5 = 5276;
        internal const short ShieldMini6 = 5277;
        internal const short ShieldMini7 = 5278;
        internal const short ShieldMini8 = 5279;
        internal const short ExtraTimeCollect0 = 5280;
        internal const short ExtraTimeCollect1 = 5281;
        internal const short ExtraTimeCollect2 = 5282;
        internal const short ExtraTimeCollect3 = 5283;
        internal const short ExtraTimeCollect4 = 5284;
        internal const short ExtraTimeCollect5 = 5285;
        internal const short ExtraTimeCollect6 = 5286;
        internal const short ExtraTimeCollect7 = 5287;
        internal const short ExtraTimeCollect8 = 5288;
        internal const short ExtraTimeMini0 = 5289;
        internal const short ExtraTimeMini1 = 5290;
        internal const short ExtraTimeMini2 = 5291;
        internal const short ExtraTimeMini3 = 5292;
        internal const short ExtraTimeMini4 = 5293;
        internal const short ExtraTimeMini5 = 5294;
        internal const short ExtraTimeMini6 = 5295;
        internal const short ExtraTimeMini7 = 5296;
        internal const short ExtraTimeMini8 = 5297;

        /* PlayerX */
        internal const short PlayerGo0 = 5298;
        /// <summary>
        /// From 5298 to 5549 the player frames form 28 runs of nine frames, 0 to 8, with no gaps,
        /// so any frame is its run's first value plus the frame number: PlayerGo5 = 5298 + 5 =
        /// 5303.
        /// </summary>
        internal const short PlayerGo1 = 5299;
        internal const short PlayerGo2 = 5300;
        internal const short PlayerGo3 = 5301;
        internal const short PlayerGo4 = 5302;
        internal const short PlayerGo5 = 5303;
        internal const short PlayerGo6 = 5304;
        internal const short PlayerGo7 = 5305;
        internal const short PlayerGo8 = 5306;
        /// <summary>
        /// The six key runs go red, yellow, blue, green, white, skull from 5307 in steps of nine,
        /// the order of KeyRed to KeySkull at 20410, so PlayerGetKeyXN = 5307 + 9 × (KeyX - KeyRed)
        /// + N: for KeyBlue, 5307 + 18 + 4 = 5329 = PlayerGetKeyBlue4.
        /// </summary>
        internal const short PlayerGetKeyRed0 = 5307;
        internal const short PlayerGetKeyRed1 = 5308;
        internal const short PlayerGetKeyRed2 = 5309;
        internal const short PlayerGetKeyRed3 = 5310;
        internal const short PlayerGetKeyRed4 = 5311;
        internal const short PlayerGetKeyRed5 = 5312;
        internal const short PlayerGetKeyRed6 = 5313;
        internal const short PlayerGetKeyRed7 = 5314;
        internal const short PlayerGetKeyRed8 = 5315;
        internal const short PlayerGetKeyYellow0 = 5316;
        internal const short PlayerGetKeyYellow1 = 5317;
        internal const short PlayerGetKeyYellow2 = 5318;
        internal const short PlayerGetKeyYellow3 = 5319;
        internal const short PlayerGetKeyYellow4 = 5320;
        internal const short PlayerGetKeyYellow5 = 5321;
        internal const short PlayerGetKeyYellow6 = 5322;
        internal const short PlayerGetKeyYellow7 = 5323;
        internal const short PlayerGetKeyYellow8 = 5324;
        internal const short PlayerGetKeyBlue0 = 5325;
        internal const short PlayerGetKeyBlue1 = 5326;
        internal const short PlayerGetKeyBlue2 = 5327;
        internal const short PlayerGetKeyBlue3 = 5328;
        internal const short PlayerGetKeyBlue4 = 5329;
        internal const short PlayerGetKeyBlue5 = 5330;
        internal const short PlayerGetKeyBlue6 = 5331;
        internal const short PlayerGetKeyBlue7 = 5332;
        internal const short PlayerGetKeyBlue8 = 5333;
        internal const short PlayerGetKeyGreen0 = 5334;
        internal const short PlayerGetKeyGreen1 = 5335;
        internal const short PlayerGetKeyGreen2 = 5336;
        internal const short PlayerGetKeyGreen3 = 5337;
        internal const short PlayerGetKeyGreen4 = 5338;
        internal const short PlayerGetKeyGreen5 = 5339;
        internal const short PlayerGetKeyGreen6 = 5340;
        internal const short PlayerGetKeyGreen7 = 5341;
        internal const short PlayerGetKeyGreen8 = 5342;
        internal const short PlayerGetKeyWhite0 = 5343;
        internal const short PlayerGetKeyWhite1 = 5344;
        internal const short PlayerGetKeyWhite2 = 5345;
        internal const short PlayerGetKeyWhite3 = 5346;
        internal const short PlayerGetKeyWhite4 = 5347;
        internal const short PlayerGetKeyWhite5 = 5348;
        internal const short PlayerGetKeyWhite6 = 5349;
        internal const short PlayerGetKeyWhite7 = 5350;
        internal const short PlayerGetKeyWhite8 = 5351;
        internal const short PlayerGetKeySkull0 = 5352;
        internal const short PlayerGetKeySkull1 = 5353;
        internal const short PlayerGetKeySkull2 = 5354;
        internal const short PlayerGetKeySkull3 = 5355;
        internal const short PlayerGetKeySkull4 = 5356;
        internal const short PlayerGetKeySkull5 = 5357;
        internal const short PlayerGetKeySkull6 = 5358;
        internal const short PlayerGetKeySkull7 = 5359;
        internal const short PlayerGetKeySkull8 = 5360;
        internal const short PlayerGetHammer0 = 5361;
        internal const short PlayerGetHammer1 = 5362;
        internal const short PlayerGetHammer2 = 5363;
        internal const short PlayerGetHammer3 = 5364;
        internal const short PlayerGetHammer4 = 5365;
        internal const short PlayerGetHammer5 = 5366;
        internal const short PlayerGetHammer6 = 5367;
        internal const short PlayerGetHammer7 = 5368;
        internal const short PlayerGetHammer8 = 5369;
        /// <summary>
        /// From PlayerBoulderLeft0 the runs come in Left, Right pairs for Boulder, Bomb, BigBomb
        /// and Nut, so each Right run is its Left run + 9: PlayerBombRight0 = 5388 + 9 = 5397.
        /// </summary>
        internal const short PlayerBoulderLeft0 = 5370;
        internal const short PlayerBoulderLeft1 = 5371;
        internal const short PlayerBoulderLeft2 = 5372;
        internal const short PlayerBoulderLeft3 = 5373;
        internal const short PlayerBoulderLeft4 = 5374;
        internal const short PlayerBoulderLeft5 = 5375;
        internal const short PlayerBoulderLeft6 = 5376;
        internal const short PlayerBoulderLeft7 = 5377;
        internal const short PlayerBoulderLeft8 = 5378;
        internal const short PlayerBoulderRight0 = 5379;
        internal const short PlayerBoulderRight1 = 5380;
        internal const short PlayerBoulderRight2 = 5381;
        internal const short PlayerBoulderRight3 = 5382;
        internal const short PlayerBoulderRight4 = 5383;
        internal const short PlayerBoulderRight5 = 5384;
        internal const short PlayerBoulderRight6 = 5385;
        internal const short PlayerBoulderRight7 = 5386;
        internal const short PlayerBoulderRight8 = 5387;
        internal const short PlayerBombLeft0 = 5388;
        internal const short PlayerBombLeft1 = 5389;
        internal const short PlayerBombLeft2 = 5390;
        internal const short PlayerBombLeft3 = 5391;
        internal const short PlayerBombLeft4 = 5392;
        internal const short PlayerBombLeft5 = 5393;
        internal const short PlayerBombLeft6 = 5394;
        internal const short PlayerBombLeft7 = 5395;
        internal const short PlayerBombLeft8 = 5396;
        internal const short PlayerBombRight0 = 5397;
        internal const short PlayerBombRight1 = 5398;
        internal const short PlayerBombRight2 = 5399;
        internal const short PlayerBombRight3 = 5400;
        internal const short PlayerBombRight4 = 5401;
        internal const short PlayerBombRight5 = 5402;
        internal const short PlayerBombRight6 = 5403;
        internal const short PlayerBombRight7 = 5404;
        internal const short PlayerBombRight8 = 5405;
        internal const short PlayerBigBombLeft0 = 5406;
        internal const short PlayerBigBombLeft1 = 5407;
        internal const short PlayerBigBombLeft2 = 5408;
        internal const short PlayerBigBombLeft3 = 5409;
        internal const short PlayerBigBombLeft4 = 5410;
        internal const short PlayerBigBombLeft5 = 5411;
        internal const short PlayerBigBombLeft6 = 5412;
        internal const short PlayerBigBombLeft7 = 5413;
        internal const short PlayerBigBombLeft8 = 5414;
        internal const short PlayerBigBombRight0 = 5415;
        internal const short PlayerBigBombRight1 = 5416;
        internal const short PlayerBigBombRight2 = 5417;
        internal const short PlayerBigBombRight3 = 5418;
        internal const short PlayerBigBombRight4 = 5419;
        internal const short PlayerBigBombRight5 = 5420;
        internal const short PlayerBigBombRight6 = 5421;
        internal const short PlayerBigBombRight7 = 5422;
        internal const short PlayerBigBombRight8 = 5423;
        internal const short PlayerNutLeft0 = 5424;
        internal const short PlayerNutLeft1 = 5425;
        internal const short PlayerNutLeft2 = 5426;
        internal const short PlayerNutLeft3 = 5427;
        internal const short PlayerNutLeft4 = 5428;
        internal const short PlayerNutLeft5 = 5429;
        internal const short PlayerNutLeft6 = 5430;
        internal const short PlayerNutLeft7 = 5431;
        internal const short PlayerNutLeft8 = 5432;
        internal const short PlayerNutRight0 = 5433;
        internal const short PlayerNutRight1 = 5434;
        internal const short PlayerNutRight2 = 5435;
        internal const short PlayerNutRight3 = 5436;
        internal const short PlayerNutRight4 = 5437;
        internal const short PlayerNutRight5 = 5438;
        internal const short PlayerNutRight6 = 5439;
        internal const short PlayerNutRight7 = 5440;
        internal const short PlayerNutRight8 = 5441;
        /// <summary>
        /// The Move runs take the order Boulder, Nut, Bomb, BigBomb, while the runs above take
        /// Boulder, Bomb, BigBomb, Nut, so the distance from an item's Left run to its MoveLeft run
        /// varies: 72 for Boulder (5442 - 5370), 36 for Nut (5460 - 5424).
        /// </summary>
        internal const short PlayerBoulderMoveLeft0 = 5442;
        internal const short PlayerBoulderMoveLeft1 = 5443;
        internal const short PlayerBoulderMoveLeft2 = 5444;
        internal const short PlayerBoulderMoveLeft3 = 5445;
        internal const short PlayerBoulderMoveLeft4 = 5446;
        internal const short PlayerBoulderMoveLeft5 = 5447;
        internal const short PlayerBoulderMoveLeft6 = 5448;
        internal const short PlayerBoulderMoveLeft7 = 5449;
        internal const short PlayerBoulderMoveLeft8 = 5450;
        internal const short PlayerBoulderMoveRight0 = 5451;
        internal const short PlayerBoulderMoveRight1 = 5452;
        internal const short PlayerBoulderMoveRight2 = 5453;
        internal const short PlayerBoulderMoveRight3 = 5454;
        internal const short PlayerBoulderMoveRight4 = 5455;
        internal const short PlayerBoulderMoveRight5 = 5456;
        internal const short PlayerBoulderMoveRight6 = 5457;
        internal const short PlayerBoulderMoveRight7 = 5458;
        internal const short PlayerBoulderMoveRight8 = 5459;
        internal const short PlayerNutMoveLeft0 = 5460;
        internal const short PlayerNutMoveLeft1 = 5461;
        internal const short PlayerNutMoveLeft2 = 5462;
        internal const short PlayerNutMoveLeft3 = 5463;
        internal const short PlayerNutMoveLeft4 = 5464;
        internal const short PlayerNutMoveLeft5 = 5465;
        internal const short PlayerNutMoveLeft6 = 5466;
        internal const short PlayerNutMoveLeft7 = 5467;
        internal const short PlayerNutMoveLeft8 = 5468;
        internal const short PlayerNutMoveRight0 = 5469;
        internal const short PlayerNutMoveRight1 = 5470;
        internal const short PlayerNutMoveRight2 = 5471;
        internal const short PlayerNutMoveRight3 = 5472;
        internal const short PlayerNutMoveRight4 = 5473;
        internal const short PlayerNutMoveRight5 = 5474;
        internal const short PlayerNutMoveRight6 = 5475;
        internal const short PlayerNutMoveRight7 = 5476;
        internal const short PlayerNutMoveRight8 = 5477;
        internal const short PlayerBombMoveLeft0 = 5478;
        internal const short PlayerBombMoveLeft1 = 5479;
        internal const short PlayerBombMoveLeft2 = 5480;
        internal const short PlayerBombMoveLeft3 = 5481;
        internal const short PlayerBombMoveLeft4 = 5482;
        internal const short PlayerBombMoveLeft5 = 5483;
        internal const short PlayerBombMoveLeft6 = 5484;
        internal const short PlayerBombMoveLeft7 = 5485;
        internal const short PlayerBombMoveLeft8 = 5486;
        internal const short PlayerBombMoveRight0 = 5487;
        internal const short PlayerBombMoveRight1 = 5488;
        internal const short PlayerBombMoveRight2 = 5489;
        internal const short PlayerBombMoveRight3 = 5490;
        internal const short PlayerBombMoveRight4 = 5491;
        internal const short PlayerBombMoveRight5 = 5492;
        internal const short PlayerBombMoveRight6 = 5493;
        internal const short PlayerBombMoveRight7 = 5494;
        internal const short PlayerBombMoveRight8 = 5495;
        internal const short PlayerBigBombMoveLeft0 = 5496;
        internal const short PlayerBigBombMoveLeft1 = 5497;
        internal const short PlayerBigBombMoveLeft2 = 5498;
        internal const short PlayerBigBombMoveLeft3 = 5499;
        internal const short PlayerBigBombMoveLeft4 = 5500;
        internal const short PlayerBigBombMoveLeft5 = 5501;
        internal const short PlayerBigBombMoveLeft6 = 5502;
        internal const short PlayerBigBombMoveLeft7 = 5503;
        internal const short PlayerBigBombMoveLeft8 = 5504;
        internal const short PlayerBigBombMoveRight0 = 5505;
        internal const short PlayerBigBombMoveRight1 = 5506;
        internal const short PlayerBigBombMoveRight2 = 5507;
        internal const short PlayerBigBombMoveRight3 = 5508;
        internal const short PlayerBigBombMoveRight4 = 5509;
        internal const short PlayerBigBombMoveRight5 = 5510;
        internal const short PlayerBigBombMoveRight6 = 5511;
        internal const short PlayerBigBombMoveRight7 = 5512;
        internal const short PlayerBigBombMoveRight8 = 5513;
        /// <summary>
        /// The Bomb2 runs at 5514 to 5549 go Left, Right, Up, Down, the order of the Bomb2
        /// direction blocks at 1301, so PlayerBomb2Up3 = 5514 + 18 + 3 = 5535; PlayerBomb2Down8 at
        /// 5549 ends the player frames.
        /// </summary>
        internal const short PlayerBomb2Left0 = 5514;
        internal const short PlayerBomb2Left1 = 5515;
        internal const short PlayerBomb2Left2 = 5516;
        internal const short PlayerBomb2Left3 = 5517;
        internal const short PlayerBomb2Left4 = 5518;
        internal const short PlayerBomb2Left5 = 5519;
        internal const short PlayerBomb2Left6 = 5520;
        internal const short PlayerBomb2Left7 = 5521;
        internal const short PlayerBomb2Left8 = 5522;
        internal const short PlayerBomb2Right0 = 5523;
        internal const short PlayerBomb2Right1 = 5524;
        internal const short PlayerBomb2Right2 = 5525;
        internal const short PlayerBomb2Right3 = 5526;
        internal const short PlayerBomb2Right4 = 5527;
        internal const short PlayerBomb2Right5 = 5528;
        internal const short PlayerBomb2Right6 = 5529;
        internal const short PlayerBomb2Right7 = 5530;
        internal const short PlayerBomb2Right8 = 5531;
        internal const short PlayerBomb2Up0 = 5532;
        internal const short PlayerBomb2Up1 = 5533;
        internal const short PlayerBomb2Up2 = 5534;
        internal const short PlayerBomb2Up3 = 5535;
        internal const short PlayerBomb2Up4 = 5536;
        internal const short PlayerBomb2Up5 = 5537;
        internal const short PlayerBomb2Up6 = 5538;
        internal const short PlayerBomb2Up7 = 5539;
        internal const short PlayerBomb2Up8 = 5540;
        internal const short PlayerBomb2Down0 = 5541;
        internal const short PlayerBomb2Down1 = 5542;
        internal const short PlayerBomb2Down2 = 5543;
        internal const short PlayerBomb2Down3 = 5544;
        internal const short PlayerBomb2Down4 = 5545;
        internal const short PlayerBomb2Down5 = 5546;
        internal const short PlayerBomb2Down6 = 5547;
        internal const short PlayerBomb2Down7 = 5548;
        internal const short PlayerBomb2Down8 = 5549;

        /* Eater */
        internal const short EaterUp02 = 5800;
        /// <summary>
        /// Eater at 5800 has Ship's four direction blocks at offsets 0 to 71, then four Wait runs,
        /// a Talk run of seventeen frames, DiamondEaterMini0 to 8 and EaterBoulder0 to 6:
        /// EaterLeft31 = 5800 + 36 + 9 + 3 = 5848.
        /// </summary>
        internal const short EaterUp12 = 5801;
        internal const short EaterUp22 = 5802;
        internal const short EaterUp32 = 5803;
        internal const short EaterUp42 = 5804;
        internal const short EaterUp52 = 5805;
        internal const short EaterUp62 = 5806;
        internal const short EaterUp72 = 5807;
        internal const short EaterUp82 = 5808;
        internal const short EaterUp01 = 5809;
        internal const short EaterUp11 = 5810;
        internal const short EaterUp21 = 5811;
        internal const short EaterUp31 = 5812;
        internal const short EaterUp41 = 5813;
        internal const short EaterUp51 = 5814;
        internal const short EaterUp61 = 5815;
        internal const short EaterUp71 = 5816;
        internal const short EaterUp81 = 5817;
        internal const short EaterDown02 = 5818;
        internal const short EaterDown12 = 5819;
        internal const short EaterDown22 = 5820;
        internal const short EaterDown32 = 5821;
        internal const short EaterDown42 = 5822;
        internal const short EaterDown52 = 5823;
        internal const short EaterDown62 = 5824;
        internal const short EaterDown72 = 5825;
        internal const short EaterDown82 = 5826;
        internal const short EaterDown01 = 5827;
        internal const short EaterDown11 = 5828;
        internal const short EaterDown21 = 5829;
        internal const short EaterDown31 = 5830;
        internal const short EaterDown41 = 5831;
        internal const short EaterDown51 = 5832;
        internal const short EaterDown61 = 5833;
        internal const short EaterDown71 = 5834;
        internal const short EaterDown81 = 5835;
        internal const short EaterLeft02 = 5836;
        internal const short EaterLeft12 = 5837;
        internal const short EaterLeft22 = 5838;
        internal const short EaterLeft32 = 5839;
        internal const short EaterLeft42 = 5840;
        internal const short EaterLeft52 = 5841;
        internal const short EaterLeft62 = 5842;
        internal const short EaterLeft72 = 5843;
        internal const short EaterLeft82 = 5844;
        internal const short EaterLeft01 = 5845;
        internal const short EaterLeft11 = 5846;
        internal const short EaterLeft21 = 5847;
        internal const short EaterLeft31 = 5848;
        internal const short EaterLeft41 = 5849;
        internal const short EaterLeft51 = 5850;
        internal const short EaterLeft61 = 5851;
        internal const short EaterLeft71 = 5852;
        internal const short EaterLeft81 = 5853;
        internal const short EaterRight02 = 5854;
        internal const short EaterRight12 = 5855;
        internal const short EaterRight22 = 5856;
        internal const short EaterRight32 = 5857;
        internal const short EaterRight42 = 5858;
        internal const short EaterRight52 = 5859;
        internal const short EaterRight62 = 5860;
        internal const short EaterRight72 = 5861;
        internal const short EaterRight82 = 5862;
        internal const short EaterRight01 = 5863;
        internal const short EaterRight11 = 5864;
        internal const short EaterRight21 = 5865;
        internal const short EaterRight31 = 5866;
        internal const short EaterRight41 = 5867;
        internal const short EaterRight51 = 5868;
        internal const short EaterRight61 = 5869;
        internal const short EaterRight71 = 5870;
        internal const short EaterRight81 = 5871;
        /// <summary>
        /// The Wait runs follow in Up, Down, Left, Right order from 5872; Up and Down have nine
        /// values each, 5872 to 5880 and 5881 to 5889.
        /// </summary>
        internal const short EaterWaitUp0 = 5872;
        internal const short EaterWaitUp1 = 5873;
        internal const short EaterWaitUp2 = 5874;
        internal const short EaterWaitUp3 = 5875;
        internal const short EaterWaitUp4 = 5876;
        internal const short EaterWaitUp5 = 5877;
        internal const short EaterWaitUp6 = 5878;
        internal const short EaterWaitUp7 = 5879;
        internal const short EaterWaitUp8 = 5880;
        internal const short EaterWaitDown0 = 5881;
        internal const short EaterWaitDown1 = 5882;
        internal const short EaterWaitDown2 = 5883;
        internal const short EaterWaitDown3 = 5884;
        internal const short EaterWaitDown4 = 5885;
        internal const short EaterWaitDown5 = 5886;
        internal const short EaterWaitDown6 = 5887;
        internal const short EaterWaitDown7 = 5888;
        internal const short EaterWaitDown8 = 5889;
        internal const short EaterWaitLeft0 = 5890;
        internal const short EaterWaitLeft1 = 5891;
        internal const short EaterWaitLeft2 = 5892;
        internal const short EaterWaitLeft3 = 5893;
        internal const short EaterWaitLeft4 = 5894;
        /// <summary>
        /// Because of these two shared values, the nine Left names cover only seven numbers, 5890
        /// to 5896, and by value the names 0 to 8 read 5890, 5891, 5892, 5893, 5894, 5893, 5894,
        /// 5895, 5896. C# rejects two case labels with the same constant in one switch, so
        /// EaterWaitLeft3 and EaterWaitLeft5 cannot both be cases there.
        /// </summary>
        internal const short EaterWaitLeft5 = 5893; /* 5893 = EaterWaitLeft3*/
        internal const short EaterWaitLeft6 = 5894; /* 5894 = EaterWaitLeft4 */
        internal const short EaterWaitLeft7 = 5895;
        internal const short EaterWaitLeft8 = 5896;
        /// <summary>
        /// EaterWaitRight0 is 5897, directly after EaterWaitLeft8 at 5896, so the Right run is
        /// offset 97 from EaterUp02 rather than the 99 that four full runs of nine after offset 72
        /// would give.
        /// </summary>
        internal const short EaterWaitRight0 = 5897;
        internal const short EaterWaitRight1 = 5898;
        internal const short EaterWaitRight2 = 5899;
        internal const short EaterWaitRight3 = 5900;
        internal const short EaterWaitRight4 = 5901;
        internal const short EaterWaitRight5 = 5902;
        internal const short EaterWaitRight6 = 5903;
        internal const short EaterWaitRight7 = 5904;
        internal const short EaterWaitRight8 = 5905;
        /// <summary>
        /// EaterTalk0 to EaterTalk16 are seventeen frames, EaterTalkN = 5906 + N.
        /// </summary>
        internal const short EaterTalk0 = 5906;
        internal const short EaterTalk1 = 5907;
        internal const short EaterTalk2 = 5908;
        internal const short EaterTalk3 = 5909;
        internal const short EaterTalk4 = 5910;
        internal const short EaterTalk5 = 5911;
        internal const short EaterTalk6 = 5912;
        internal const short EaterTalk7 = 5913;
        internal const short EaterTalk8 = 5914;
        internal const short EaterTalk9 = 5915;
        internal const short EaterTalk10 = 5916;
        internal const short EaterTalk11 = 5917;
        internal const short EaterTalk12 = 5918;
        internal const short EaterTalk13 = 5919;
        internal const short EaterTalk14 = 5920;
        internal const short EaterTalk15 = 5921;
        internal const short EaterTalk16 = 5922;
        /// <summary>
        /// DiamondEaterMini0 to 8 at 5923 and EaterBoulder0 to 6 at 5932 end the group at 5938;
        /// Slime1 starts at 6000.
        /// </summary>
        internal const short DiamondEaterMini0 = 5923;
        internal const short DiamondEaterMini1 = 5924;
        internal const short DiamondEaterMini2 = 5925;
        internal const short DiamondEaterMini3 = 5926;
        internal const short DiamondEaterMini4 = 5927;
        internal const short DiamondEaterMini5 = 5928;
        internal const short DiamondEaterMini6 = 5929;
        internal const short DiamondEaterMini7 = 5930;
        internal const short DiamondEaterMini8 = 5931;
        internal const short EaterBoulder0 = 5932;
        internal const short EaterBoulder1 = 5933;
        internal const short EaterBoulder2 = 5934;
        internal const short EaterBoulder3 = 5935;
        internal const short EaterBoulder4 = 5936;
        internal const short EaterBoulder5 = 5937;
        internal const short EaterBoulder6 = 5938;

        /* Slime1 */
        internal const short Slime1Up02 = 6000;
        /// <summary>
        /// Slime1 at 6000 has Up, Down, Left and Right with seventeen frames per block, 0 to 16,
        /// and the suffix-2 block first, so each direction takes 34 values. A value is 6000 + 34 ×
        /// direction + 17 when the suffix ends in 1 + frame: Slime1Left101 = 6000 + 68 + 17 + 10 =
        /// 6095.
        /// </summary>
        internal const short Slime1Up12 = 6001;
        internal const short Slime1Up22 = 6002;
        internal const short Slime1Up32 = 6003;
        internal const short Slime1Up42 = 6004;
        internal const short Slime1Up52 = 6005;
        internal const short Slime1Up62 = 6006;
        internal const short Slime1Up72 = 6007;
        internal const short Slime1Up82 = 6008;
        internal const short Slime1Up92 = 6009;
        internal const short Slime1Up102 = 6010;
        internal const short Slime1Up112 = 6011;
        internal const short Slime1Up122 = 6012;
        internal const short Slime1Up132 = 6013;
        internal const short Slime1Up142 = 6014;
        internal const short Slime1Up152 = 6015;
        internal const short Slime1Up162 = 6016;
        internal const short Slime1Up01 = 6017;
        internal const short Slime1Up11 = 6018;
        internal const short Slime1Up21 = 6019;
        internal const short Slime1Up31 = 6020;
        internal const short Slime1Up41 = 6021;
        internal const short Slime1Up51 = 6022;
        internal const short Slime1Up61 = 6023;
        internal const short Slime1Up71 = 6024;
        internal const short Slime1Up81 = 6025;
        internal const short Slime1Up91 = 6026;
        internal const short Slime1Up101 = 6027;
        internal const short Slime1Up111 = 6028;
        internal const short Slime1Up121 = 6029;
        internal const short Slime1Up131 = 6030;
        internal const short Slime1Up141 = 6031;
        internal const short Slime1Up151 = 6032;
        internal const short Slime1Up161 = 6033;
        internal const short Slime1Down02 = 6034;
        internal const short Slime1Down12 = 6035;
        internal const short Slime1Down22 = 6036;
        internal const short Slime1Down32 = 6037;
        internal const short Slime1Down42 = 6038;
        internal const short Slime1Down52 = 6039;
        internal const short Slime1Down62 = 6040;
        internal const short Slime1Down72 = 6041;
        internal const short Slime1Down82 = 6042;
        internal const short Slime1Down92 = 6043;
        internal const short Slime1Down102 = 6044;
        internal const short Slime1Down112 = 6045;
        internal const short Slime1Down122 = 6046;
        internal const short Slime1Down132 = 6047;
        internal const short Slime1Down142 = 6048;
        internal const short Slime1Down152 = 6049;
        internal const short Slime1Down162 = 6050;
        internal const short Slime1Down01 = 6051;
        internal const short Slime1Down11 = 6052;
        internal const short Slime1Down21 = 6053;
        internal const short Slime1Down31 = 6054;
        internal const short Slime1Down41 = 6055;
        internal const short Slime1Down51 = 6056;
        internal const short Slime1Down61 = 6057;
        internal const short Slime1Down71 = 6058;
        internal const short Slime1Down81 = 6059;
        internal const short Slime1Down91 = 6060;
        internal const short Slime1Down101 = 6061;
        internal const short Slime1Down111 = 6062;
        internal const short Slime1Down121 = 6063;
        internal const short Slime1Down131 = 6064;
        internal const short Slime1Down141 = 6065;
        internal const short Slime1Down151 = 6066;
        internal const short Slime1Down161 = 6067;
        internal const short Slime1Left02 = 6068;
        internal const short Slime1Left12 = 6069;
        internal const short Slime1Left22 = 6070;
        internal const short Slime1Left32 = 6071;
        internal const short Slime1Left42 = 6072;
        internal const short Slime1Left52 = 6073;
        internal const short Slime1Left62 = 6074;
        internal const short Slime1Left72 = 6075;
        internal const short Slime1Left82 = 6076;
        internal const short Slime1Left92 = 6077;
        internal const short Slime1Left102 = 6078;
        internal const short Slime1Left112 = 6079;
        internal const short Slime1Left122 = 6080;
        internal const short Slime1Left132 = 6081;
        internal const short Slime1Left142 = 6082;
        internal const short Slime1Left152 = 6083;
        internal const short Slime1Left162 = 6084;
        internal const short Slime1Left01 = 6085;
        internal const short Slime1Left11 = 6086;
        internal const short Slime1Left21 = 6087;
        internal const short Slime1Left31 = 6088;
        internal const short Slime1Left41 = 6089;
        internal const short Slime1Left51 = 6090;
        internal const short Slime1Left61 = 6091;
        internal const short Slime1Left71 = 6092;
        internal const short Slime1Left81 = 6093;
        internal const short Slime1Left91 = 6094;
        internal const short Slime1Left101 = 6095;
        internal const short Slime1Left111 = 6096;
        internal const short Slime1Left121 = 6097;
        internal const short Slime1Left131 = 6098;
        internal const short Slime1Left141 = 6099;
        internal const short Slime1Left151 = 6100;
        internal const short Slime1Left161 = 6101;
        internal const short Slime1Right02 = 6102;
        internal const short Slime1Right12 = 6103;
        internal const short Slime1Right22 = 6104;
        internal const short Slime1Right32 = 6105;
        internal const short Slime1Right42 = 6106;
        internal const short Slime1Right52 = 6107;
        internal const short Slime1Right62 = 6108;
        internal const short Slime1Right72 = 6109;
        internal const short Slime1Right82 = 6110;
        internal const short Slime1Right92 = 6111;
        internal const short Slime1Right102 = 6112;
        internal const short Slime1Right112 = 6113;
        internal const short Slime1Right122 = 6114;
        internal const short Slime1Right132 = 6115;
        internal const short Slime1Right142 = 6116;
        internal const short Slime1Right152 = 6117;
        internal const short Slime1Right162 = 6118;
        internal const short Slime1Right01 = 6119;
        internal const short Slime1Right11 = 6120;
        internal const short Slime1Right21 = 6121;
        internal const short Slime1Right31 = 6122;
        internal const short Slime1Right41 = 6123;
        internal const short Slime1Right51 = 6124;
        internal const short Slime1Right61 = 6125;
        internal const short Slime1Right71 = 6126;
        internal const short Slime1Right81 = 6127;
        internal const short Slime1Right91 = 6128;
        internal const short Slime1Right101 = 6129;
        internal const short Slime1Right111 = 6130;
        internal const short Slime1Right121 = 6131;
        internal const short Slime1Right131 = 6132;
        internal const short Slime1Right141 = 6133;
        internal const short Slime1Right151 = 6134;
        internal const short Slime1Right161 = 6135;
        /// <summary>
        /// Slime1Wobble0 to Slime1Wobble24 are 25 frames at 6136 to 6160, offset 136 from
        /// Slime1Up02.
        /// </summary>
        internal const short Slime1Wobble0 = 6136;
        internal const short Slime1Wobble1 = 6137;
        internal const short Slime1Wobble2 = 6138;
        internal const short Slime1Wobble3 = 6139;
        internal const short Slime1Wobble4 = 6140;
        internal const short Slime1Wobble5 = 6141;
        internal const short Slime1Wobble6 = 6142;
        internal const short Slime1Wobble7 = 6143;
        internal const short Slime1Wobble8 = 6144;
        internal const short Slime1Wobble9 = 6145;
        internal const short Slime1Wobble10 = 6146;
        internal const short Slime1Wobble11 = 6147;
        internal const short Slime1Wobble12 = 6148;
        internal const short Slime1Wobble13 = 6149;
        internal const short Slime1Wobble14 = 6150;
        internal const short Slime1Wobble15 = 6151;
        internal const short Slime1Wobble16 = 6152;
        internal const short Slime1Wobble17 = 6153;
        internal const short Slime1Wobble18 = 6154;
        internal const short Slime1Wobble19 = 6155;
        internal const short Slime1Wobble20 = 6156;
        internal const short Slime1Wobble21 = 6157;
        internal const short Slime1Wobble22 = 6158;
        internal const short Slime1Wobble23 = 6159;
        internal const short Slime1Wobble24 = 6160;

        /* Slime2 */
        internal const short Slime2Up02 = 6161;
        /// <summary>
        /// Slime2 starts directly at 6161, after Slime1Wobble24, rather than at a round hundred.
        /// Its direction blocks use Slime1's layout, so for those names Slime2 = Slime1 + 161:
        /// Slime2Left101 = 6095 + 161 = 6256.
        /// </summary>
        internal const short Slime2Up12 = 6162;
        internal const short Slime2Up22 = 6163;
        internal const short Slime2Up32 = 6164;
        internal const short Slime2Up42 = 6165;
        internal const short Slime2Up52 = 6166;
        internal const short Slime2Up62 = 6167;
        internal const short Slime2Up72 = 6168;
        internal const short Slime2Up82 = 6169;
        internal const short Slime2Up92 = 6170;
        internal const short Slime2Up102 = 6171;
        internal const short Slime2Up112 = 6172;
        internal const short Slime2Up122 = 6173;
        internal const short Slime2Up132 = 6174;
        internal const short Slime2Up142 = 6175;
        internal const short Slime2Up152 = 6176;
        internal const short Slime2Up162 = 6177;
        internal const short Slime2Up01 = 6178;
        internal const short Slime2Up11 = 6179;
        internal const short Slime2Up21 = 6180;
        internal const short Slime2Up31 = 6181;
        internal const short Slime2Up41 = 6182;
        internal const short Slime2Up51 = 6183;
        internal const short Slime2Up61 = 6184;
        internal const short Slime2Up71 = 6185;
        internal const short Slime2Up81 = 6186;
        internal const short Slime2Up91 = 6187;
        internal const short Slime2Up101 = 6188;
        internal const short Slime2Up111 = 6189;
        internal const short Slime2Up121 = 6190;
        internal const short Slime2Up131 = 6191;
        internal const short Slime2Up141 = 6192;
        internal const short Slime2Up151 = 6193;
        internal const short Slime2Up161 = 6194;
        internal const short Slime2Down02 = 6195;
        internal const short Slime2Down12 = 6196;
        internal const short Slime2Down22 = 6197;
        internal const short Slime2Down32 = 6198;
        internal const short Slime2Down42 = 6199;
        internal const short Slime2Down52 = 6200;
        internal const short Slime2Down62 = 6201;
        internal const short Slime2Down72 = 6202;
        internal const short Slime2Down82 = 6203;
        internal const short Slime2Down92 = 6204;
        internal const short Slime2Down102 = 6205;
        internal const short Slime2Down112 = 6206;
        internal const short Slime2Down122 = 6207;
        internal const short Slime2Down132 = 6208;
        internal const short Slime2Down142 = 6209;
        internal const short Slime2Down152 = 6210;
        internal const short Slime2Down162 = 6211;
        internal const short Slime2Down01 = 6212;
        internal const short Slime2Down11 = 6213;
        internal const short Slime2Down21 = 6214;
        internal const short Slime2Down31 = 6215;
        internal const short Slime2Down41 = 6216;
        internal const short Slime2Down51 = 6217;
        internal const short Slime2Down61 = 6218;
        internal const short Slime2Down71 = 6219;
        internal const short Slime2Down81 = 6220;
        internal const short Slime2Down91 = 6221;
        internal const short Slime2Down101 = 6222;
        internal const short Slime2Down111 = 6223;
        internal const short Slime2Down121 = 6224;
        internal const short Slime2Down131 = 6225;
        internal const short Slime2Down141 = 6226;
        internal const short Slime2Down151 = 6227;
        internal const short Slime2Down161 = 6228;
        internal const short Slime2Left02 = 6229;
        internal const short Slime2Left12 = 6230;
        internal const short Slime2Left22 = 6231;
        internal const short Slime2Left32 = 6232;
        internal const short Slime2Left42 = 6233;
        internal const short Slime2Left52 = 6234;
        internal const short Slime2Left62 = 6235;
        internal const short Slime2Left72 = 6236;
        internal const short Slime2Left82 = 6237;
        internal const short Slime2Left92 = 6238;
        internal const short Slime2Left102 = 6239;
        internal const short Slime2Left112 = 6240;
        internal const short Slime2Left122 = 6241;
        internal const short Slime2Left132 = 6242;
        internal const short Slime2Left142 = 6243;
        internal const short Slime2Left152 = 6244;
        internal const short Slime2Left162 = 6245;
        internal const short Slime2Left01 = 6246;
        internal const short Slime2Left11 = 6247;
        internal const short Slime2Left21 = 6248;
        internal const short Slime2Left31 = 6249;
        internal const short Slime2Left41 = 6250;
        internal const short Slime2Left51 = 6251;
        internal const short Slime2Left61 = 6252;
        internal const short Slime2Left71 = 6253;
        internal const short Slime2Left81 = 6254;
        internal const short Slime2Left91 = 6255;
        internal const short Slime2Left101 = 6256;
        internal const short Slime2Left111 = 6257;
        internal const short Slime2Left121 = 6258;
        internal const short Slime2Left131 = 6259;
        internal const short Slime2Left141 = 6260;
        internal const short Slime2Left151 = 6261;
        internal const short Slime2Left161 = 6262;
        internal const short Slime2Right02 = 6263;
        internal const short Slime2Right12 = 6264;
        internal const short Slime2Right22 = 6265;
        internal const short Slime2Right32 = 6266;
        internal const short Slime2Right42 = 6267;
        internal const short Slime2Right52 = 6268;
        internal const short Slime2Right62 = 6269;
        internal const short Slime2Right72 = 6270;
        internal const short Slime2Right82 = 6271;
        internal const short Slime2Right92 = 6272;
        internal const short Slime2Right102 = 6273;
        internal const short Slime2Right112 = 6274;
        internal const short Slime2Right122 = 6275;
        internal const short Slime2Right132 = 6276;
        internal const short Slime2Right142 = 6277;
        internal const short Slime2Right152 = 6278;
        internal const short Slime2Right162 = 6279;
        internal const short Slime2Right01 = 6280;
        internal const short Slime2Right11 = 6281;
        internal const short Slime2Right21 = 6282;
        internal const short Slime2Right31 = 6283;
        internal const short Slime2Right41 = 6284;
        internal const short Slime2Right51 = 6285;
        internal const short Slime2Right61 = 6286;
        internal const short Slime2Right71 = 6287;
        internal const short Slime2Right81 = 6288;
        internal const short Slime2Right91 = 6289;
        internal const short Slime2Right101 = 6290;
        internal const short Slime2Right111 = 6291;
        internal const short Slime2Right121 = 6292;
        internal const short Slime2Right131 = 6293;
        internal const short Slime2Right141 = 6294;
        internal const short Slime2Right151 = 6295;
        internal const short Slime2Right161 = 6296;
        /// <summary>
        /// Unlike Slime1, Slime2 has Wait runs after its direction blocks, in Up, Down, Left, Right
        /// order from 6297, like the Eater's Wait runs.
        /// </summary>
        internal const short Slime2WaitUp0 = 6297;
        internal const short Slime2WaitUp1 = 6298;
        internal const short Slime2WaitUp2 = 6299;
        internal const short Slime2WaitUp3 = 6300;
        internal const short Slime2WaitUp4 = 6301;
        internal const short Slime2WaitUp5 = 6302;
        internal const short Slime2WaitUp6 = 6303;
        internal const short Slime2WaitUp7 = 6304;
        internal const short Slime2WaitUp8 = 6305;
        internal const short Slime2WaitDown0 = 6306;
        internal const short Slime2WaitDown1 = 6307;
        internal const short Slime2WaitDown2 = 6308;
        internal const short Slime2WaitDown3 = 6309;
        internal const short Slime2WaitDown4 = 6310;
        internal const short Slime2WaitDown5 = 6311;
        internal const short Slime2WaitDown6 = 6312;
        internal const short Slime2WaitDown7 = 6313;
        internal const short Slime2WaitDown8 = 6314;
        internal const short Slime2WaitLeft0 = 6315;
        internal const short Slime2WaitLeft1 = 6316;
        internal const short Slime2WaitLeft2 = 6317;
        internal const short Slime2WaitLeft3 = 6318;
        internal const short Slime2WaitLeft4 = 6319;
        /// <summary>
        /// Slime2WaitLeft5 and Slime2WaitLeft6 hold 6318 and 6319, which are also Slime2WaitLeft3
        /// and Slime2WaitLeft4, the same pattern as EaterWaitLeft. The nine Left names thus span
        /// seven numbers, 6315 to 6321, Slime2WaitRight0 follows at 6322, and the paired names
        /// cannot both be case labels in one switch.
        /// </summary>
        internal const short Slime2WaitLeft5 = 6318;
        internal const short Slime2WaitLeft6 = 6319;
        internal const short Slime2WaitLeft7 = 6320;
        internal const short Slime2WaitLeft8 = 6321;
        internal const short Slime2WaitRight0 = 6322;
        internal const short Slime2WaitRight1 = 6323;
        internal const short Slime2WaitRight2 = 6324;
        internal const short Slime2WaitRight3 = 6325;
        internal const short Slime2WaitRight4 = 6326;
        internal const short Slime2WaitRight5 = 6327;
        internal const short Slime2WaitRight6 = 6328;
        internal const short Slime2WaitRight7 = 6329;
        internal const short Slime2WaitRight8 = 6330;
        /// <summary>
        /// Slime2Wobble0 to 24 at 6331 to 6355 match Slime1Wobble's 25 frames, but 195 apart rather
        /// than 161, because the Wait runs add 34 distinct values, four runs of nine less the two
        /// shared Left values: 161 + 34 = 195.
        /// </summary>
        internal const short Slime2Wobble0 = 6331;
        internal const short Slime2Wobble1 = 6332;
        internal const short Slime2Wobble2 = 6333;
        internal const short Slime2Wobble3 = 6334;
        internal const short Slime2Wobble4 = 6335;
        internal const short Slime2Wobble5 = 6336;
        internal const short Slime2Wobble6 = 6337;
        internal const short Slime2Wobble7 = 6338;
        internal const short Slime2Wobble8 = 6339;
        internal const short Slime2Wobble9 = 6340;
        internal const short Slime2Wobble10 = 6341;
        internal const short Slime2Wobble11 = 6342;
        internal const short Slime2Wobble12 = 6343;
        internal const short Slime2Wobble13 = 6344;
        internal const short Slime2Wobble14 = 6345;
        internal const short Slime2Wobble15 = 6346;
        internal const short Slime2Wobble16 = 6347;
        internal const short Slime2Wobble17 = 6348;
        internal const short Slime2Wobble18 = 6349;
        internal const short Slime2Wobble19 = 6350;
        internal const short Slime2Wobble20 = 6351;
        internal const short Slime2Wobble21 = 6352;
        internal const short Slime2Wobble22 = 6353;
        internal const short Slime2Wobble23 = 6354;
        internal const short Slime2Wobble24 = 6355;
        /// <summary>
        /// Slime1Boulder0 to 6 sit inside the Slime2 range at 6356, after Slime2Wobble24, not with
        /// Slime1; Slime2Boulder0 to 6 follow seven higher at 6363 to 6369.
        /// </summary>
        internal const short Slime1Boulder0 = 6356;
        internal const short Slime1Boulder1 = 6357;
        internal const short Slime1Boulder2 = 6358;
        internal const short Slime1Boulder3 = 6359;
        internal const short Slime1Boulder4 = 6360;
        internal const short Slime1Boulder5 = 6361;
        internal const short Slime1Boulder6 = 6362;
        internal const short Slime2Boulder0 = 6363;
        internal const short Slime2Boulder1 = 6364;
        internal const short Slime2Boulder2 = 6365;
        internal const short Slime2Boulder3 = 6366;
        internal const short Slime2Boulder4 = 6367;
        internal const short Slime2Boulder5 = 6368;
        internal const short Slime2Boulder6 = 6369;

        /* GateColor */
        internal const short SwitchGateOpen = 6500;
        /// <summary>
        /// SwitchGateOpen and SwitchGateClosed are single values at 6500 and 6501; GateOpen0 to 8
        /// and GateClosed0 to 8 follow, so GateClosedN = GateOpenN + 9. The TimeGate set repeats
        /// these 22 higher: TimeGateOpen 6522 = SwitchGateOpen + 22, TimeGateOpen0 6524 = GateOpen0
        /// + 22, TimeGateClosed8 6541 = GateClosed8 + 22.
        /// </summary>
        internal const short SwitchGateClosed = 6501;
        internal const short GateOpen0 = 6502;
        internal const short GateOpen1 = 6503;
        internal const short GateOpen2 = 6504;
        internal const short GateOpen3 = 6505;
        internal const short GateOpen4 = 6506;
        internal const short GateOpen5 = 6507;
        internal const short GateOpen6 = 6508;
        internal const short GateOpen7 = 6509;
        internal const short GateOpen8 = 6510;
        internal const short GateClosed0 = 6511;
        internal const short GateClosed1 = 6512;
        internal const short GateClosed2 = 6513;
        internal const short GateClosed3 = 6514;
        internal const short GateClosed4 = 6515;
        internal const short GateClosed5 = 6516;
        internal const short GateClosed6 = 6517;
        internal const short GateClosed7 = 6518;
        internal const short GateClosed8 = 6519;
        /// <summary>
        /// GateSwitchUp and GateSwitchDown at 6520 and 6521 have no TimeGate counterpart; adding 22
        /// to them lands on BeltgSwitchUp and BeltgSwitchMid.
        /// </summary>
        internal const short GateSwitchUp = 6520;
        internal const short GateSwitchDown = 6521;
        /// <summary>
        /// TimeGateOpen and TimeGateClosed are the single values; the numbered TimeGateOpen0 to 8
        /// and TimeGateClosed0 to 8 follow, TimeGateClosedN = TimeGateOpenN + 9.
        /// </summary>
        internal const short TimeGateOpen = 6522;
        internal const short TimeGateClosed = 6523;
        internal const short TimeGateOpen0 = 6524;
        internal const short TimeGateOpen1 = 6525;
        internal const short TimeGateOpen2 = 6526;
        internal const short TimeGateOpen3 = 6527;
        internal const short TimeGateOpen4 = 6528;
        internal const short TimeGateOpen5 = 6529;
        internal const short TimeGateOpen6 = 6530;
        internal const short TimeGateOpen7 = 6531;
        internal const short TimeGateOpen8 = 6532;
        internal const short TimeGateClosed0 = 6533;
        internal const short TimeGateClosed1 = 6534;
        internal const short TimeGateClosed2 = 6535;
        internal const short TimeGateClosed3 = 6536;
        internal const short TimeGateClosed4 = 6537;
        internal const short TimeGateClosed5 = 6538;
        internal const short TimeGateClosed6 = 6539;
        internal const short TimeGateClosed7 = 6540;
        internal const short TimeGateClosed8 = 6541;
        /// <summary>
        /// Belt switch positions come in threes, Up, Mid, Down, for colours g, r, b, y, so a switch
        /// value is 6542 + 3 × colour + position with g 0, r 1, b 2, y 3 and Up 0, Mid 1, Down 2:
        /// BeltbSwitchDown = 6542 + 6 + 2 = 6550.
        /// </summary>
        internal const short BeltgSwitchUp = 6542;
        internal const short BeltgSwitchMid = 6543;
        internal const short BeltgSwitchDown = 6544;
        internal const short BeltrSwitchUp = 6545;
        internal const short BeltrSwitchMid = 6546;
        internal const short BeltrSwitchDown = 6547;
        internal const short BeltbSwitchUp = 6548;
        internal const short BeltbSwitchMid = 6549;
        internal const short BeltbSwitchDown = 6550;
        internal const short BeltySwitchUp = 6551;
        internal const short BeltySwitchMid = 6552;
        internal const short BeltySwitchDown = 6553;

        /* Beltg */
        internal const short Beltg0 = 6700;
        /// <summary>
        /// Each belt colour has a 100-wide block in the same g, r, b, y order as the switches, at
        /// 6700, 6800, 6900 and 7000. Inside, plain frames 0 to 8 come first, then Left at +9 and
        /// Right at +18, so BeltrRight4 = 6800 + 18 + 4 = 6822.
        /// </summary>
        internal const short Beltg1 = 6701;
        internal const short Beltg2 = 6702;
        internal const short Beltg3 = 6703;
        internal const short Beltg4 = 6704;
        internal const short Beltg5 = 6705;
        internal const short Beltg6 = 6706;
        internal const short Beltg7 = 6707;
        internal const short Beltg8 = 6708;
        internal const short BeltgLeft0 = 6709;
        internal const short BeltgLeft1 = 6710;
        internal const short BeltgLeft2 = 6711;
        internal const short BeltgLeft3 = 6712;
        internal const short BeltgLeft4 = 6713;
        internal const short BeltgLeft5 = 6714;
        internal const short BeltgLeft6 = 6715;
        internal const short BeltgLeft7 = 6716;
        internal const short BeltgLeft8 = 6717;
        internal const short BeltgRight0 = 6718;
        internal const short BeltgRight1 = 6719;
        internal const short BeltgRight2 = 6720;
        internal const short BeltgRight3 = 6721;
        internal const short BeltgRight4 = 6722;
        internal const short BeltgRight5 = 6723;
        internal const short BeltgRight6 = 6724;
        internal const short BeltgRight7 = 6725;
        internal const short BeltgRight8 = 6726;

        /* Beltr */
        internal const short Beltr0 = 6800;
        /// <summary>
        /// Beltr repeats Beltg 100 higher for every name: BeltrLeft3 = BeltgLeft3 + 100 = 6712 +
        /// 100 = 6812.
        /// </summary>
        internal const short Beltr1 = 6801;
        internal const short Beltr2 = 6802;
        internal const short Beltr3 = 6803;
        internal const short Beltr4 = 6804;
        internal const short Beltr5 = 6805;
        internal const short Beltr6 = 6806;
        internal const short Beltr7 = 6807;
        internal const short Beltr8 = 6808;
        internal const short BeltrLeft0 = 6809;
        internal const short BeltrLeft1 = 6810;
        internal const short BeltrLeft2 = 6811;
        internal const short BeltrLeft3 = 6812;
        internal const short BeltrLeft4 = 6813;
        internal const short BeltrLeft5 = 6814;
        internal const short BeltrLeft6 = 6815;
        internal const short BeltrLeft7 = 6816;
        internal const short BeltrLeft8 = 6817;
        internal const short BeltrRight0 = 6818;
        internal const short BeltrRight1 = 6819;
        internal const short BeltrRight2 = 6820;
        internal const short BeltrRight3 = 6821;
        internal const short BeltrRight4 = 6822;
        internal const short BeltrRight5 = 6823;
        internal const short BeltrRight6 = 6824;
        internal const short BeltrRight7 = 6825;
        internal const short BeltrRight8 = 6826;

        /* Beltb */
        internal const short Beltb0 = 6900;
        /// <summary>
        /// Beltb values are Beltg values + 200; the block ends at 6926, and 6927 to 6999 carry no
        /// names before Belty.
        /// </summary>
        internal const short Beltb1 = 6901;
        internal const short Beltb2 = 6902;
        internal const short Beltb3 = 6903;
        internal const short Beltb4 = 6904;
        internal const short Beltb5 = 6905;
        internal const short Beltb6 = 6906;
        internal const short Beltb7 = 6907;
        internal const short Beltb8 = 6908;
        internal const short BeltbLeft0 = 6909;
        internal const short BeltbLeft1 = 6910;
        internal const short BeltbLeft2 = 6911;
        internal const short BeltbLeft3 = 6912;
        internal const short BeltbLeft4 = 6913;
        internal const short BeltbLeft5 = 6914;
        internal const short BeltbLeft6 = 6915;
        internal const short BeltbLeft7 = 6916;
        internal const short BeltbLeft8 = 6917;
        internal const short BeltbRight0 = 6918;
        internal const short BeltbRight1 = 6919;
        internal const short BeltbRight2 = 6920;
        internal const short BeltbRight3 = 6921;
        internal const short BeltbRight4 = 6922;
        internal const short BeltbRight5 = 6923;
        internal const short BeltbRight6 = 6924;
        internal const short BeltbRight7 = 6925;
        internal const short BeltbRight8 = 6926;

        /* Belty */
        internal const short Belty0 = 7000;
        /// <summary>
        /// Belty values are Beltg values + 300, so each colour's base is 6700 + 100 × colour with
        /// the g 0, r 1, b 2, y 3 index that the switch runs also use.
        /// </summary>
        internal const short Belty1 = 7001;
        internal const short Belty2 = 7002;
        internal const short Belty3 = 7003;
        internal const short Belty4 = 7004;
        internal const short Belty5 = 7005;
        internal const short Belty6 = 7006;
        internal const short Belty7 = 7007;
        internal const short Belty8 = 7008;
        internal const short BeltyLeft0 = 7009;
        internal const short BeltyLeft1 = 7010;
        internal const short BeltyLeft2 = 7011;
        internal const short BeltyLeft3 = 7012;
        internal const short BeltyLeft4 = 7013;
        internal const short BeltyLeft5 = 7014;
        internal const short BeltyLeft6 = 7015;
        internal const short BeltyLeft7 = 7016;
        internal const short BeltyLeft8 = 7017;
        internal const short BeltyRight0 = 7018;
        internal const short BeltyRight1 = 7019;
        internal const short BeltyRight2 = 7020;
        internal const short BeltyRight3 = 7021;
        internal const short BeltyRight4 = 7022;
        internal const short BeltyRight5 = 7023;
        internal const short BeltyRight6 = 7024;
        internal const short BeltyRight7 = 7025;
        internal const short BeltyRight8 = 7026;

        /* Earth2 */
        internal const short EarthGet0 = 7100;
        /// <summary>
        /// EarthGet0 to 8 at 7100 and GrassGet0 to 8 at 7200 are 100 apart, so GrassGetN =
        /// EarthGetN + 100.
        /// </summary>
        internal const short EarthGet1 = 7101;
        internal const short EarthGet2 = 7102;
        internal const short EarthGet3 = 7103;
        internal const short EarthGet4 = 7104;
        internal const short EarthGet5 = 7105;
        internal const short EarthGet6 = 7106;
        internal const short EarthGet7 = 7107;
        internal const short EarthGet8 = 7108;

        /* Grass2 */
        internal const short GrassGet0 = 7200;
        internal const short GrassGet1 = 7201;
        internal const short GrassGet2 = 7202;
        internal const short GrassGet3 = 7203;
        internal const short GrassGet4 = 7204;
        internal const short GrassGet5 = 7205;
        internal const short GrassGet6 = 7206;
        internal const short GrassGet7 = 7207;
        internal const short GrassGet8 = 7208;
        /// <summary>
        /// GrassGrow0 to 8 follow GrassGet directly at 7209 to 7217, GrassGrowN = GrassGetN + 9;
        /// Earth has no matching run.
        /// </summary>
        internal const short GrassGrow0 = 7209;
        internal const short GrassGrow1 = 7210;
        internal const short GrassGrow2 = 7211;
        internal const short GrassGrow3 = 7212;
        internal const short GrassGrow4 = 7213;
        internal const short GrassGrow5 = 7214;
        internal const short GrassGrow6 = 7215;
        internal const short GrassGrow7 = 7216;
        internal const short GrassGrow8 = 7217;

        /* WallX */
        internal const short WallLR0 = 7300;
        /// <summary>
        /// WallLR, WallRL, WallUD and WallDU hold frames 0 to 8 at 7300, 7309, 7318 and 7327; the
        /// single WallUDLR at 7336 follows, then one-letter runs L, R, U and D.
        /// </summary>
        internal const short WallLR1 = 7301;
        internal const short WallLR2 = 7302;
        internal const short WallLR3 = 7303;
        internal const short WallLR4 = 7304;
        internal const short WallLR5 = 7305;
        internal const short WallLR6 = 7306;
        internal const short WallLR7 = 7307;
        internal const short WallLR8 = 7308;
        internal const short WallRL0 = 7309;
        internal const short WallRL1 = 7310;
        internal const short WallRL2 = 7311;
        internal const short WallRL3 = 7312;
        internal const short WallRL4 = 7313;
        internal const short WallRL5 = 7314;
        internal const short WallRL6 = 7315;
        internal const short WallRL7 = 7316;
        internal const short WallRL8 = 7317;
        internal const short WallUD0 = 7318;
        internal const short WallUD1 = 7319;
        internal const short WallUD2 = 7320;
        internal const short WallUD3 = 7321;
        internal const short WallUD4 = 7322;
        internal const short WallUD5 = 7323;
        internal const short WallUD6 = 7324;
        internal const short WallUD7 = 7325;
        internal const short WallUD8 = 7326;
        internal const short WallDU0 = 7327;
        internal const short WallDU1 = 7328;
        internal const short WallDU2 = 7329;
        internal const short WallDU3 = 7330;
        internal const short WallDU4 = 7331;
        internal const short WallDU5 = 7332;
        internal const short WallDU6 = 7333;
        internal const short WallDU7 = 7334;
        internal const short WallDU8 = 7335;
        /// <summary>
        /// WallUDLR is one value, not nine; it shifts the one-letter runs to offset 37, so WallLN =
        /// 7337 + N, WallRN = 7346 + N, WallUN = 7355 + N and WallDN = 7364 + N. WallU4 = 7359.
        /// </summary>
        internal const short WallUDLR = 7336;
        internal const short WallL0 = 7337;
        internal const short WallL1 = 7338;
        internal const short WallL2 = 7339;
        internal const short WallL3 = 7340;
        internal const short WallL4 = 7341;
        internal const short WallL5 = 7342;
        internal const short WallL6 = 7343;
        internal const short WallL7 = 7344;
        internal const short WallL8 = 7345;
        internal const short WallR0 = 7346;
        internal const short WallR1 = 7347;
        internal const short WallR2 = 7348;
        internal const short WallR3 = 7349;
        internal const short WallR4 = 7350;
        internal const short WallR5 = 7351;
        internal const short WallR6 = 7352;
        internal const short WallR7 = 7353;
        internal const short WallR8 = 7354;
        internal const short WallU0 = 7355;
        internal const short WallU1 = 7356;
        internal const short WallU2 = 7357;
        internal const short WallU3 = 7358;
        internal const short WallU4 = 7359;
        internal const short WallU5 = 7360;
        internal const short WallU6 = 7361;
        internal const short WallU7 = 7362;
        internal const short WallU8 = 7363;
        internal const short WallD0 = 7364;
        internal const short WallD1 = 7365;
        internal const short WallD2 = 7366;
        internal const short WallD3 = 7367;
        internal const short WallD4 = 7368;
        internal const short WallD5 = 7369;
        internal const short WallD6 = 7370;
        internal const short WallD7 = 7371;
        internal const short WallD8 = 7372;

        /* SteelX */
        internal const short SteelLR0 = 7500;
        /// <summary>
        /// Steel repeats the Wall layout 200 higher for every name, including the single SteelUDLR
        /// at 7536: SteelU4 = WallU4 + 200 = 7559.
        /// </summary>
        internal const short SteelLR1 = 7501;
        internal const short SteelLR2 = 7502;
        internal const short SteelLR3 = 7503;
        internal const short SteelLR4 = 7504;
        internal const short SteelLR5 = 7505;
        internal const short SteelLR6 = 7506;
        internal const short SteelLR7 = 7507;
        internal const short SteelLR8 = 7508;
        internal const short SteelRL0 = 7509;
        internal const short SteelRL1 = 7510;
        internal const short SteelRL2 = 7511;
        internal const short SteelRL3 = 7512;
        internal const short SteelRL4 = 7513;
        internal const short SteelRL5 = 7514;
        internal const short SteelRL6 = 7515;
        internal const short SteelRL7 = 7516;
        internal const short SteelRL8 = 7517;
        internal const short SteelUD0 = 7518;
        internal const short SteelUD1 = 7519;
        internal const short SteelUD2 = 7520;
        internal const short SteelUD3 = 7521;
        internal const short SteelUD4 = 7522;
        internal const short SteelUD5 = 7523;
        internal const short SteelUD6 = 7524;
        internal const short SteelUD7 = 7525;
        internal const short SteelUD8 = 7526;
        internal const short SteelDU0 = 7527;
        internal const short SteelDU1 = 7528;
        internal const short SteelDU2 = 7529;
        internal const short SteelDU3 = 7530;
        internal const short SteelDU4 = 7531;
        internal const short SteelDU5 = 7532;
        internal const short SteelDU6 = 7533;
        internal const short SteelDU7 = 7534;
        internal const short SteelDU8 = 7535;
        internal const short SteelUDLR = 7536;
        internal const short SteelL0 = 7537;
        internal const short SteelL1 = 7538;
        internal const short SteelL2 = 7539;
        internal const short SteelL3 = 7540;
        internal const short SteelL4 = 7541;
        internal const short SteelL5 = 7542;
        internal const short SteelL6 = 7543;
        internal const short SteelL7 = 7544;
        internal const short SteelL8 = 7545;
        internal const short SteelR0 = 7546;
        internal const short SteelR1 = 7547;
        internal const short SteelR2 = 7548;
        internal const short SteelR3 = 7549;
        internal const short SteelR4 = 7550;
        internal const short SteelR5 = 7551;
        internal const short SteelR6 = 7552;
        internal const short SteelR7 = 7553;
        internal const short SteelR8 = 7554;
        internal const short SteelU0 = 7555;
        internal const short SteelU1 = 7556;
        internal const short SteelU2 = 7557;
        internal const short SteelU3 = 7558;
        internal const short SteelU4 = 7559;
        internal const short SteelU5 = 7560;
        internal const short SteelU6 = 7561;
        internal const short SteelU7 = 7562;
        internal const short SteelU8 = 7563;
        internal const short SteelD0 = 7564;
        internal const short SteelD1 = 7565;
        internal const short SteelD2 = 7566;
        internal const short SteelD3 = 7567;
        internal const short SteelD4 = 7568;
        internal const short SteelD5 = 7569;
        internal const short SteelD6 = 7570;
        internal const short SteelD7 = 7571;
        internal const short SteelD8 = 7572;

        /* ShieldCoin */
        internal const short ShieldCoin = 7700;
        /// <summary>
        /// ShieldCoin and ExtraTimeCoin are single values at 7700 and 7701; CoinGet0 to 8 start a
        /// new hundred at 7800, CoinGetN = 7800 + N.
        /// </summary>
        internal const short ExtraTimeCoin = 7701;
        internal const short CoinGet0 = 7800;
        internal const short CoinGet1 = 7801;
        internal const short CoinGet2 = 7802;
        internal const short CoinGet3 = 7803;
        internal const short CoinGet4 = 7804;
        internal const short CoinGet5 = 7805;
        internal const short CoinGet6 = 7806;
        internal const short CoinGet7 = 7807;
        internal const short CoinGet8 = 7808;
        /// <summary>
        /// KeyRedGet to KeySkullGet and then HammerGet follow CoinGet in runs of nine in red,
        /// yellow, blue, green, white, skull order: KeyXGet0 = 7809 + 9 × index with red 0 to skull
        /// 5, so KeySkullGet0 = 7854, and HammerGet0 = 7809 + 54 = 7863.
        /// </summary>
        internal const short KeyRedGet0 = 7809;
        internal const short KeyRedGet1 = 7810;
        internal const short KeyRedGet2 = 7811;
        internal const short KeyRedGet3 = 7812;
        internal const short KeyRedGet4 = 7813;
        internal const short KeyRedGet5 = 7814;
        internal const short KeyRedGet6 = 7815;
        internal const short KeyRedGet7 = 7816;
        internal const short KeyRedGet8 = 7817;
        internal const short KeyYellowGet0 = 7818;
        internal const short KeyYellowGet1 = 7819;
        internal const short KeyYellowGet2 = 7820;
        internal const short KeyYellowGet3 = 7821;
        internal const short KeyYellowGet4 = 7822;
        internal const short KeyYellowGet5 = 7823;
        internal const short KeyYellowGet6 = 7824;
        internal const short KeyYellowGet7 = 7825;
        internal const short KeyYellowGet8 = 7826;
        internal const short KeyBlueGet0 = 7827;
        internal const short KeyBlueGet1 = 7828;
        internal const short KeyBlueGet2 = 7829;
        internal const short KeyBlueGet3 = 7830;
        internal const short KeyBlueGet4 = 7831;
        internal const short KeyBlueGet5 = 7832;
        internal const short KeyBlueGet6 = 7833;
        internal const short KeyBlueGet7 = 7834;
        internal const short KeyBlueGet8 = 7835;
        internal const short KeyGreenGet0 = 7836;
        internal const short KeyGreenGet1 = 7837;
        internal const short KeyGreenGet2 = 7838;
        internal const short KeyGreenGet3 = 7839;
        internal const short KeyGreenGet4 = 7840;
        internal const short KeyGreenGet5 = 7841;
        internal const short KeyGreenGet6 = 7842;
        internal const short KeyGreenGet7 = 7843;
        internal const short KeyGreenGet8 = 7844;
        internal const short KeyWhiteGet0 = 7845;
        internal const short KeyWhiteGet1 = 7846;
        internal const short KeyWhiteGet2 = 7847;
        internal const short KeyWhiteGet3 = 7848;
        internal const short KeyWhiteGet4 = 7849;
        internal const short KeyWhiteGet5 = 7850;
        internal const short KeyWhiteGet6 = 7851;
        internal const short KeyWhiteGet7 = 7852;
        internal const short KeyWhiteGet8 = 7853;
        internal const short KeySkullGet0 = 7854;
        internal const short KeySkullGet1 = 7855;
        internal const short KeySkullGet2 = 7856;
        internal const short KeySkullGet3 = 7857;
        internal const short KeySkullGet4 = 7858;
        internal const short KeySkullGet5 = 7859;
        internal const short KeySkullGet6 = 7860;
        internal const short KeySkullGet7 = 7861;
        internal const short KeySkullGet8 = 7862;
        internal const short HammerGet0 = 7863;
        internal const short HammerGet1 = 7864;
        internal const short HammerGet2 = 7865;
        internal const short HammerGet3 = 7866;
        internal const short HammerGet4 = 7867;
        internal const short HammerGet5 = 7868;
        internal const short HammerGet6 = 7869;
        internal const short HammerGet7 = 7870;
        internal const short HammerGet8 = 7871;

        /* Mine2 */
        internal const short Mine2 = 8000;
        /// <summary>
        /// Mine2 is 8000 and Mine2Explo0 to 6 are 8001 to 8007, so Mine2ExploN = Mine2 + 1 + N; the
        /// object Mine at 20315 and the MineUDRL forms are separate numbers.
        /// </summary>
        internal const short Mine2Explo0 = 8001;
        internal const short Mine2Explo1 = 8002;
        internal const short Mine2Explo2 = 8003;
        internal const short Mine2Explo3 = 8004;
        internal const short Mine2Explo4 = 8005;
        internal const short Mine2Explo5 = 8006;
        internal const short Mine2Explo6 = 8007;

        /* LightBarrier */
        internal const short LightBarriergU = 8100;
        /// <summary>
        /// Each light colour has seven values, barrier U, D, L, R, then LR, UD and the
        /// doubled-letter UDLR, in g, y, r, b order at 8100, 8107, 8114 and 8121. That order
        /// differs from the r, y, b, g of FoundLight, SpecialLight and the switches at 22000, so
        /// one of those colour indices cannot serve as a multiplier here without remapping.
        /// LightBarrierrL = 8114 + 2 = 8116.
        /// </summary>
        internal const short LightBarriergD = 8101;
        internal const short LightBarriergL = 8102;
        internal const short LightBarriergR = 8103;
        internal const short LightgLR = 8104;
        internal const short LightgUD = 8105;
        internal const short LightggUDLR = 8106;
        internal const short LightBarrieryU = 8107;
        internal const short LightBarrieryD = 8108;
        internal const short LightBarrieryL = 8109;
        internal const short LightBarrieryR = 8110;
        internal const short LightyLR = 8111;
        internal const short LightyUD = 8112;
        internal const short LightyyUDLR = 8113;
        internal const short LightBarrierrU = 8114;
        internal const short LightBarrierrD = 8115;
        internal const short LightBarrierrL = 8116;
        internal const short LightBarrierrR = 8117;
        internal const short LightrLR = 8118;
        internal const short LightrUD = 8119;
        internal const short LightrrUDLR = 8120;
        internal const short LightBarrierbU = 8121;
        internal const short LightBarrierbD = 8122;
        internal const short LightBarrierbL = 8123;
        internal const short LightBarrierbR = 8124;
        internal const short LightbLR = 8125;
        internal const short LightbUD = 8126;
        internal const short LightbbUDLR = 8127;
        /// <summary>
        /// The last twelve values, 8128 to 8139, name each ordered pair of two different colours
        /// once, each next to its reverse: gy, yg, gr, rg, gb, bg, yr, ry, yb, by, rb, br. With the
        /// four doubled-letter entries inside the colour blocks, all sixteen ordered colour pairs
        /// have a name.
        /// </summary>
        internal const short LightgyUDLR = 8128;
        internal const short LightygUDLR = 8129;
        internal const short LightgrUDLR = 8130;
        internal const short LightrgUDLR = 8131;
        internal const short LightgbUDLR = 8132;
        internal const short LightbgUDLR = 8133;
        internal const short LightyrUDLR = 8134;
        internal const short LightryUDLR = 8135;
        internal const short LightybUDLR = 8136;
        internal const short LightbyUDLR = 8137;
        internal const short LightrbUDLR = 8138;
        internal const short LightbrUDLR = 8139;

        /* Tube */
        internal const short TubeLR = 8300;
        /// <summary>
        /// The tube names carry two letters at 8300 to 8305, three letters at 8306 to 8309 and four
        /// at 8310. They do not follow the missing-letter weights of the wall codes and the Earth
        /// and Grass blocks, so no sum of weights yields a tube value.
        /// </summary>
        internal const short TubeUD = 8301;
        internal const short TubeUL = 8302;
        internal const short TubeUR = 8303;
        internal const short TubeDL = 8304;
        internal const short TubeDR = 8305;
        internal const short TubeUDL = 8306;
        internal const short TubeUDR = 8307;
        internal const short TubeULR = 8308;
        internal const short TubeDLR = 8309;
        internal const short TubeUDLR = 8310;
        /// <summary>
        /// Acid is a single value in its own hundred at 8400; the object block has separate AcidD,
        /// AcidL, AcidR, AcidDL and AcidDR at 21300 to 21304.
        /// </summary>
        internal const short Acid = 8400;

        /* Replicator */
        internal const short ReplicatorrR = 8500;
        /// <summary>
        /// The R pieces of the four replicator colours live here at 8500 to 8503 in r, y, b, g
        /// order, while the UL, U, UR, L and Switch pieces are object numbers from 22100. Both
        /// ranges use the same colour order, so ReplicatorbR = 8500 + 2 and ReplicatorbUL = 22100 +
        /// 5 × 2.
        /// </summary>
        internal const short ReplicatoryR = 8501;
        internal const short ReplicatorbR = 8502;
        internal const short ReplicatorgR = 8503;
        /// <summary>
        /// ReplicatorItem0 to 8 follow directly at 8504 to 8512, ReplicatorItemN = 8504 + N.
        /// </summary>
        internal const short ReplicatorItem0 = 8504;
        internal const short ReplicatorItem1 = 8505;
        internal const short ReplicatorItem2 = 8506;
        internal const short ReplicatorItem3 = 8507;
        internal const short ReplicatorItem4 = 8508;
        internal const short ReplicatorItem5 = 8509;
        internal const short ReplicatorItem6 = 8510;
        internal const short ReplicatorItem7 = 8511;
        internal const short ReplicatorItem8 = 8512;

        /* New Grass */
        internal const short GrassUDRL = 8600;
        /// <summary>
        /// The Grass forms use the missing-letter weights, 1 for U, 2 for D, 4 for L and 8 for R,
        /// as offsets from GrassUDRL: GrassDL lacks U and R, 1 + 8 = 9, so it is 8609. Grass with
        /// every letter missing is 8615. This block sits in the animation range, while Earth's
        /// matching block is at 20100.
        /// </summary>
        internal const short GrassDRL = 8601;
        internal const short GrassURL = 8602;
        internal const short GrassRL = 8603;
        internal const short GrassUDR = 8604;
        internal const short GrassDR = 8605;
        internal const short GrassUR = 8606;
        internal const short GrassR = 8607;
        internal const short GrassUDL = 8608;
        internal const short GrassDL = 8609;
        internal const short GrassUL = 8610;
        internal const short GrassL = 8611;
        internal const short GrassUD = 8612;
        internal const short GrassD = 8613;
        internal const short GrassU = 8614;
        internal const short Grass = 8615;

        /* YingYang */
        internal const short YingYang = 8700;
        /// <summary>
        /// YingYang is 8700, YingYangCollect0 to 8 are 8701 to 8709 and YingYangMini0 to 8 are 8710
        /// to 8718, so YingYangMiniN = YingYangCollectN + 9.
        /// </summary>
        internal const short YingYangCollect0 = 8701;
        internal const short YingYangCollect1 = 8702;
        internal const short YingYangCollect2 = 8703;
        internal const short YingYangCollect3 = 8704;
        internal const short YingYangCollect4 = 8705;
        internal const short YingYangCollect5 = 8706;
        internal const short YingYangCollect6 = 8707;
        internal const short YingYangCollect7 = 8708;
        internal const short YingYangCollect8 = 8709;
        internal const short YingYangMini0 = 8710;
        internal const short YingYangMini1 = 8711;
        internal const short YingYangMini2 = 8712;
        internal const short YingYangMini3 = 8713;
        internal const short YingYangMini4 = 8714;
        internal const short YingYangMini5 = 8715;
        internal const short YingYangMini6 = 8716;
        internal const short YingYangMini7 = 8717;
        internal const short YingYangMini8 = 8718;

        /* Objects */
        internal const short Magic = 20000;
        /// <summary>
        /// Magic and Empty both equal 20000, the first object value, so a comparison against one
        /// also matches the other and a switch cannot list both as cases. Quicksand1Empty,
        /// Quicksand2Empty and Player follow at 20001 to 20003. After this, each object block
        /// starts on a multiple of 100, from 20100 to 22100.
        /// </summary>
        internal const short Empty = 20000;
        internal const short Quicksand1Empty = 20001;
        internal const short Quicksand2Empty = 20002;
        internal const short Player = 20003;
        /// <summary>
        /// EarthDR lacks U and L, 1 + 4 = 5, so it is 20100 + 5 = 20105; Earth with all letters
        /// missing is 20115. Relative to the wall codes, EarthX = EarthUDRL + code + 1, with _D_L's
        /// code 8 giving EarthDL 20109.
        /// </summary>
        internal const short EarthUDRL = 20100;
        internal const short EarthDRL = 20101;
        internal const short EarthURL = 20102;
        internal const short EarthRL = 20103;
        internal const short EarthUDR = 20104;
        internal const short EarthDR = 20105;
        internal const short EarthUR = 20106;
        internal const short EarthR = 20107;
        internal const short EarthUDL = 20108;
        internal const short EarthDL = 20109;
        internal const short EarthUL = 20110;
        internal const short EarthL = 20111;
        internal const short EarthUD = 20112;
        internal const short EarthD = 20113;
        internal const short EarthU = 20114;
        internal const short Earth = 20115;
        /// <summary>
        /// Amoebax1_1 to Amoebax1_4 are 20200 to 20203 and Amoebax2_1 to Amoebax2_4 directly follow
        /// at 20204 to 20207, so the second set is the first + 4.
        /// </summary>
        internal const short Amoebax1_1 = 20200;
        internal const short Amoebax1_2 = 20201;
        internal const short Amoebax1_3 = 20202;
        internal const short Amoebax1_4 = 20203;
        internal const short Amoebax2_1 = 20204;
        internal const short Amoebax2_2 = 20205;
        internal const short Amoebax2_3 = 20206;
        internal const short Amoebax2_4 = 20207;
        /// <summary>
        /// The Mine forms use the same missing-letter offsets from MineUDRL: MineUL lacks D and R,
        /// 2 + 8 = 10, so it is 20310. Mine with every letter missing is 20315.
        /// </summary>
        internal const short MineUDRL = 20300;
        internal const short MineDRL = 20301;
        internal const short MineURL = 20302;
        internal const short MineRL = 20303;
        internal const short MineUDR = 20304;
        internal const short MineDR = 20305;
        internal const short MineUR = 20306;
        internal const short MineR = 20307;
        internal const short MineUDL = 20308;
        internal const short MineDL = 20309;
        internal const short MineUL = 20310;
        internal const short MineL = 20311;
        internal const short MineUD = 20312;
        internal const short MineD = 20313;
        internal const short MineU = 20314;
        internal const short Mine = 20315;
        /// <summary>
        /// Dynamit and Hammer are single object values at 20400 and 20401; they are separate from
        /// the Dynamit0 animation frames at 3000 and HammerGet0 at 7863.
        /// </summary>
        internal const short Dynamit = 20400;
        internal const short Hammer = 20401;
        /// <summary>
        /// Box1 to Box8 are numbered from 1 at 20402 to 20409, so BoxN = 20401 + N, and 20401
        /// itself is Hammer; N = 0 would name the hammer.
        /// </summary>
        internal const short Box1 = 20402;
        internal const short Box2 = 20403;
        internal const short Box3 = 20404;
        internal const short Box4 = 20405;
        internal const short Box5 = 20406;
        internal const short Box6 = 20407;
        internal const short Box7 = 20408;
        internal const short Box8 = 20409;
        /// <summary>
        /// KeyRed to KeySkull at 20410 to 20415 follow red, yellow, blue, green, white, skull, the
        /// order of FoundKeyRed to FoundKeySkull at 7 to 12, so object number - 20403 = Found
        /// number: KeyGreen 20413 - 20403 = 10 = FoundKeyGreen.
        /// </summary>
        internal const short KeyRed = 20410;
        internal const short KeyYellow = 20411;
        internal const short KeyBlue = 20412;
        internal const short KeyGreen = 20413;
        internal const short KeyWhite = 20414;
        internal const short KeySkull = 20415;
        /// <summary>
        /// Wall is the second entry of its block, after WallRound, while Steel is the first of its
        /// block at 21400, so no single step maps the wall forms to the steel forms: WallRound +
        /// 900 is Steel, not SteelRound, and Wall + 899 is Steel.
        /// </summary>
        internal const short WallRound = 20500;
        internal const short Wall = 20501;
        internal const short WallAntiRound = 20502;
        internal const short WallPoint = 20503;
        internal const short WallIce = 20504;
        /// <summary>
        /// PassageWallU to R at 20600 to 20603 and PassageSteelU to R at 20604 to 20607 share U, D,
        /// L, R order, so PassageSteelX = PassageWallX + 4.
        /// </summary>
        internal const short PassageWallU = 20600;
        internal const short PassageWallD = 20601;
        internal const short PassageWallL = 20602;
        internal const short PassageWallR = 20603;
        internal const short PassageSteelU = 20604;
        internal const short PassageSteelD = 20605;
        internal const short PassageSteelL = 20606;
        internal const short PassageSteelR = 20607;
        /// <summary>
        /// The four prefixes cbn, cgn, cbs and cgs each cover 54 values at 20700, 20800, 20900 and
        /// 21000 with the same suffix order, so a suffix sits at the same offset in every set.
        /// Letters A to Z keep alphabet order at offsets 0 to 25, so a letter's value is the set's
        /// A value plus its position: cbnK = 20700 + 10.
        /// </summary>
        internal const short cbnA = 20700;
        internal const short cbnB = 20701;
        internal const short cbnC = 20702;
        internal const short cbnD = 20703;
        internal const short cbnE = 20704;
        internal const short cbnF = 20705;
        internal const short cbnG = 20706;
        internal const short cbnH = 20707;
        internal const short cbnI = 20708;
        internal const short cbnJ = 20709;
        internal const short cbnK = 20710;
        internal const short cbnL = 20711;
        internal const short cbnM = 20712;
        internal const short cbnN = 20713;
        internal const short cbnO = 20714;
        internal const short cbnP = 20715;
        internal const short cbnQ = 20716;
        internal const short cbnR = 20717;
        internal const short cbnS = 20718;
        internal const short cbnT = 20719;
        internal const short cbnU = 20720;
        internal const short cbnV = 20721;
        internal const short cbnW = 20722;
        internal const short cbnX = 20723;
        internal const short cbnY = 20724;
        internal const short cbnZ = 20725;
        /// <summary>
        /// After Z come Ae, Oe and Ue at offsets 26 to 28 and the digits at 29 to 38, so digit d
        /// maps to the set's 0 value + d: cbn7 = 20729 + 7 = 20736.
        /// </summary>
        internal const short cbnAe = 20726;
        internal const short cbnOe = 20727;
        internal const short cbnUe = 20728;
        internal const short cbn0 = 20729;
        internal const short cbn1 = 20730;
        internal const short cbn2 = 20731;
        internal const short cbn3 = 20732;
        internal const short cbn4 = 20733;
        internal const short cbn5 = 20734;
        internal const short cbn6 = 20735;
        internal const short cbn7 = 20736;
        internal const short cbn8 = 20737;
        internal const short cbn9 = 20738;
        /// <summary>
        /// The remaining fifteen names, from Punkt at offset 39 to KlammerClosed at 53, are in the
        /// same order in all four sets, so each set ends at its base + 53; cbnKlammerClosed is
        /// 20753.
        /// </summary>
        internal const short cbnPunkt = 20739;
        internal const short cbnAusrufezeichen = 20740;
        internal const short cbnDoppelpunkt = 20741;
        internal const short cbnPfeilL = 20742;
        internal const short cbnPfeilR = 20743;
        internal const short cbnFragezeichen = 20744;
        internal const short cbnCopyright = 20745;
        internal const short cbnPfeilU = 20746;
        internal const short cbnPfeilD = 20747;
        internal const short cbnSternchen = 20748;
        internal const short cbnPlus = 20749;
        internal const short cbnMinus = 20750;
        internal const short cbnHochkomma = 20751;
        internal const short cbnKlammerOpen = 20752;
        internal const short cbnKlammerClosed = 20753;
        /// <summary>
        /// cgn repeats cbn 100 higher for every suffix: cgnK = cbnK + 100 = 20810, cgn7 = 20836.
        /// </summary>
        internal const short cgnA = 20800;
        internal const short cgnB = 20801;
        internal const short cgnC = 20802;
        internal const short cgnD = 20803;
        internal const short cgnE = 20804;
        internal const short cgnF = 20805;
        internal const short cgnG = 20806;
        internal const short cgnH = 20807;
        internal const short cgnI = 20808;
        internal const short cgnJ = 20809;
        internal const short cgnK = 20810;
        internal const short cgnL = 20811;
        internal const short cgnM = 20812;
        internal const short cgnN = 20813;
        internal const short cgnO = 20814;
        internal const short cgnP = 20815;
        internal const short cgnQ = 20816;
        internal const short cgnR = 20817;
        internal const short cgnS = 20818;
        internal const short cgnT = 20819;
        internal const short cgnU = 20820;
        internal const short cgnV = 20821;
        internal const short cgnW = 20822;
        internal const short cgnX = 20823;
        internal const short cgnY = 20824;
        internal const short cgnZ = 20825;
        internal const short cgnAe = 20826;
        internal const short cgnOe = 20827;
        internal const short cgnUe = 20828;
        internal const short cgn0 = 20829;
        internal const short cgn1 = 20830;
        internal const short cgn2 = 20831;
        internal const short cgn3 = 20832;
        internal const short cgn4 = 20833;
        internal const short cgn5 = 20834;
        internal const short cgn6 = 20835;
        internal const short cgn7 = 20836;
        internal const short cgn8 = 20837;
        internal const short cgn9 = 20838;
        internal const short cgnPunkt = 20839;
        internal const short cgnAusrufezeichen = 20840;
        internal const short cgnDoppelpunkt = 20841;
        internal const short cgnPfeilL = 20842;
        internal const short cgnPfeilR = 20843;
        internal const short cgnFragezeichen = 20844;
        internal const short cgnCopyright = 20845;
        internal const short cgnPfeilU = 20846;
        internal const short cgnPfeilD = 20847;
        internal const short cgnSternchen = 20848;
        internal const short cgnPlus = 20849;
        internal const short cgnMinus = 20850;
        internal const short cgnHochkomma = 20851;
        internal const short cgnKlammerOpen = 20852;
        internal const short cgnKlammerClosed = 20853;
        /// <summary>
        /// cbs repeats cbn 200 higher: cbsPunkt = cbnPunkt + 200 = 20939.
        /// </summary>
        internal const short cbsA = 20900;
        internal const short cbsB = 20901;
        internal const short cbsC = 20902;
        internal const short cbsD = 20903;
        internal const short cbsE = 20904;
        internal const short cbsF = 20905;
        internal const short cbsG = 20906;
        internal const short cbsH = 20907;
        internal const short cbsI = 20908;
        internal const short cbsJ = 20909;
        internal const short cbsK = 20910;
        internal const short cbsL = 20911;
        internal const short cbsM = 20912;
        internal const short cbsN = 20913;
        internal const short cbsO = 20914;
        internal const short cbsP = 20915;
        internal const short cbsQ = 20916;
        internal const short cbsR = 20917;
        internal const short cbsS = 20918;
        internal const short cbsT = 20919;
        internal const short cbsU = 20920;
        internal const short cbsV = 20921;
        internal const short cbsW = 20922;
        internal const short cbsX = 20923;
        internal const short cbsY = 20924;
        internal const short cbsZ = 20925;
        internal const short cbsAe = 20926;
        internal const short cbsOe = 20927;
        internal const short cbsUe = 20928;
        internal const short cbs0 = 20929;
        internal const short cbs1 = 20930;
        internal const short cbs2 = 20931;
        internal const short cbs3 = 20932;
        internal const short cbs4 = 20933;
        internal const short cbs5 = 20934;
        internal const short cbs6 = 20935;
        internal const short cbs7 = 20936;
        internal const short cbs8 = 20937;
        internal const short cbs9 = 20938;
        internal const short cbsPunkt = 20939;
        internal const short cbsAusrufezeichen = 20940;
        internal const short cbsDoppelpunkt = 20941;
        internal const short cbsPfeilL = 20942;
        internal const short cbsPfeilR = 20943;
        internal const short cbsFragezeichen = 20944;
        internal const short cbsCopyright = 20945;
        internal const short cbsPfeilU = 20946;
        internal const short cbsPfeilD = 20947;
        internal const short cbsSternchen = 20948;
        internal const short cbsPlus = 20949;
        internal const short cbsMinus = 20950;
        internal const short cbsHochkomma = 20951;
        internal const short cbsKlammerOpen = 20952;
        internal const short cbsKlammerClosed = 20953;
        /// <summary>
        /// cgs repeats cbn 300 higher, ending at cgsKlammerClosed 21053.
        /// </summary>
        internal const short cgsA = 21000;
        internal const short cgsB = 21001;
        internal const short cgsC = 21002;
        internal const short cgsD = 21003;
        internal const short cgsE = 21004;
        internal const short cgsF = 21005;
        internal const short cgsG = 21006;
        internal const short cgsH = 21007;
        internal const short cgsI = 21008;
        internal const short cgsJ = 21009;
        internal const short cgsK = 21010;
        internal const short cgsL = 21011;
        internal const short cgsM = 21012;
        internal const short cgsN = 21013;
        internal const short cgsO = 21014;
        internal const short cgsP = 21015;
        internal const short cgsQ = 21016;
        internal const short cgsR = 21017;
        internal const short cgsS = 21018;
        internal const short cgsT = 21019;
        internal const short cgsU = 21020;
        internal const short cgsV = 21021;
        internal const short cgsW = 21022;
        internal const short cgsX = 21023;
        internal const short cgsY = 21024;
        internal const short cgsZ = 21025;
        internal const short cgsAe = 21026;
        internal const short cgsOe = 21027;
        internal const short cgsUe = 21028;
        internal const short cgs0 = 21029;
        internal const short cgs1 = 21030;
        internal const short cgs2 = 21031;
        internal const short cgs3 = 21032;
        internal const short cgs4 = 21033;
        internal const short cgs5 = 21034;
        internal const short cgs6 = 21035;
        internal const short cgs7 = 21036;
        internal const short cgs8 = 21037;
        internal const short cgs9 = 21038;
        internal const short cgsPunkt = 21039;
        internal const short cgsAusrufezeichen = 21040;
        internal const short cgsDoppelpunkt = 21041;
        internal const short cgsPfeilL = 21042;
        internal const short cgsPfeilR = 21043;
        internal const short cgsFragezeichen = 21044;
        internal const short cgsCopyright = 21045;
        internal const short cgsPfeilU = 21046;
        internal const short cgsPfeilD = 21047;
        internal const short cgsSternchen = 21048;
        internal const short cgsPlus = 21049;
        internal const short cgsMinus = 21050;
        internal const short cgsHochkomma = 21051;
        internal const short cgsKlammerOpen = 21052;
        internal const short cgsKlammerClosed = 21053;
        /// <summary>
        /// Each key colour has three gate values, GateX, GateX2 and SecretGateX, in red, yellow,
        /// blue, green, white order from 21100 in steps of three: GateGreen2 = 21100 + 9 + 1 =
        /// 21110.
        /// </summary>
        internal const short GateRed = 21100;
        internal const short GateRed2 = 21101;
        internal const short SecretGateRed = 21102;
        internal const short GateYellow = 21103;
        internal const short GateYellow2 = 21104;
        internal const short SecretGateYellow = 21105;
        internal const short GateBlue = 21106;
        internal const short GateBlue2 = 21107;
        internal const short SecretGateBlue = 21108;
        internal const short GateGreen = 21109;
        internal const short GateGreen2 = 21110;
        internal const short SecretGateGreen = 21111;
        internal const short GateWhite = 21112;
        internal const short GateWhite2 = 21113;
        internal const short SecretGateWhite = 21114;
        /// <summary>
        /// SecretGateNix, GateColor and GateEmerald close the run at 21115 to 21117; Nix has only
        /// the secret form, so the three-per-colour step ends at white.
        /// </summary>
        internal const short SecretGateNix = 21115;
        internal const short GateColor = 21116;
        internal const short GateEmerald = 21117;
        /// <summary>
        /// Wheel and TimeGateWheel are the object values 21200 and 21201, one apart, while their
        /// animation frames are 100 apart at 2800 and 2900.
        /// </summary>
        internal const short Wheel = 21200;
        internal const short TimeGateWheel = 21201;
        /// <summary>
        /// AcidD, AcidL and AcidR come first at 21300 to 21302, then the two-letter AcidDL and
        /// AcidDR at 21303 and 21304.
        /// </summary>
        internal const short AcidD = 21300;
        internal const short AcidL = 21301;
        internal const short AcidR = 21302;
        internal const short AcidDL = 21303;
        internal const short AcidDR = 21304;
        /// <summary>
        /// Steel, SteelRound, SteelAntiRound and SteelPoint start the steel block at 21400; the
        /// numbered and lettered steel forms follow from 21404.
        /// </summary>
        internal const short Steel = 21400;
        internal const short SteelRound = 21401;
        internal const short SteelAntiRound = 21402;
        internal const short SteelPoint = 21403;
        /// <summary>
        /// The Steel2 one-letter forms run L, D, R, U at 21404 to 21407, then DL, DR, UR and UL,
        /// the lower-case drs, dls, urs and uls, and LR and UD at 21416 and 21417. The SteelNew
        /// forms that follow use L, R, U, D order instead, so the two families cannot share a
        /// letter index.
        /// </summary>
        internal const short Steel2L = 21404;
        internal const short Steel2D = 21405;
        internal const short Steel2R = 21406;
        internal const short Steel2U = 21407;
        internal const short Steel2DL = 21408;
        internal const short Steel2DR = 21409;
        internal const short Steel2UR = 21410;
        internal const short Steel2UL = 21411;
        internal const short Steel2drs = 21412;
        internal const short Steel2dls = 21413;
        internal const short Steel2urs = 21414;
        internal const short Steel2uls = 21415;
        internal const short Steel2LR = 21416;
        internal const short Steel2UD = 21417;
        /// <summary>
        /// SteelNewL to SteelNewD at 21418 to 21421 are in L, R, U, D order, then SteelNewLR,
        /// SteelNewUD and SteelNewMid at 21422 to 21424.
        /// </summary>
        internal const short SteelNewL = 21418;
        internal const short SteelNewR = 21419;
        internal const short SteelNewU = 21420;
        internal const short SteelNewD = 21421;
        internal const short SteelNewLR = 21422;
        internal const short SteelNewUD = 21423;
        internal const short SteelNewMid = 21424;
        /// <summary>
        /// SteelSign at 21425 is followed by twenty sign values, SignRadio at 21426 to
        /// SignBiohazard at 21445.
        /// </summary>
        internal const short SteelSign = 21425;
        internal const short SignRadio = 21426;
        internal const short SignStop = 21427;
        internal const short SignBehindert = 21428;
        internal const short SignPark = 21429;
        internal const short SignEinfahrt = 21430;
        internal const short SignHerz = 21431;
        internal const short SignVorfahrt = 21432;
        internal const short SignDurchfahrt = 21433;
        internal const short SignAusgang = 21434;
        internal const short SignYingYang = 21435;
        internal const short SignPlayer1 = 21436;
        internal const short SignPlayer2 = 21437;
        internal const short SignArrowUp = 21438;
        internal const short SignArrowDown = 21439;
        internal const short SignArrowLeft = 21440;
        internal const short SignArrowRight = 21441;
        internal const short SignDeadend = 21442;
        internal const short SignExplosive = 21443;
        internal const short SignAcid = 21444;
        internal const short SignBiohazard = 21445;
        /// <summary>
        /// From WallShip to WallAmoeba1, subtracting 21493 gives ExShip 11 through ExAmoeba1 26 in
        /// order, with WallWheel landing on ExNewWheel 16. The relation does not hold outside that
        /// run: WallEmerald is 21500 but ExEmerald 4, and WallAmoeba2 is 21520 but ExAmoeba2 30.
        /// </summary>
        internal const short WallEmerald = 21500;
        internal const short WallDiamond = 21501;
        internal const short WallPearl = 21502;
        internal const short WallCrystal = 21503;
        internal const short WallShip = 21504;
        internal const short WallBug = 21505;
        internal const short WallEater = 21506;
        internal const short WallRobot = 21507;
        internal const short WallMole = 21508;
        internal const short WallWheel = 21509;
        internal const short WallKeyRed = 21510;
        internal const short WallKeyYellow = 21511;
        internal const short WallKeyBlue = 21512;
        internal const short WallKeyGreen = 21513;
        internal const short WallKeyWhite = 21514;
        internal const short WallDynamite = 21515;
        internal const short WallShield = 21516;
        internal const short WallTime = 21517;
        internal const short WallExit = 21518;
        internal const short WallAmoeba1 = 21519;
        internal const short WallAmoeba2 = 21520;
        internal const short WallBoulder = 21521;
        internal const short WallNut = 21522;
        internal const short WallBomb = 21523;
        internal const short WallExitOpen = 21524;
        /// <summary>
        /// WallKeySkull is 21525, not beside WallKeyWhite at 21514. WallKeyRed to WallKeyWhite
        /// follow red, yellow, blue, green, white, the order of KeyRed to KeyWhite, so WallKeyX =
        /// KeyX + 1100 for those five; KeySkull + 1100 is 21515, WallDynamite.
        /// </summary>
        internal const short WallKeySkull = 21525;
        internal const short WallSlime = 21526;
        internal const short WallBigBomb = 21527;
        internal const short WallRuby = 21528;
        /// <summary>
        /// InvisibleWall and InvisibleSteel are 21600 and 21601; the InvEarth forms start at 21602.
        /// </summary>
        internal const short InvisibleWall = 21600;
        internal const short InvisibleSteel = 21601;
        /// <summary>
        /// The InvEarth forms use the missing-letter offsets from InvEarthUDRL: InvEarthUR lacks D
        /// and L, 2 + 4 = 6, so it is 21608. InvEarth with every letter missing is 21617.
        /// </summary>
        internal const short InvEarthUDRL = 21602;
        internal const short InvEarthDRL = 21603;
        internal const short InvEarthURL = 21604;
        internal const short InvEarthRL = 21605;
        internal const short InvEarthUDR = 21606;
        internal const short InvEarthDR = 21607;
        internal const short InvEarthUR = 21608;
        internal const short InvEarthR = 21609;
        internal const short InvEarthUDL = 21610;
        internal const short InvEarthDL = 21611;
        internal const short InvEarthUL = 21612;
        internal const short InvEarthL = 21613;
        internal const short InvEarthUD = 21614;
        internal const short InvEarthD = 21615;
        internal const short InvEarthU = 21616;
        internal const short InvEarth = 21617;
        /// <summary>
        /// LightSwitch and WallSwitch are single values at 21700 and 21701; the colour-specific
        /// light barrier switches are at 22000.
        /// </summary>
        internal const short LightSwitch = 21700;
        internal const short WallSwitch = 21701;
        /// <summary>
        /// Teleportr to Teleportw9 at 21800 to 21814 follow the order of Teleporter_r to
        /// Teleporter_w9 at 0 to 14, so Teleportx = Teleportr + Teleporter_x: 21800 + 8 = 21808 =
        /// Teleportw3.
        /// </summary>
        internal const short Teleportr = 21800;
        internal const short Teleporty = 21801;
        internal const short Teleportb = 21802;
        internal const short Teleportg = 21803;
        internal const short Teleportp = 21804;
        internal const short Teleportc = 21805;
        internal const short Teleportw1 = 21806;
        internal const short Teleportw2 = 21807;
        internal const short Teleportw3 = 21808;
        internal const short Teleportw4 = 21809;
        internal const short Teleportw5 = 21810;
        internal const short Teleportw6 = 21811;
        internal const short Teleportw7 = 21812;
        internal const short Teleportw8 = 21813;
        internal const short Teleportw9 = 21814;
        /// <summary>
        /// Note1 to Note8 are numbered from 1, NoteN = 21899 + N, and fill 21900 to 21907.
        /// </summary>
        internal const short Note1 = 21900;
        internal const short Note2 = 21901;
        internal const short Note3 = 21902;
        internal const short Note4 = 21903;
        internal const short Note5 = 21904;
        internal const short Note6 = 21905;
        internal const short Note7 = 21906;
        internal const short Note8 = 21907;
        /// <summary>
        /// The four light barrier switches are in r, y, b, g order at 22000 to 22003, the order of
        /// FoundLightrSwitch to FoundLightgSwitch, but not of the light barrier frames at 8100,
        /// which go g, y, r, b.
        /// </summary>
        internal const short LightBarrierrSwitch = 22000;
        internal const short LightBarrierySwitch = 22001;
        internal const short LightBarrierbSwitch = 22002;
        internal const short LightBarriergSwitch = 22003;
        /// <summary>
        /// Each replicator colour has five objects, UL, U, UR, L and Switch, in r, y, b, g order,
        /// so a piece is 22100 + 5 × colour + piece: ReplicatorbUR = 22100 + 10 + 2 = 22112.
        /// </summary>
        internal const short ReplicatorrUL = 22100;
        internal const short ReplicatorrU = 22101;
        internal const short ReplicatorrUR = 22102;
        internal const short ReplicatorrL = 22103;
        /// <summary>
        /// Each colour's Switch is the fifth entry of its run, ReplicatorXSwitch = ReplicatorXUL +
        /// 4; ReplicatorgSwitch = 22115 + 4 = 22119 is the last replicator object.
        /// </summary>
        internal const short ReplicatorrSwitch = 22104;
        internal const short ReplicatoryUL = 22105;
        internal const short ReplicatoryU = 22106;
        internal const short ReplicatoryUR = 22107;
        internal const short ReplicatoryL = 22108;
        internal const short ReplicatorySwitch = 22109;
        internal const short ReplicatorbUL = 22110;
        internal const short ReplicatorbU = 22111;
        internal const short ReplicatorbUR = 22112;
        internal const short ReplicatorbL = 22113;
        internal const short ReplicatorbSwitch = 22114;
        internal const short ReplicatorgUL = 22115;
        internal const short ReplicatorgU = 22116;
        internal const short ReplicatorgUR = 22117;
        internal const short ReplicatorgL = 22118;
        internal const short ReplicatorgSwitch = 22119;
        /// <summary>
        /// TurnSwitchLeft, TurnSwitchRight and TurnSwitch180 close the object range at 22120 to
        /// 22122.
        /// </summary>
        internal const short TurnSwitchLeft = 22120;
        internal const short TurnSwitchRight = 22121;
        internal const short TurnSwitch180 = 22122;
        /// <summary>
        /// highBlock names the largest value in the class, 22122. Because it is defined through
        /// TurnSwitch180, a change to TurnSwitch180's number moves highBlock with it, while a new
        /// constant above 22122 leaves highBlock on TurnSwitch180. Every value here is far below
        /// short.MaxValue, 32767.
        /// </summary>
        internal const short highBlock = TurnSwitch180; /* 22122 */
        
        /// <summary>
        /// Player frames start at PlayStand 0 and the movement runs are numbered 1 to 8 with no
        /// frame 0, so PlayUpK = K, PlayDownK = 8 + K, PlayLeftK = 16 + K and PlayRightK = 24 + K:
        /// PlayLeft3 = 19.
        /// </summary>
        internal const short PlayStand = 0;
        internal const short PlayUp1 = 1;
        internal const short PlayUp2 = 2;
        internal const short PlayUp3 = 3;
        internal const short PlayUp4 = 4;
        internal const short PlayUp5 = 5;
        internal const short PlayUp6 = 6;
        internal const short PlayUp7 = 7;
        internal const short PlayUp8 = 8;
        internal const short PlayDown1 = 9;
        internal const short PlayDown2 = 10;
        internal const short PlayDown3 = 11;
        internal const short PlayDown4 = 12;
        internal const short PlayDown5 = 13;
        internal const short PlayDown6 = 14;
        internal const short PlayDown7 = 15;
        internal const short PlayDown8 = 16;
        internal const short PlayLeft1 = 17;
        internal const short PlayLeft2 = 18;
        internal const short PlayLeft3 = 19;
        internal const short PlayLeft4 = 20;
        internal const short PlayLeft5 = 21;
        internal const short PlayLeft6 = 22;
        internal const short PlayLeft7 = 23;
        internal const short PlayLeft8 = 24;
        internal const short PlayRight1 = 25;
        internal const short PlayRight2 = 26;
        internal const short PlayRight3 = 27;
        internal const short PlayRight4 = 28;
        internal const short PlayRight5 = 29;
        internal const short PlayRight6 = 30;
        internal const short PlayRight7 = 31;
        internal const short PlayRight8 = 32;
        /// <summary>
        /// The push runs follow with Right first, PlayPushRightK = 32 + K and PlayPushLeftK = 40 +
        /// K, although the movement runs above put Left before Right.
        /// </summary>
        internal const short PlayPushRight1 = 33;
        internal const short PlayPushRight2 = 34;
        internal const short PlayPushRight3 = 35;
        internal const short PlayPushRight4 = 36;
        internal const short PlayPushRight5 = 37;
        internal const short PlayPushRight6 = 38;
        internal const short PlayPushRight7 = 39;
        internal const short PlayPushRight8 = 40;
        internal const short PlayPushLeft1 = 41;
        internal const short PlayPushLeft2 = 42;
        internal const short PlayPushLeft3 = 43;
        internal const short PlayPushLeft4 = 44;
        internal const short PlayPushLeft5 = 45;
        internal const short PlayPushLeft6 = 46;
        internal const short PlayPushLeft7 = 47;
        internal const short PlayPushLeft8 = 48;
        /// <summary>
        /// Each shielded frame is its unshielded frame + 49, because PlayStandShield at 49 directly
        /// follows PlayPushLeft8 at 48 and the shielded runs keep the same order: PlayLeft3Shield =
        /// 19 + 49 = 68.
        /// </summary>
        internal const short PlayStandShield = 49;
        internal const short PlayUp1Shield = 50;
        internal const short PlayUp2Shield = 51;
        internal const short PlayUp3Shield = 52;
        internal const short PlayUp4Shield = 53;
        internal const short PlayUp5Shield = 54;
        internal const short PlayUp6Shield = 55;
        internal const short PlayUp7Shield = 56;
        internal const short PlayUp8Shield = 57;
        internal const short PlayDown1Shield = 58;
        internal const short PlayDown2Shield = 59;
        internal const short PlayDown3Shield = 60;
        internal const short PlayDown4Shield = 61;
        internal const short PlayDown5Shield = 62;
        internal const short PlayDown6Shield = 63;
        internal const short PlayDown7Shield = 64;
        internal const short PlayDown8Shield = 65;
        internal const short PlayLeft1Shield = 66;
        internal const short PlayLeft2Shield = 67;
        internal const short PlayLeft3Shield = 68;
        internal const short PlayLeft4Shield = 69;
        internal const short PlayLeft5Shield = 70;
        internal const short PlayLeft6Shield = 71;
        internal const short PlayLeft7Shield = 72;
        internal const short PlayLeft8Shield = 73;
        internal const short PlayRight1Shield = 74;
        internal const short PlayRight2Shield = 75;
        internal const short PlayRight3Shield = 76;
        internal const short PlayRight4Shield = 77;
        internal const short PlayRight5Shield = 78;
        internal const short PlayRight6Shield = 79;
        internal const short PlayRight7Shield = 80;
        internal const short PlayRight8Shield = 81;
        internal const short PlayPushRight1Shield = 82;
        internal const short PlayPushRight2Shield = 83;
        internal const short PlayPushRight3Shield = 84;
        internal const short PlayPushRight4Shield = 85;
        internal const short PlayPushRight5Shield = 86;
        internal const short PlayPushRight6Shield = 87;
        internal const short PlayPushRight7Shield = 88;
        internal const short PlayPushRight8Shield = 89;
        internal const short PlayPushLeft1Shield = 90;
        internal const short PlayPushLeft2Shield = 91;
        internal const short PlayPushLeft3Shield = 92;
        internal const short PlayPushLeft4Shield = 93;
        internal const short PlayPushLeft5Shield = 94;
        internal const short PlayPushLeft6Shield = 95;
        internal const short PlayPushLeft7Shield = 96;
        internal const short PlayPushLeft8Shield = 97;
        /// <summary>
        /// PlaySize equals the last player frame, 97, not the count of frames; the group holds
        /// PlaySize + 1 values, 0 to 97.
        /// </summary>
        internal const short PlaySize = PlayPushLeft8Shield;

        /// <summary>
        /// The teleporter indices run 0 to 14 in the same order as the Teleportr to Teleportw9
        /// objects, so an index is the object number minus Teleportr. The special numbers line up
        /// with them only for r, y, b and g, as the SpecialTeleportr comment shows.
        /// </summary>
        internal const short Teleporter_r = 0;
        internal const short Teleporter_y = 1;
        internal const short Teleporter_b = 2;
        internal const short Teleporter_g = 3;
        internal const short Teleporter_p = 4;
        internal const short Teleporter_c = 5;
        internal const short Teleporter_w1 = 6;
        internal const short Teleporter_w2 = 7;
        internal const short Teleporter_w3 = 8;
        internal const short Teleporter_w4 = 9;
        internal const short Teleporter_w5 = 10;
        internal const short Teleporter_w6 = 11;
        internal const short Teleporter_w7 = 12;
        internal const short Teleporter_w8 = 13;
        internal const short Teleporter_w9 = 14;
        /// <summary>
        /// TeleportMax is 15, one past Teleporter_w9 at 14, so it can serve as the length of a
        /// table indexed by these teleporter numbers.
        /// </summary>
        internal const short TeleportMax = 15;
    }
}
