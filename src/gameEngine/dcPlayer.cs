/*
 * Runs one player's turn on a tile map. MovePlayer reads the Joystick flags: Touch sends the turn
 * to MovePassive, which acts on a neighbouring cell while the player stands still; otherwise
 * MoveActive steps into, pushes or triggers that cell, unless Ignit is held. Both dispatchers
 * classify the neighbour with dcTester.Feld.Test, store the class in PlayerField and call a
 * handler for that class and direction. The handler rewrites cells in MyMap.Map, Map2 and
 * SearchMap, moves posX/posY, sets Move, Anim and NoMove, and bumps the map's score and statistics
 * counters. Directions are tried right, left, up, then down, each later one only while NextMove is
 * still true. Reset, LoadAllFromReader and SaveAllToWriter manage the inventory and flag fields.
 */
using System;
using System.IO;

namespace DiamondCaves.gameEngine {
    /// <summary>
    /// Abstract base for a player object. Subclasses must supply MoveScreen and fill the
    /// visible-area fields. Everything else, from input routing to the per-cell step handlers, is
    /// implemented here and shares state through protected and internal fields rather than return
    /// values.
    /// </summary>
    abstract class dcPlayer {
        /// <summary>
        /// Bit flags for one input sample, so several can be held at once. For example, JoyRight
        /// together with Touch gives 8 + 1 = 9, which MovePlayer routes to MovePassive's right
        /// branch.
        /// </summary>
        [Flags]
        internal enum tJoySet {
            None = 0,
            Touch = 1,
            Ignit = 2,
            JoyLeft = 4,
            JoyRight = 8,
            JoyUp = 16,
            JoyDown = 32
        }

        /// <summary>
        /// Mask of the four direction bits: 4 + 8 + 16 + 32 = 60.
        /// </summary>
        internal const tJoySet cJoyMove =
            tJoySet.JoyLeft |
            tJoySet.JoyRight |
            tJoySet.JoyUp |
            tJoySet.JoyDown;

        /// <summary>
        /// Mask of the two button bits: Touch 1 + Ignit 2 = 3.
        /// </summary>
        internal const tJoySet cJoyButn = 
            tJoySet.Touch | 
            tJoySet.Ignit;

        /// <summary>
        /// Every flag except Touch: 2 + 4 + 8 + 16 + 32 = 62.
        /// </summary>
        internal const tJoySet cNoTouch =
            tJoySet.Ignit |
            tJoySet.JoyLeft |
            tJoySet.JoyRight |
            tJoySet.JoyUp |
            tJoySet.JoyDown;

        /// <summary>
        /// Same shape as ReturnPlayerPos, so that method of one player instance can be assigned as
        /// the GetPlayerPos source of another.
        /// </summary>
        internal delegate void dlgGetPlayerPos(out int x, out int y);
        /// <summary>
        /// When null, every check that compares a target cell with the position this delegate
        /// reports is skipped. Those checks are in the TestTube* methods and the Active*Tube
        /// handlers, and a tube step then depends only on the tube shapes.
        /// </summary>
        internal dlgGetPlayerPos GetPlayerPos = null;

        /// <summary>
        /// Shared level state. Moves write cell codes into Map, write PlayerNum into Map2 at the
        /// cell entered, and set the matching SearchMap flag. Scores, counters, timers and switch
        /// states also live on this object.
        /// </summary>
        protected dcMap MyMap;
        /// <summary>
        /// Codes written onto a key cell when the player steps onto it, indexed by PlayerField - 7.
        /// For example, class 9 gives index 2 and code 5326. The dispatch only sends classes 7 to
        /// 12 here, which is why the array holds six entries.
        /// </summary>
        protected short[] PlayerGetKeyActive;
        /// <summary>
        /// Counterpart of PlayerGetKeyActive used when a key is taken by touch from a neighbouring
        /// cell. For example, class 9 gives index 2 and writes 7828 into that cell.
        /// </summary>
        protected short[] PlayerGetKeyPassive;

        /// <summary>
        /// Class of the neighbour cell in the direction being tried, set by the dispatchers just
        /// before the handler call. Key, gate, exit, belt, turn and wall handlers read it instead
        /// of taking a parameter, so it must be current when they run.
        /// </summary>
        protected short PlayerField;
        /// <summary>
        /// Starts at -1 from the constructor and is set through the x/y properties, a step handler
        /// or LoadAllFromReader.
        /// </summary>
        protected int posX;
        protected int posY;

        internal short PlayerNum;
        /// <summary>
        /// Dynamite sticks held by this player. Only CollectDynamite raises the count, and
        /// EnterExit adds the remainder to MyMap.DynamiteLeft.
        /// </summary>
        internal int PlayerDynamite;
        /// <summary>
        /// Hammer count. Box and wall smashing in passive mode requires it to be above zero, and
        /// UseHammer takes one away.
        /// </summary>
        internal int PlayHammer;
        /// <summary>
        /// Set to MyMap.ShieldTime by CollectShield and cleared by Reset; nothing in this class
        /// counts it down.
        /// </summary>
        internal int PlayShieldTime;
        /// <summary>
        /// Raised by CollectKey and UsedWhiteKey so that key changes can be noticed; only Reset and
        /// LoadAllFromReader lower it here.
        /// </summary>
        internal bool NewKey;
        internal bool DynamitDraw;
        internal bool HammerDraw;
        internal bool ShieldDraw;

        /// <summary>
        /// Eight input slots cleared to None by Reset. Their length fixes how many slots Reset
        /// walks.
        /// </summary>
        internal dcPlayer.tJoySet[] OldJoy;

        internal tJoySet LastJoy;

        /// <summary>
        /// Movement limits. The step handlers that check bounds refuse a move when posX or posY
        /// already equals the limit in that direction, setting NoMove instead.
        /// </summary>
        public int minX;
        public int minY;
        public int maxX;
        public int maxY;
        internal bool ScrollOk;
        /// <summary>
        /// One flag per coloured key, indexed like CollectColorKey's argument: 0 red, 1 yellow, 2
        /// blue, 3 green. Gates of classes 13 to 16 test index class - 13.
        /// </summary>
        internal bool[] PlayerKey;
        /// <summary>
        /// Count of white keys. The value 9999 acts as unlimited: CollectWhiteKey does not raise it
        /// past 9999, and UsedWhiteKey does not lower it from there.
        /// </summary>
        internal int PlayerWhiteKey;
        internal bool PlayerWhiteKeyDraw;
        internal bool PlayExit;
        /// <summary>
        /// Tells the dispatchers whether the next direction in the order right, left, up, down may
        /// still be tried. A handler that uses up the turn leaves it false. Nothing, the default
        /// branches and tube refusals set it back to true.
        /// </summary>
        internal bool NextMove;
        /// <summary>
        /// Set by the Gate* jumps, which cover two cells in one step; MovePlayer and Reset clear
        /// it.
        /// </summary>
        internal bool MoveFast;
        /// <summary>
        /// True when the turn ends with the player in place. MoveActive sets it true first, each
        /// direction branch clears it, and handlers set it again when the step is refused.
        /// </summary>
        internal bool NoMove;
        internal bool PlayShield;
        /// <summary>
        /// Blocks repeated switch use. Switched and the Passive*Switch methods set it, and Reset
        /// clears it. ActiveBomb2Switch and PassiveBomb2Switch do not check it.
        /// </summary>
        internal bool NoSwitch;
        internal bool PlayAlive;
        internal bool PlayDead;
        internal dcConsts.tPlayerMove Move;
        internal dcConsts.tPlayerAnim Anim;
        /// <summary>
        /// Code SetPlayLeave writes back into the cell the player leaves. Every completed move sets
        /// it to 20000, so after the first step the vacated cell receives 20000 unless
        /// LoadAllFromReader supplies another value.
        /// </summary>
        internal short PlayLeave;
        internal int DropDynamite;
        internal tJoySet Joystick;

        /// <summary>
        /// View state for subclasses. LoadAllFromReader and the teleport handlers raise NewScroll
        /// because the player's position can jump by more than one cell.
        /// </summary>
        internal bool hasVisibleMap = false;
        internal bool NewScroll;
        internal int VisibleMinX;
        internal int VisibleMaxX;
        internal int VisibleMinY;
        internal int VisibleMaxY;
        /// <summary>
        /// Implemented by subclasses to update their view for the given map.
        /// </summary>
        internal abstract void MoveScreen(dcMap MyMap, bool isLoop1);

        /// <summary>
        /// Creates a player with no position yet (-1, -1). Reset must run before the inventory and
        /// flag fields hold meaningful values, because the constructor only allocates their arrays.
        /// </summary>
        internal dcPlayer(dcMap aMap, short num) {
            MyMap = aMap;
            posX = -1;
            posY = -1;
            PlayerNum = num;
            NewScroll = false;

            // Six entries match the six key classes 7 to 12 used as PlayerField - 7.
            PlayerGetKeyActive = new short[6];
            PlayerGetKeyActive[0] = 5308; // grünes Schloß
            PlayerGetKeyActive[1] = 5317; // gelbes Schloß
            PlayerGetKeyActive[2] = 5326; // blaues Schloß
            PlayerGetKeyActive[3] = 5335; // orange Schloß
            PlayerGetKeyActive[4] = 5344; // Schloß links
            PlayerGetKeyActive[5] = 5353; // Schloß rechts

            PlayerGetKeyPassive = new short[6];
            PlayerGetKeyPassive[0] = 7810; // grünes Schloß
            PlayerGetKeyPassive[1] = 7819; // gelbes Schloß
            PlayerGetKeyPassive[2] = 7828; // blaues Schloß
            PlayerGetKeyPassive[3] = 7837; // orange Schloß
            PlayerGetKeyPassive[4] = 7846; // Schloß links
            PlayerGetKeyPassive[5] = 7855; // Schloß rechts

            // These lengths (8, 4) and the two key arrays of six also fix how many values Reset
            // clears and how many LoadAllFromReader and SaveAllToWriter read and write.
            OldJoy = new tJoySet[8];
            PlayerKey = new bool[4];
        }

        /// <summary>
        /// Reports posX/posY as out values, in the form dlgGetPlayerPos expects.
        /// </summary>
        internal void ReturnPlayerPos(out int x, out int y) {
            x = posX;
            y = posY;
        }

        /// <summary>
        /// Maps a wall cell code to the code that PassiveXxxWall stores in Map2 when the wall is
        /// hammered. Codes not listed fall through to 20000.
        /// </summary>
        protected short GetWallContent(short field) {
            switch (field) {
                case 21500: // grüne Wand
                    return 590; // Special (grüner Schwamm)

                case 21528: // Kristallwand
                    return 790; // Diamant

                case 21501: // Feuerwand
                    return 390; // Smaragd

                case 21502: // gelbe Wand
                    return 1700; // Schlüssel (gelb)

                case 21503: // blaue Wand
                    return 1900; // Schlüssel (blau)

                case 21504: // Säure
                    return 4017; // Smaragd (giftig)

                case 21505: // Eisenwand
                    return 4317; // Diamant (giftig)

                case 21506: // Delpor TNT
                    return 5880; // Delpor

                case 21507: // gelb lackierter Stahl
                    return 4988; // Zeitschild

                case 21508: // Granit
                    return 4617; // Bernstein aus gehrtem Perlenmutt

                case 21526: // schwarze Wand
                    return 6137; // obskurer krper

                case 21509: // Tapete
                    return 21200; // (grn)

                case 21510: // Stein rot
                    return 20410; // Stein grn

                case 21511: // Pflastersteine
                    return 20411; // Pflastersteine grn

                case 21512: // blue gecoatet Metall
                    return 20412; // blue gecoatet Metall grn

                case 21513: // Steinmauer grau
                    return 20413; // Steinmauer blau

                case 21514: // Betonwand grau
                    return 20414; // Betonwand blau

                case 21525: // Ton
                    return 20415; // Ton blau

                case 21515: // transparente graue Wand
                    return 20400; // transparente graue Wand rot

                case 21516: // transparente bunte Wand
                    return 7700; // transparente bunte Wand grau

                case 21517: // transparente bunte Wand
                    return 7701; // transparente bunte Wand schwarz

                case 21518: // Exit National
                    // This case depends on map state: 2600 when MyMap.exitOpen is true, otherwise
                    // 2601.
                    return MyMap.exitOpen ? (short)2600 : (short)2601; // Exit Socialists unverletzlich und unsichtbar

                case 21524: // Exit Socialists
                    return 2600; // Exit Socialists unverletzlich und sichtbar

                case 21519: // Exit Saint
                    return 3300; // Exit Saint unverletzlich

                case 21520: // Friedens-Exit
                    return 3600; // Friedens-Exit unverletzlich

                case 21521: // goldbarren
                    return 0; // unsichtbare wand

                case 21522: // eisenwand
                    return 900; // stein

                case 21523: // grunge-wand
                    return 1100; // gras

                case 21527:
                    return 1500;
            }
            // Fallback for any wall code not matched above; it is the same value moves store in
            // PlayLeave.
            return 20000;
        }

        /// <summary>
        /// Looks up a box's content by its cell code offset from 20402. For example, field 20405
        /// reads MyMap.BoxContent[3]. A code below 20402 gives a negative index, so callers pass
        /// only box cells.
        /// </summary>
        protected short GetBoxContent(short field) {
            return MyMap.BoxContent[field - 20402];
        }

        /// <summary>
        /// Restores the cell the player is leaving, and must run before posX/posY change because it
        /// writes at the current position.
        /// </summary>
        protected void SetPlayLeave() {
            // Inside a tube the Map cell (the tube piece) is kept and only the Map2 layer is
            // cleared to -1. Elsewhere the stored PlayLeave code overwrites the Map cell.
            if (InTube()) {
                MyMap.Map2.Set(posX, posY, -1);
            }
            else {
                MyMap.Map.Set(posX, posY, PlayLeave);
            }
        }

        /// <summary>
        /// Returns true when, inside a tube, a step to the left is refused. The current tube piece
        /// may lack a left opening (any code outside the list), or the position from GetPlayerPos
        /// may be the cell directly left. Outside a tube it returns false, and the normal class
        /// handler decides.
        /// </summary>
        protected bool TestTubeLeft() {
            bool b = false;

            if (InTube()) {
                switch (MyMap.Map.Get(posX, posY)) {
                    case 8300: // horizontal
                    case 8302: // links oben
                    case 8304: // links unten
                    case 8306: // T-Stck links
                    case 8308: // T-Stck von oben
                    case 8309: // T-Stck nach unten
                    case 8310: // alle Enden
                        b = false;
                        break;
                    default:
                        b = true;
                        break;
                }
                // Even with an open tube end, a step into the cell reported by GetPlayerPos is
                // refused. For example, at posX 10, posY 4 and a reported position of 9, 4, b
                // becomes true and the push-left animation is shown.
                if (!b && GetPlayerPos != null) {
                    int xx, yy;
                    GetPlayerPos(out xx, out yy);
                    b = yy == posY && xx == posX - 1;
                    if (b) {
                        Anim = dcConsts.tPlayerAnim.AnimPushLeft;
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// Mirror of TestTubeLeft for the right-hand side. Pieces with a right opening are
        /// accepted, and a reported position at posX + 1 on the same row refuses the step with the
        /// push-right animation.
        /// </summary>
        protected bool TestTubeRight() {
            bool b = false;

            if (InTube()) {
                switch (MyMap.Map.Get(posX, posY)) {
                    case 8300: // horizontal
                    case 8303: // rechts oben
                    case 8305: // rechts unten
                    case 8307: // T-Stck rechts
                    case 8308: // T-Stck von oben
                    case 8309: // T-Stck nach unten
                    case 8310: // alle Enden
                        b = false;
                        break;
                    default:
                        b = true;
                        break;
                }
                if (!b && GetPlayerPos != null) {
                    int xx, yy;
                    GetPlayerPos(out xx, out yy);
                    b = yy == posY && xx == posX + 1;
                    if (b) {
                        Anim = dcConsts.tPlayerAnim.AnimPushRight;
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// Vertical variant: it accepts pieces with an upper opening and refuses a step into a
        /// reported position at posY - 1. Unlike the horizontal tests it sets no push animation.
        /// </summary>
        protected bool TestTubeUp() {
            bool b = false;

            if (InTube()) {
                switch (MyMap.Map.Get(posX, posY)) {
                    case 8301: // vertikal
                    case 8302: // links oben
                    case 8303: // rechts oben
                    case 8306: // T-Stck links
                    case 8307: // T-Stck rechts
                    case 8308: // T-Stck von oben
                    case 8310: // alle Enden
                        b = false;
                        break;
                    default:
                        b = true;
                        break;
                }
                if (!b && GetPlayerPos != null) {
                    int xx, yy;
                    GetPlayerPos(out xx, out yy);
                    b = yy == posY - 1 && xx == posX;
                }
            }
            return b;
        }

        /// <summary>
        /// Same as TestTubeUp for the opening below, refusing a step when the reported position is
        /// at posY + 1 on the same column.
        /// </summary>
        protected bool TestTubeDown() {
            bool b = false;

            if (InTube()) {
                switch (MyMap.Map.Get(posX, posY)) {
                    case 8301: // vertikal
                    case 8304: // links unten
                    case 8305: // rechts unten
                    case 8306: // T-Stck links
                    case 8307: // T-Stck rechts
                    case 8309: // T-Stck nach unten
                    case 8310: // alle Enden
                        b = false;
                        break;
                    default:
                        b = true;
                        break;
                }
                if (!b && GetPlayerPos != null) {
                    int xx, yy;
                    GetPlayerPos(out xx, out yy);
                    b = yy == posY + 1 && xx == posX;
                }
            }
            return b;
        }

        /// <summary>
        /// Used for cells of class 0. It re-enables NextMove so the dispatcher goes on to the next
        /// held direction instead of ending the turn here.
        /// </summary>
        protected void Nothing() {
            NextMove = true;
        }

        /// <summary>
        /// The gem collectors share one pattern: add the matching score, lower MyMap.Emeralds by
        /// the gem's weight and count the pickup. Emerald weighs 1, ruby 2, diamond 3, pearl 5 and
        /// crystal 8. For example, 10 remaining becomes 7 after one diamond.
        /// </summary>
        protected void CollectEmerald() {
            MyMap.Score += MyMap.EmeraldScore;
            MyMap.Emeralds--;
            MyMap.EmeraldCollected++;
        }

        /// <summary>
        /// Ruby weighs 2 against MyMap.Emeralds.
        /// </summary>
        protected void CollectRuby() {
            MyMap.Score += MyMap.RubyScore;
            MyMap.Emeralds -= 2;
            MyMap.RubyCollected++;
        }

        protected void CollectDiamond() {
            MyMap.Score += MyMap.DiamondScore;
            MyMap.Emeralds -= 3;
            MyMap.DiamondCollected++;
        }

        /// <summary>
        /// Pearl weighs 5 against MyMap.Emeralds.
        /// </summary>
        protected void CollectPearl() {
            MyMap.Score += MyMap.PearlScore;
            MyMap.Emeralds -= 5;
            MyMap.PearlCollected++;
        }

        /// <summary>
        /// Crystal weighs 8, the largest weight among the collectors here.
        /// </summary>
        protected void CollectCrystal() {
            MyMap.Score += MyMap.CrystalScore;
            MyMap.Emeralds -= 8;
            MyMap.CrystalCollected++;
        }

        /// <summary>
        /// Unlike the gems, dynamite does not touch MyMap.Emeralds; it adds to the player's own
        /// stock.
        /// </summary>
        protected void CollectDynamite() {
            MyMap.Score += MyMap.DynamitScore;
            PlayerDynamite++;
            MyMap.DynamiteCollected++;
        }

        /// <summary>
        /// Shared by every key pickup: adds KeyScore and raises NewKey.
        /// </summary>
        protected void CollectKey() {
            MyMap.Score += MyMap.KeyScore;
            NewKey = true;
        }

        /// <summary>
        /// which is PlayerField - 7, so classes 7 to 10 give 0 to 3. The same index selects both
        /// the PlayerKey flag and the colour counter, in the order red, yellow, blue, green.
        /// </summary>
        protected void CollectColorKey(int which) {
            PlayerKey[which] = true;
            CollectKey();
            switch (which) {
                case 0:
                    MyMap.RedKeyCollected++;
                    break;
                case 1:
                    MyMap.YellowKeyCollected++;
                    break;
                case 2:
                    MyMap.BlueKeyCollected++;
                    break;
                case 3:
                    MyMap.GreenKeyCollected++;
                    break;
            }
        }

        /// <summary>
        /// The guard keeps 9999 as the unlimited value. For example, 9998 becomes 9999, and 9999
        /// stays 9999.
        /// </summary>
        protected void CollectWhiteKey() {
            if (PlayerWhiteKey < 9999) { PlayerWhiteKey++; }
            CollectKey();
            MyMap.WhiteKeyCollected++;
        }

        /// <summary>
        /// Grants every coloured key and sets the white-key count to the unlimited value 9999 in
        /// one pickup.
        /// </summary>
        protected void CollectSkullKey() {
            for (int i = 0; i <= PlayerKey.GetUpperBound(0); i++) {
                PlayerKey[i] = true;
            }
            PlayerWhiteKey = 9999;
            CollectKey();
            MyMap.SkullKeyCollected++;
        }

        /// <summary>
        /// Activates the shield for MyMap.ShieldTime. While PlayShield is set, mines are walked
        /// over, explosion cells can be entered and acid is refused.
        /// </summary>
        protected void CollectShield() {
            PlayShield = true;
            PlayShieldTime = MyMap.ShieldTime;
            MyMap.ShieldCoinCollected++;
        }

        /// <summary>
        /// Extends the level time by ExtraTime and clears MyMap.TimeDead.
        /// </summary>
        protected void CollectTime() {
            MyMap.Time += MyMap.ExtraTime;
            MyMap.TimeDead = false;
            MyMap.TimeCoinCollected++;
        }

        protected void CollectHammer() {
            MyMap.Score += MyMap.HammerScore;
            PlayHammer++;
            MyMap.HammersCollected++;
        }

        /// <summary>
        /// Finishes the level for this player. The exit time combines whole time units and the
        /// sub-timer: for Time 12 and Timer 30 it is 12 * 100 + (50 - 30) * 2 = 1240. With no time
        /// left the value is -99.
        /// </summary>
        protected void EnterExit() {
            MyMap.RealExitTime = MyMap.Time;
            if (MyMap.Time > 0) {
                MyMap.ExitTime = MyMap.Time * 100 + (50 - MyMap.Timer) * 2;
            }
            else {
                MyMap.ExitTime = -99;
            }
            PlayAlive = false;
            // MyMap.PlayerAlive(2) is only called when PlayerAlive(1) returned false.
            if (!MyMap.PlayerAlive(1)) {
                MyMap.PlayerAlive(2);
            }
            PlayExit = true;
            MyMap.NewSoundAlways(24);
            // The player's remaining dynamite, hammers and white keys are added to the map's
            // carry-over totals. A player holding 9999 white keys adds all 9999.
            MyMap.DynamiteLeft += PlayerDynamite;
            MyMap.HammersLeft += PlayHammer;
            MyMap.WhiteKeyLeft += PlayerWhiteKey;
        }

        /// <summary>
        /// Spends one white key for a white-lock gate and returns whether one was available. The
        /// unlimited value 9999 is not decremented, and a count of 0 returns false without changing
        /// anything.
        /// </summary>
        protected bool UsedWhiteKey() {
            if (PlayerWhiteKey > 0) {
                if (PlayerWhiteKey < 9999) { PlayerWhiteKey--; }
                NewKey = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Raises the emeralds still required by one, but only while that count is above zero; used
        /// as the price of the class 73 gate.
        /// </summary>
        protected void AddEmerald() {
            if (MyMap.Emeralds > 0) { MyMap.Emeralds++; }
        }

        /// <summary>
        /// Activates a wheel at (x, y). The timer restarts at WheelTimeMax even if a wheel is
        /// already running.
        /// </summary>
        protected void UseNormWheel(int x, int y) {
            MyMap.WheelTime = MyMap.WheelTimeMax;
            // A previous wheel, recorded with non-negative coordinates, is first reset to code
            // 21200 so that only one wheel cell is marked active.
            if (MyMap.WheelX >= 0 && MyMap.WheelY >= 0) { MyMap.Map.Set(MyMap.WheelX, MyMap.WheelY, 21200); }
            // With WheelTimeMax at 0 nothing is marked and no robot target is set, but
            // WheelSpinned still counts the use.
            if (MyMap.WheelTime > 0) {
                MyMap.RobotX = x;
                MyMap.RobotY = y;
                MyMap.Map.Set(x, y, 2801);
                MyMap.NewSoundAlways(9);
                MyMap.SearchMap.Set(x, y, true);
                MyMap.WheelX = x;
                MyMap.WheelY = y;
            }
            MyMap.WheelSpinned++;
        }

        /// <summary>
        /// Handles the timer wheel. The previously recorded gate wheel cell is always reset to
        /// 21201 first.
        /// </summary>
        protected void UseTimeWheel(int x, int y) {
            if (MyMap.GateWheelX >= 0 && MyMap.GateWheelY >= 0) { MyMap.Map.Set(MyMap.GateWheelX, MyMap.GateWheelY, 21201); }
            // A stopped timer (0) starts a new cycle: the cell is marked 2901, TimeGateOpen is set
            // and the position is recorded, provided TimeWheelTimeMax is above 0.
            if (MyMap.TimeWheelTime == 0) {
                MyMap.TimeWheelTime = MyMap.TimeWheelTimeMax;
                if (MyMap.TimeWheelTime > 0) {
                    MyMap.Map.Set(x, y, 2901);
                    MyMap.SearchMap.Set(x, y, true);
                    MyMap.TimeGateOpen = true;
                    MyMap.GateWheelX = x;
                    MyMap.GateWheelY = y;
                }
            }
            else {
                // While the timer is running, using a wheel only refreshes it to the maximum and
                // marks this cell 2901. GateWheelX/Y keep their earlier values.
                MyMap.TimeWheelTime = MyMap.TimeWheelTimeMax;
                MyMap.Map.Set(x, y, 2901);
            }
        }

        /// <summary>
        /// Only sets the request flag and counter; the map carries out the lighting change.
        /// </summary>
        protected void UseLightSwitch() {
            MyMap.NewLight = true;
            MyMap.LightswitchedUsed++;
        }

        /// <summary>
        /// Callers check PlayHammer &gt; 0 first, so the count does not go below zero along the
        /// paths in this class.
        /// </summary>
        protected void UseHammer() {
            PlayHammer--;
            MyMap.HammersUsed++;
        }

        protected void OpenBox() {
            MyMap.ChestsOpened++;
        }

        protected void CollectYingYang() {
            MyMap.YingYangCollected = true;
        }

        /// <summary>
        /// A turn happens and is counted only when MyMap.CanTurn allows it.
        /// </summary>
        protected void TurnLeft() {
            if (MyMap.CanTurn) {
                MyMap.StartTurnLeft();
                MyMap.TurnUsed++;
            }
        }
        protected void TurnRight() {
            if (MyMap.CanTurn) {
                MyMap.StartTurnRight();
                MyMap.TurnUsed++;
            }
        }
        protected void Turn180() {
            if (MyMap.CanTurn) {
                MyMap.StartTurn180();
                MyMap.TurnUsed++;
            }
        }

        /// <summary>
        /// Common finish for an active switch press: shows the given animation, keeps the player in
        /// place, latches NoSwitch so the same press cannot toggle again, and plays sound 28 if the
        /// position is visible.
        /// </summary>
        protected void Switched(dcConsts.tPlayerAnim newAnim) {
            Anim = newAnim;
            NoMove = true;
            NoSwitch = true;
            MyMap.NewSoundVisible(28, posX, posY);
        }

        /// <summary>
        /// Advances the belt picked by PlayerField (29, 33, 34 or 48) to its next direction,
        /// wrapping after four. Any other class still runs Switched.
        /// </summary>
        protected void ActiveBeltSwitch(dcConsts.tPlayerAnim newAnim) {
            if (!NoSwitch) {
                switch (PlayerField) {
                    case 29:
                        // Direction cycles modulo 4; for example, value 3 becomes (3 + 1) % 4 = 0.
                        MyMap.BeltgDirection = (dcConsts.tConveyorBeltMove)(((short)MyMap.BeltgDirection + 1) % 4);
                        MyMap.BeltgChange = true;
                        break;
                    case 33:
                        MyMap.BeltrDirection = (dcConsts.tConveyorBeltMove)(((short)MyMap.BeltrDirection + 1) % 4);
                        MyMap.BeltrChange = true;
                        break;
                    case 34:
                        MyMap.BeltbDirection = (dcConsts.tConveyorBeltMove)(((short)MyMap.BeltbDirection + 1) % 4);
                        MyMap.BeltbChange = true;
                        break;
                    case 48:
                        MyMap.BeltyDirection = (dcConsts.tConveyorBeltMove)(((short)MyMap.BeltyDirection + 1) % 4);
                        MyMap.BeltyChange = true;
                        break;

                }
                Switched(newAnim);
            }
        }

        /// <summary>
        /// Only flags SwitchGateChange; the gate toggle is left to the map.
        /// </summary>
        protected void ActiveGateSwitch(dcConsts.tPlayerAnim newAnim) {
            if (!NoSwitch) {
                MyMap.SwitchGateChange = true;
                Switched(newAnim);
            }
        }

        protected void ActiveLightSwitch(dcConsts.tPlayerAnim newAnim) {
            if (!NoSwitch) {
                Switched(newAnim);
                UseLightSwitch();
            }
        }

        /// <summary>
        /// The wall timer starts only when it is idle (0), so a press while it runs does not extend
        /// it.
        /// </summary>
        protected void ActiveWallSwitch(dcConsts.tPlayerAnim newAnim) {
            if (!NoSwitch) {
                Switched(newAnim);
                if (MyMap.WallTime == 0) { MyMap.WallTime = MyMap.WallTimeMax; }
            }
        }

        /// <summary>
        /// Toggles the g light group, then calls LightgChanged so the map can react to the new
        /// state. The y, r and b variants below follow the same order.
        /// </summary>
        protected void ActiveLightgSwitch(dcConsts.tPlayerAnim newAnim) {
            if (!NoSwitch) {
                Switched(newAnim);
                MyMap.LightgActive = !MyMap.LightgActive;
                MyMap.LightgChanged();
            }
        }

        protected void ActiveLightySwitch(dcConsts.tPlayerAnim newAnim) {
            if (!NoSwitch) {
                Switched(newAnim);
                MyMap.LightyActive = !MyMap.LightyActive;
                MyMap.LightyChanged();
            }
        }

        protected void ActiveLightrSwitch(dcConsts.tPlayerAnim newAnim) {
            if (!NoSwitch) {
                Switched(newAnim);
                MyMap.LightrActive = !MyMap.LightrActive;
                MyMap.LightrChanged();
            }
        }

        protected void ActiveLightbSwitch(dcConsts.tPlayerAnim newAnim) {
            if (!NoSwitch) {
                Switched(newAnim);
                MyMap.LightbActive = !MyMap.LightbActive;
                MyMap.LightbChanged();
            }
        }

        /// <summary>
        /// field is the raw Map code of the switch cell. Only the four listed codes toggle a
        /// replicator; any other code in classes 67 to 70 still runs Switched and latches NoSwitch
        /// without toggling.
        /// </summary>
        protected void ActiveReplicatorSwitch(dcConsts.tPlayerAnim newAnim, short field) {
            if (!NoSwitch) {
                Switched(newAnim);
                switch (field) {
                    case 22104: // Replicator right
                        MyMap.ReplicatorrActive = !MyMap.ReplicatorrActive;
                        MyMap.ReprChanged();
                        break;

                    case 22109: // Replicator down
                        MyMap.ReplicatoryActive = !MyMap.ReplicatoryActive;
                        MyMap.RepyChanged();
                        break;

                    case 22114: // Replicator left
                        MyMap.ReplicatorbActive = !MyMap.ReplicatorbActive;
                        MyMap.RepbChanged();
                        break;

                    case 22119: // Replicator up
                        MyMap.ReplicatorgActive = !MyMap.ReplicatorgActive;
                        MyMap.RepgChanged();
                        break;
                }
            }
        }

        /// <summary>
        /// Unlike the other active switches this ignores and does not set NoSwitch, so it fires on
        /// every turn the player presses against it. Codes 1373 to 1377 each raise one Bomb2
        /// request flag.
        /// </summary>
        protected void ActiveBomb2Switch(dcConsts.tPlayerAnim newAnim, short field) { // aus 22070
            Anim = newAnim;
            NoMove = true;
            switch (field) {
                case 1373: // left, dcCreateBomb2left
                    MyMap.Bomb2Left = true;
                    break;
                case 1374: // right, dcCreateBomb2right
                    MyMap.Bomb2Right = true;
                    break;
                case 1375: // up, dcCreateBomb2up
                    MyMap.Bomb2Up = true;
                    break;
                case 1376: // down, dcCreateBomb2down
                    MyMap.Bomb2Down = true;
                    break;
                case 1377: // explo, dcCreateBomb2explo
                    MyMap.Bomb2Explo = true;
                    break;
            }
            MyMap.NewSoundVisible(28, posX, posY);
        }

        /// <summary>
        /// Turn switches: class 80 turns left, 81 turns right, 82 turns 180 degrees, each subject
        /// to MyMap.CanTurn.
        /// </summary>
        protected void ActiveTurnSwitch(dcConsts.tPlayerAnim newAnim) {
            if (!NoSwitch) {
                switch (PlayerField) {
                    case 80:
                        TurnLeft();
                        break;
                    case 81:
                        TurnRight();
                        break;
                    case 82:
                        Turn180();
                        break;
                }
                Switched(newAnim);
            }
        }

        /// <summary>
        /// Used for box and wall cells in active mode: only shows the push animation and ends the
        /// turn in place.
        /// </summary>
        protected void ActivePlayer(dcConsts.tPlayerAnim newAnim) {
            Anim = newAnim;
            NoMove = true;
        }

        /// <summary>
        /// Shared one-cell step to the right. SetPlayLeave runs before posX changes so the old cell
        /// is restored.
        /// </summary>
        protected void MoveRight(short newBlock, int newSound) {
            SetPlayLeave();
            // A newBlock of -1 leaves the target's Map code as it is (used for tube pieces);
            // otherwise the target receives the given code.
            if (newBlock > -1) { MyMap.Map.Set(posX + 1, posY, newBlock); }
            MyMap.Map2.Set(posX + 1, posY, PlayerNum);
            MyMap.SearchMap.Set(posX + 1, posY, true);
            posX++;
            Move = dcConsts.tPlayerMove.MoveRight;
            Anim = dcConsts.tPlayerAnim.AnimRight;
            // Resets the code the next SetPlayLeave will restore to 20000 for the cell just
            // entered.
            PlayLeave = 20000;
            MyMap.NewSoundVisible(newSound, posX, posY);
        }

        /// <summary>
        /// Steps right while pushing. The player's new cell receives newBlock1 and the cell beyond
        /// receives newBlock2, and both are flagged in SearchMap. Anim is not touched because
        /// callers have already chosen the push animation.
        /// </summary>
        protected void PushRight(short newBlock1, short newBlock2, int newSound) {
            SetPlayLeave();
            MyMap.Map.Set(posX + 1, posY, newBlock1);
            MyMap.Map2.Set(posX + 1, posY, PlayerNum);
            MyMap.Map.Set(posX + 2, posY, newBlock2);
            MyMap.SearchMap.Set(posX + 1, posY, true);
            MyMap.SearchMap.Set(posX + 2, posY, true);
            posX++;
            Move = dcConsts.tPlayerMove.MoveRight;
            PlayLeave = 20000;
            MyMap.NewSoundVisible(newSound, posX, posY);
        }

        /// <summary>
        /// Jumps two cells right past a gate or passage. Only the landing cell receives Map and
        /// Map2 codes; the gate cell keeps its code and is only flagged in SearchMap. MoveFast
        /// signals the two-cell distance.
        /// </summary>
        protected void GateRight(int newSound) {
            SetPlayLeave();
            MyMap.Map.Set(posX + 2, posY, 5299);
            MyMap.Map2.Set(posX + 2, posY, PlayerNum);
            MyMap.SearchMap.Set(posX + 1, posY, true);
            MyMap.SearchMap.Set(posX + 2, posY, true);
            posX += 2;
            Move = dcConsts.tPlayerMove.MoveRight;
            PlayLeave = 20000;
            MyMap.NewSoundVisible(newSound, posX, posY);
            MoveFast = true;
        }

        /// <summary>
        /// Steps into a right-hand cell of class 83. The step is refused when the cell diagonally
        /// above the target holds one of the classes listed below.
        /// </summary>
        protected void ActiveRightEmpty() {
            if (posX < maxX) {
                // Looks at (posX + 1, posY - 1), the cell above the target, not at the target
                // itself.
                switch (dcTester.Feld.Test(MyMap.Map.Get(posX + 1, posY - 1))) {
                    // 2:Emerald  3:Diamond  4:Boulder   21:Trap   23:Bomb    24:Nut     37:Pearl  38:Crystal
                    // 46:NoAttack   74:BigBomb    75:Ruby
                    case 2:
                    case 3:
                    case 4:
                    case 21:
                    case 23:
                    case 24:
                    case 37:
                    case 38:
                    case 46:
                    case 74:
                    case 75:
                        NoMove = true;
                        break;
                    default:
                        MoveRight(5299, 8);
                        break;
                }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Digs through earth to the right. Target codes above 20115 get 5146 instead of 5110. For
        /// example, 20116 produces 5146.
        /// </summary>
        protected void ActiveRightEarth() {
            if (posX < maxX) {
                short block = 5110; //vten
                if (MyMap.Map.Get(posX + 1, posY) > 20115) { block = 5146; }  //gifvten
                MoveRight(block, 7);
                // After the step, posX is the new cell, so these check the earth directly above
                // and below where the player now stands.
                MyMap.CheckEarthUp(posX, posY - 1);
                MyMap.CheckEarthDown(posX, posY + 1);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Grass works like earth but always writes 5182 and has no code threshold.
        /// </summary>
        protected void ActiveRightGrass() {
            if (posX < maxX) {
                MoveRight(5182, 7); //gras ^ gras,
                MyMap.CheckEarthUp(posX, posY - 1);
                MyMap.CheckEarthDown(posX, posY + 1);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Enters a tube piece to the right. The step is refused with the push animation when
        /// GetPlayerPos reports the target cell, and also when the piece has no left-facing
        /// opening.
        /// </summary>
        protected void ActiveRightTube() {
            if (posX < maxX) {
                if (GetPlayerPos != null) {
                    int xx, yy;
                    GetPlayerPos(out xx, out yy);
                    if (yy == posY && xx == posX + 1) {
                        Anim = dcConsts.tPlayerAnim.AnimPushRight;
                        NoMove = true;
                        return;
                    }
                }
                // Accepted pieces are those the player can enter from the left. MoveRight(-1, ...)
                // keeps the tube code in Map and only writes PlayerNum into Map2.
                switch (MyMap.Map.Get(posX + 1, posY)) {
                    case 8300: // horizontal
                    case 8302: // oben links
                    case 8304: // unten links
                    case 8306: // T left
                    case 8308: // T unten
                    case 8309: // T oben
                    case 8310: // alle Richtungen
                        MoveRight(-1, 33);
                        break;
                    default:
                        NoMove = true;
                        break;
                }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Gem steps share one pattern: a bounds check, a move that writes a gem-specific code into
        /// the entered cell with a gem-specific sound, then the collector that updates score and
        /// Emeralds.
        /// </summary>
        protected void ActiveRightEmerald() {
            if (posX < maxX) {
                MoveRight(5209, 1);
                CollectEmerald();
            }
            else { NoMove = true; }
        }

        protected void ActiveRightRuby() {
            if (posX < maxX) {
                MoveRight(5245, 42);
                CollectRuby();
            }
            else { NoMove = true; }
        }

        protected void ActiveRightDiamond() {
            if (posX < maxX) {
                MoveRight(5218, 43);
                CollectDiamond();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Pushes a boulder one cell to the right. The push animation is set even when the push
        /// fails.
        /// </summary>
        protected void ActiveRightBoulder() {
            Anim = dcConsts.tPlayerAnim.AnimPushRight;
            if (posX < maxX) {
                // Three conditions must all hold: the cell past the boulder must be class 83, and
                // the cell under the boulder must be neither class 83 nor 84.
                if (dcTester.Feld.Test(MyMap.Map.Get(posX + 2, posY)) == 83 &&
                    dcTester.Feld.Test(MyMap.Map.Get(posX + 1, posY + 1)) != 83 &&
                    dcTester.Feld.Test(MyMap.Map.Get(posX + 1, posY + 1)) != 84) {
                    // Even when possible, the push succeeds only when MyMap.rnd.NewInt(2) returns
                    // 0; otherwise this turn is spent pushing in place.
                    if (MyMap.rnd.NewInt(2) == 0) {
                        // The code pair written depends on whether the cell below the boulder's
                        // destination tests as Boulder class 26.
                        if (dcTester.Boulder.Test(MyMap.Map.Get(posX + 2, posY + 1)) == 26) { // oben Boulder
                            PushRight(5452, 178, 13);
                        }
                        else {
                            PushRight(5380, 17, 13);
                        }
                    }
                    else { NoMove = true; }
                }
                else { NoMove = true; }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Same push rules as the boulder. The alternate pair is picked when the cell below the
        /// destination tests as Bomb class 13, and sound 40 plays either way.
        /// </summary>
        protected void ActiveRightBomb() {
            Anim = dcConsts.tPlayerAnim.AnimPushRight;
            if (posX < maxX) {
                if (dcTester.Feld.Test(MyMap.Map.Get(posX + 2, posY)) == 83 &&
                    dcTester.Feld.Test(MyMap.Map.Get(posX + 1, posY + 1)) != 83 &&
                    dcTester.Feld.Test(MyMap.Map.Get(posX + 1, posY + 1)) != 84) {
                    if (MyMap.rnd.NewInt(2) == 0) {
                        if (dcTester.Bomb.Test(MyMap.Map.Get(posX + 2, posY + 1)) == 13) { // oben Bomb
                            PushRight(5488, 1160, 40);
                        }
                        else {
                            PushRight(5398, 1117, 40);
                        }
                    }
                    else { NoMove = true; }
                }
                else { NoMove = true; }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Like ActiveRightBomb but with its own codes, and the plain case plays sound 41 instead
        /// of 40.
        /// </summary>
        protected void ActiveRightBigBomb() {
            Anim = dcConsts.tPlayerAnim.AnimPushRight;
            if (posX < maxX) {
                if (dcTester.Feld.Test(MyMap.Map.Get(posX + 2, posY)) == 83 &&
                    dcTester.Feld.Test(MyMap.Map.Get(posX + 1, posY + 1)) != 83 &&
                    dcTester.Feld.Test(MyMap.Map.Get(posX + 1, posY + 1)) != 84) {
                    if (MyMap.rnd.NewInt(2) == 0) {
                        if (dcTester.Bomb.Test(MyMap.Map.Get(posX + 2, posY + 1)) == 13) { // oben BigBomb
                            PushRight(5506, 1560, 40);
                        }
                        else {
                            PushRight(5416, 1517, 41);
                        }
                    }
                    else { NoMove = true; }
                }
                else { NoMove = true; }
            }
            else { NoMove = true; }
        }

        protected void ActiveRightPearl() {
            if (posX < maxX) {
                MoveRight(5227, 44);
                CollectPearl();
            }
            else { NoMove = true; }
        }

        protected void ActiveRightCrystal() {
            if (posX < maxX) {
                MoveRight(5236, 45);
                CollectCrystal();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Pushed like a boulder, using Boulder class 26 below the destination to pick between its
        /// two code pairs, with sound 39.
        /// </summary>
        protected void ActiveRightNut() {
            Anim = dcConsts.tPlayerAnim.AnimPushRight;
            if (posX < maxX) {
                if (dcTester.Feld.Test(MyMap.Map.Get(posX + 2, posY)) == 83 &&
                    dcTester.Feld.Test(MyMap.Map.Get(posX + 1, posY + 1)) != 83 &&
                    dcTester.Feld.Test(MyMap.Map.Get(posX + 1, posY + 1)) != 84) {
                    if (MyMap.rnd.NewInt(2) == 0) {
                        if (dcTester.Boulder.Test(MyMap.Map.Get(posX + 2, posY + 1)) == 26) { // oben Boulder
                            PushRight(5470, 960, 39);
                        }
                        else {
                            PushRight(5434, 917, 39);
                        }
                    }
                    else { NoMove = true; }
                }
                else { NoMove = true; }
            }
            else { NoMove = true; }
        }

        protected void ActiveRightDynamit() {
            if (posX < maxX) {
                MoveRight(5254, 49);
                CollectDynamite();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Picks up a key of class 7 to 12. Classes 7 to 10 are coloured keys (sound 46), 11 is
        /// white (47) and 12 is the skull key (48).
        /// </summary>
        protected void ActiveRightKey() {
            if (posX < maxX) {
                int sound = 0;
                switch (PlayerField) {
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                        CollectColorKey(PlayerField - 7);
                        sound = 46;
                        break;
                    case 11:
                        CollectWhiteKey();
                        sound = 47;
                        break;
                    case 12:
                        CollectSkullKey();
                        sound = 48;
                        break;
                }
                // The cast and subtraction map class 7 to 12 onto entries 0 to 5. For example,
                // class 11 writes 5344 into the entered cell.
                MoveRight(PlayerGetKeyActive[(short)PlayerField - 7], sound);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Passes a locked gate to the right by jumping two cells. The cell beyond the gate must be
        /// class 83; which key is required depends on PlayerField. No maxX check is made here.
        /// </summary>
        protected void ActiveRightGate() {
            Anim = dcConsts.tPlayerAnim.AnimRight;
            if (dcTester.Feld.Test(MyMap.Map.Get(posX + 2, posY)) == 83) {
                switch (PlayerField) {
                    case 17: // weie Schlosstr
                        if (UsedWhiteKey()) { GateRight(17); }
                        else { NoMove = true; }
                        break;

                    // Class 73 needs no key: it raises the emeralds still required by one when
                    // that count is above zero, then opens with sound 55.
                    case 73: // blas gruenes Schloss
                        AddEmerald();
                        GateRight(55);
                        break;

                    // Class 18 cannot be passed in this handler.
                    case 18: // Smaragdschloss
                        NoMove = true;
                        break;

                    // Class 47 opens with any coloured key. Classes 13 to 16 need the key at
                    // PlayerField - 13; for example, class 15 tests PlayerKey[2].
                    default:
                        if (PlayerField == 47) {  // Schlossklappe
                            if (PlayerKey[0] || PlayerKey[1] || PlayerKey[2] || PlayerKey[3]) { GateRight(17); }
                            else { NoMove = true; }
                        }
                        else if (PlayerKey[(int)PlayerField - 13]) { GateRight(17); }
                        else { NoMove = true; }
                        break;
                }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Special gates of classes 27 and 41 open without any key, as long as the cell beyond is
        /// class 83.
        /// </summary>
        protected void ActiveRightSpecialGate() {
            Anim = dcConsts.tPlayerAnim.AnimRight;
            if (dcTester.Feld.Test(MyMap.Map.Get(posX + 2, posY)) == 83) {
                GateRight(17);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Like the gem steps, but the pickup arms the shield instead of scoring.
        /// </summary>
        protected void ActiveRightShield() {
            if (posX < maxX) {
                MoveRight(5263, 50);
                CollectShield();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Like the gem steps; the pickup adds MyMap.ExtraTime to the clock.
        /// </summary>
        protected void ActiveRightTime() {
            if (posX < maxX) {
                MoveRight(5281, 51);
                CollectTime();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Like the gem steps; the pickup adds one hammer and HammerScore.
        /// </summary>
        protected void ActiveRightHammer() {
            if (posX < maxX) {
                MoveRight(5362, 58);
                CollectHammer();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Steps onto a mine. With the shield active, the mine is walked over as earth.
        /// </summary>
        protected void ActiveRightMine() {
            if (posX < maxX) {
                if (PlayShield) {
                    MoveRight(5110, 7);
                }
                else {
                    // Without a shield the player still moves onto the cell, but Map gets 2163 and
                    // Map2 gets 20000 instead of PlayerNum, PlayAlive goes false and EndTime drops
                    // to 0.
                    SetPlayLeave();
                    MyMap.Map.Set(posX + 1, posY, 2163);
                    MyMap.Map2.Set(posX + 1, posY, 20000);
                    MyMap.SearchMap.Set(posX + 1, posY, true);
                    PlayAlive = false;
                    MyMap.NewSoundAlways(30);
                    MyMap.EndTime = 0;
                    // Runs before posX++, so posX + 2 is the cell just beyond the mine.
                    MyMap.CheckEarthRight(posX + 2, posY);
                    posX++;
                    PlayLeave = 20000;
                    Move = dcConsts.tPlayerMove.MoveRight;
                    Anim = dcConsts.tPlayerAnim.AnimRight;
                }
                // Both branches reach here with posX already advanced. The earth above and below
                // the new cell is checked, and sound 15 plays in either case.
                MyMap.CheckEarthUp(posX, posY - 1);
                MyMap.CheckEarthDown(posX, posY + 1);
                MyMap.NewSoundAlways(15);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Cells of class 32 are enterable only while shielded, and then write 5299 like an empty
        /// step.
        /// </summary>
        protected void ActiveRightExplo() {
            if (posX < maxX) {
                if (PlayShield) {
                    MoveRight(5299, 8);
                }
                else { NoMove = true; }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Wheels are used from a distance: the player does not move, and no bounds check is made.
        /// </summary>
        protected void ActiveRightNormWheel() {
            UseNormWheel(posX + 1, posY);
        }

        protected void ActiveRightTimeWheel() {
            UseTimeWheel(posX + 1, posY);
        }

        /// <summary>
        /// Records the note as the cell code minus 21900 before stepping. For example, code 21903
        /// sets DoNote to 3.
        /// </summary>
        protected void ActiveRightNote() {
            if (posX < maxX) {
                MyMap.DoNote = MyMap.Map.Get(posX + 1, posY) - 21900;
                MoveRight(5263, 59);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Moves through a passage only when its dcTester.Special class is 61, jumping two cells
        /// like a gate with sound 56. Other passage types refuse with NoAnim.
        /// </summary>
        protected void ActiveRightPassage() {
            if (dcTester.Special.Test(MyMap.Map.Get(posX + 1, posY)) == 61) { // X rechts zu
                Anim = dcConsts.tPlayerAnim.AnimRight;
                if (dcTester.Feld.Test(MyMap.Map.Get(posX + 2, posY)) == 83) {
                    GateRight(56);
                }
                else { NoMove = true; }
            }
            else {
                Anim = dcConsts.tPlayerAnim.NoAnim;
                NoMove = true;
            }
        }

        /// <summary>
        /// Asks the map for the paired teleporter of the same Special class. A returned tx of -1
        /// means none was found, and then none of the fields below is changed.
        /// </summary>
        protected void ActiveRightTeleporter() {
            int tx, ty;
            MyMap.GetTeleporter(dcTester.Special.Test(MyMap.Map.Get(posX + 1, posY)), posX + 1, posY, out tx, out ty);
            if (tx > -1) {
                Anim = dcConsts.tPlayerAnim.AnimRight;
                // The player lands one cell to the right of the destination teleporter, which must
                // be class 83.
                if (dcTester.Feld.Test(MyMap.Map.Get(tx + 1, ty)) == 83) {
                    SetPlayLeave();
                    MyMap.Map.Set(tx + 1, ty, 5299);
                    MyMap.Map2.Set(tx + 1, ty, PlayerNum);
                    MyMap.SearchMap.Set(tx + 1, ty, true);
                    posX = tx + 1;
                    posY = ty;
                    Move = dcConsts.tPlayerMove.MoveRight;
                    PlayLeave = 20000;
                    MyMap.NewSoundAlways(32, posX, posY);
                    // The position has jumped, so the view must be recomputed.
                    NewScroll = true;
                }
                else { NoMove = true; }
            }
        }

        /// <summary>
        /// Enters an exit. The exit cell gets 2700 for class 25 and 2725 for class 35. Map2 is not
        /// written, and EnterExit then takes the player out of play.
        /// </summary>
        protected void ActiveRightExit() {
            if (posX < maxX) {
                SetPlayLeave();
                if (PlayerField == 25) {
                    MyMap.Map.Set(posX + 1, posY, 2700);
                }
                else {
                    MyMap.Map.Set(posX + 1, posY, 2725);
                }
                Move = dcConsts.tPlayerMove.MoveRight;
                Anim = dcConsts.tPlayerAnim.AnimRight;
                MyMap.SearchMap.Set(posX + 1, posY, true);
                posX++;
                EnterExit();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Collecting only sets MyMap.YingYangCollected; it neither scores nor counts.
        /// </summary>
        protected void ActiveRightYingYang() {
            if (posX < maxX) {
                MoveRight(8702, 60);
                CollectYingYang();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Unlike boulders and bombs, this push needs only a class 83 cell beyond; there is no
        /// support check or random chance.
        /// </summary>
        protected void ActiveRightBomb2() {
            Anim = dcConsts.tPlayerAnim.AnimPushRight;
            if (posX < maxX) {
                if (dcTester.Feld.Test(MyMap.Map.Get(posX + 2, posY)) == 83) {
                    PushRight(5524, 1319, 34);
                }
                else { NoMove = true; }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Left-hand mirror of MoveRight with the same write order: restore the old cell,
        /// optionally write newBlock, then claim the target.
        /// </summary>
        protected void MoveLeft(short newBlock, int newSound) {
            SetPlayLeave();
            if (newBlock > -1) { MyMap.Map.Set(posX - 1, posY, newBlock); }
            MyMap.Map2.Set(posX - 1, posY, PlayerNum);
            MyMap.SearchMap.Set(posX - 1, posY, true);
            posX--;
            Move = dcConsts.tPlayerMove.MoveLeft;
            Anim = dcConsts.tPlayerAnim.AnimLeft;
            PlayLeave = 20000;
            MyMap.NewSoundVisible(newSound, posX, posY);
        }

        /// <summary>
        /// Left mirror of PushRight: posX - 1 receives newBlock1 and posX - 2 receives newBlock2.
        /// </summary>
        protected void PushLeft(short newBlock1, short newBlock2, int newSound) {
            SetPlayLeave();
            MyMap.Map.Set(posX - 1, posY, newBlock1);
            MyMap.Map2.Set(posX - 1, posY, PlayerNum);
            MyMap.Map.Set(posX - 2, posY, newBlock2);
            MyMap.SearchMap.Set(posX - 1, posY, true);
            MyMap.SearchMap.Set(posX - 2, posY, true);
            posX--;
            Move = dcConsts.tPlayerMove.MoveLeft;
            PlayLeave = 20000;
            MyMap.NewSoundVisible(newSound, posX, posY);
        }

        /// <summary>
        /// Left mirror of GateRight: the player lands at posX - 2 and the gate cell is only
        /// flagged.
        /// </summary>
        protected void GateLeft(int newSound) {
            SetPlayLeave();
            MyMap.Map.Set(posX - 2, posY, 5299);
            MyMap.Map2.Set(posX - 2, posY, PlayerNum);
            MyMap.SearchMap.Set(posX - 1, posY, true);
            MyMap.SearchMap.Set(posX - 2, posY, true);
            posX -= 2;
            Move = dcConsts.tPlayerMove.MoveLeft;
            PlayLeave = 20000;
            MyMap.NewSoundVisible(newSound, posX, posY);
            MoveFast = true;
        }

        /// <summary>
        /// Left mirror of ActiveRightEmpty, with the same set of classes refusing the step.
        /// </summary>
        protected void ActiveLeftEmpty() {
            if (posX > minX) {
                // The cell checked is above the target, at (posX - 1, posY - 1).
                switch (dcTester.Feld.Test(MyMap.Map.Get(posX - 1, posY - 1))) {
                    // 2:Emerald  3:Diamond  4:Boulder   21:Trap   23:Bomb    24:Nut     37:Pearl  38:Crystal
                    // 46:NoAttack   74:BigBomb    75:Ruby
                    case 2:
                    case 3:
                    case 4:
                    case 21:
                    case 23:
                    case 24:
                    case 37:
                    case 38:
                    case 46:
                    case 74:
                    case 75:
                        NoMove = true;
                        break;
                    default:
                        MoveLeft(5299, 8);
                        break;
                }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Left-side earth codes are 5101, or 5137 when the target code exceeds 20115.
        /// </summary>
        protected void ActiveLeftEarth() {
            if (posX > minX) {
                short block = 5101;
                if (MyMap.Map.Get(posX - 1, posY) > 20115) { block = 5137; }  //gifvten
                MoveLeft(block, 7);
                MyMap.CheckEarthUp(posX, posY - 1);
                MyMap.CheckEarthDown(posX, posY + 1);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Left grass writes 5173.
        /// </summary>
        protected void ActiveLeftGrass() {
            if (posX > minX) {
                MoveLeft(5173, 7); //grasl ^ gras,
                MyMap.CheckEarthUp(posX, posY - 1);
                MyMap.CheckEarthDown(posX, posY + 1);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Left tube entry: the reported position at posX - 1 refuses with the push-left animation,
        /// and otherwise the target must open to the right.
        /// </summary>
        protected void ActiveLeftTube() {
            if (posX > minX) {
                if (GetPlayerPos != null) {
                    int xx, yy;
                    GetPlayerPos(out xx, out yy);
                    if (yy == posY && xx == posX - 1) {
                        Anim = dcConsts.tPlayerAnim.AnimPushLeft;
                        NoMove = true;
                        return;
                    }
                }
                // Pieces accepted here are those enterable from the right.
                switch (MyMap.Map.Get(posX - 1, posY)) {
                    case 8300: // horizontal
                    case 8303: // rechts oben
                    case 8305: // rechts unten
                    case 8307: // T rechts
                    case 8308: // T unten
                    case 8309: // T oben
                    case 8310: // alle Richtungen
                        MoveLeft(-1, 33);
                        break;
                    default:
                        NoMove = true;
                        break;
                }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Left gem steps use the same codes and sounds as the right-hand ones.
        /// </summary>
        protected void ActiveLeftEmerald() {
            if (posX > minX) {
                MoveLeft(5209, 1);
                CollectEmerald();
            }
            else { NoMove = true; }
        }

        protected void ActiveLeftRuby() {
            if (posX > minX) {
                MoveLeft(5245, 42);
                CollectRuby();
            }
            else { NoMove = true; }
        }

        protected void ActiveLeftDiamond() {
            if (posX > minX) {
                MoveLeft(5218, 43);
                CollectDiamond();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Left boulder push with the same conditions as on the right. The codes differ: 5443/187
        /// when a boulder lies below the destination, otherwise 5371/9.
        /// </summary>
        protected void ActiveLeftBoulder() {
            Anim = dcConsts.tPlayerAnim.AnimPushLeft;
            if (posX > minX) {
                if (dcTester.Feld.Test(MyMap.Map.Get(posX - 2, posY)) == 83 &&
                    dcTester.Feld.Test(MyMap.Map.Get(posX - 1, posY + 1)) != 83 &&
                    dcTester.Feld.Test(MyMap.Map.Get(posX - 1, posY + 1)) != 84) {
                    if (MyMap.rnd.NewInt(2) == 0) {
                        if (dcTester.Boulder.Test(MyMap.Map.Get(posX - 2, posY + 1)) == 26) { // oben Boulder
                            PushLeft(5443, 187, 13);
                        }
                        else {
                            PushLeft(5371, 9, 13);
                        }
                    }
                    else { NoMove = true; }
                }
                else { NoMove = true; }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Left bomb push: 5479/1169 when Bomb class 13 lies below the destination, otherwise
        /// 5389/1109, with sound 40.
        /// </summary>
        protected void ActiveLeftBomb() {
            Anim = dcConsts.tPlayerAnim.AnimPushLeft;
            if (posX > minX) {
                if (dcTester.Feld.Test(MyMap.Map.Get(posX - 2, posY)) == 83 &&
                    dcTester.Feld.Test(MyMap.Map.Get(posX - 1, posY + 1)) != 83 &&
                    dcTester.Feld.Test(MyMap.Map.Get(posX - 1, posY + 1)) != 84) {
                    if (MyMap.rnd.NewInt(2) == 0) {
                        if (dcTester.Bomb.Test(MyMap.Map.Get(posX - 2, posY + 1)) == 13) { // oben Bomb
                            PushLeft(5479, 1169, 40);
                        }
                        else {
                            PushLeft(5389, 1109, 40);
                        }
                    }
                    else { NoMove = true; }
                }
                else { NoMove = true; }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Left big-bomb push: 5497/1569 with sound 40, or 5407/1509 with sound 41.
        /// </summary>
        protected void ActiveLeftBigBomb() {
            Anim = dcConsts.tPlayerAnim.AnimPushLeft;
            if (posX > minX) {
                if (dcTester.Feld.Test(MyMap.Map.Get(posX - 2, posY)) == 83 &&
                    dcTester.Feld.Test(MyMap.Map.Get(posX - 1, posY + 1)) != 83 &&
                    dcTester.Feld.Test(MyMap.Map.Get(posX - 1, posY + 1)) != 84) {
                    if (MyMap.rnd.NewInt(2) == 0) {
                        if (dcTester.Bomb.Test(MyMap.Map.Get(posX - 2, posY + 1)) == 13) { // oben BigBomb
                            PushLeft(5497, 1569, 40);
                        }
                        else {
                            PushLeft(5407, 1509, 41);
                        }
                    }
                    else { NoMove = true; }
                }
                else { NoMove = true; }
            }
            else { NoMove = true; }
        }

        protected void ActiveLeftPearl() {
            if (posX > minX) {
                MoveLeft(5227, 44);
                CollectPearl();
            }
            else { NoMove = true; }
        }

        protected void ActiveLeftCrystal() {
            if (posX > minX) {
                MoveLeft(5236, 45);
                CollectCrystal();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Left nut push, choosing between 5461/969 and 5425/909 by Boulder class 26 below the
        /// destination.
        /// </summary>
        protected void ActiveLeftNut() {
            Anim = dcConsts.tPlayerAnim.AnimPushLeft;
            if (posX > minX) {
                if (dcTester.Feld.Test(MyMap.Map.Get(posX - 2, posY)) == 83 &&
                    dcTester.Feld.Test(MyMap.Map.Get(posX - 1, posY + 1)) != 83 &&
                    dcTester.Feld.Test(MyMap.Map.Get(posX - 1, posY + 1)) != 84) {
                    if (MyMap.rnd.NewInt(2) == 0) {
                        if (dcTester.Boulder.Test(MyMap.Map.Get(posX - 2, posY + 1)) == 26) { // oben Boulder
                            PushLeft(5461, 969, 39);
                        }
                        else {
                            PushLeft(5425, 909, 39);
                        }
                    }
                    else { NoMove = true; }
                }
                else { NoMove = true; }
            }
            else { NoMove = true; }
        }

        protected void ActiveLeftDynamit() {
            if (posX > minX) {
                MoveLeft(5254, 49);
                CollectDynamite();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Same key handling as ActiveRightKey, with the step going left.
        /// </summary>
        protected void ActiveLeftKey() {
            if (posX > minX) {
                int sound = 0;
                switch (PlayerField) {
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                        CollectColorKey(PlayerField - 7);
                        sound = 46;
                        break;
                    case 11:
                        CollectWhiteKey();
                        sound = 47;
                        break;
                    case 12:
                        CollectSkullKey();
                        sound = 48;
                        break;
                }
                MoveLeft(PlayerGetKeyActive[(short)PlayerField - 7], sound);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Left gate with the same key rules: class 17 spends a white key, 73 raises Emeralds, 18
        /// refuses, 47 needs any coloured key, and 13 to 16 need PlayerKey[class - 13].
        /// </summary>
        protected void ActiveLeftGate() {
            Anim = dcConsts.tPlayerAnim.AnimLeft;
            if (dcTester.Feld.Test(MyMap.Map.Get(posX - 2, posY)) == 83) {
                switch (PlayerField) {
                    case 17: // weie Schlosstr
                        if (UsedWhiteKey()) { GateLeft(17); }
                        else { NoMove = true; }
                        break;

                    case 73: // blas gruenes Schloss
                        AddEmerald();
                        GateLeft(55);
                        break;

                    case 18: // Smaragdschloss
                        NoMove = true;
                        break;

                    // For example, class 14 tests PlayerKey[1].
                    default:
                        if (PlayerField == 47) {  // Schlossklappe
                            if (PlayerKey[0] || PlayerKey[1] || PlayerKey[2] || PlayerKey[3]) { GateLeft(17); }
                            else { NoMove = true; }
                        }
                        else if (PlayerKey[(int)PlayerField - 13]) { GateLeft(17); }
                        else { NoMove = true; }
                        break;
                }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Keyless gate to the left, needing only class 83 at posX - 2.
        /// </summary>
        protected void ActiveLeftSpecialGate() {
            Anim = dcConsts.tPlayerAnim.AnimLeft;
            if (dcTester.Feld.Test(MyMap.Map.Get(posX - 2, posY)) == 83) {
                GateLeft(17);
            }
            else { NoMove = true; }
        }

        protected void ActiveLeftShield() {
            if (posX > minX) {
                MoveLeft(5263, 50);
                CollectShield();
            }
            else { NoMove = true; }
        }

        protected void ActiveLeftTime() {
            if (posX > minX) {
                MoveLeft(5281, 51);
                CollectTime();
            }
            else { NoMove = true; }
        }

        protected void ActiveLeftHammer() {
            if (posX > minX) {
                MoveLeft(5362, 58);
                CollectHammer();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Left mine handling, as on the right. With a shield the cell becomes 5101.
        /// </summary>
        protected void ActiveLeftMine() {
            if (posX > minX) {
                if (PlayShield) {
                    MoveLeft(5101, 7);
                }
                else {
                    SetPlayLeave();
                    MyMap.Map.Set(posX - 1, posY, 2163);
                    MyMap.Map2.Set(posX - 1, posY, 20000);
                    MyMap.SearchMap.Set(posX - 1, posY, true);
                    PlayAlive = false;
                    MyMap.NewSoundAlways(30);
                    MyMap.EndTime = 0;
                    // Checks posX - 2 while posX still names the player's starting cell, so this
                    // is the cell just past the mine.
                    MyMap.CheckEarthLeft(posX - 2, posY);
                    posX--;
                    PlayLeave = 20000;
                    Move = dcConsts.tPlayerMove.MoveLeft;
                    Anim = dcConsts.tPlayerAnim.AnimLeft;
                }
                MyMap.CheckEarthUp(posX, posY - 1);
                MyMap.CheckEarthDown(posX, posY + 1);
                MyMap.NewSoundAlways(15);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Left explosion cell, enterable only while shielded.
        /// </summary>
        protected void ActiveLeftExplo() {
            if (posX > minX) {
                if (PlayShield) {
                    MoveLeft(5299, 8);
                }
                else { NoMove = true; }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Uses the wheel at posX - 1 without moving or checking bounds.
        /// </summary>
        protected void ActiveLeftNormWheel() {
            UseNormWheel(posX - 1, posY);
        }

        protected void ActiveLeftTimeWheel() {
            UseTimeWheel(posX - 1, posY);
        }

        /// <summary>
        /// Left note cell; DoNote is the code minus 21900.
        /// </summary>
        protected void ActiveLeftNote() {
            if (posX > minX) {
                MyMap.DoNote = MyMap.Map.Get(posX - 1, posY) - 21900;
                MoveLeft(5263, 59);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Left passage, accepted only when its Special class is 60.
        /// </summary>
        protected void ActiveLeftPassage() {
            if (dcTester.Special.Test(MyMap.Map.Get(posX - 1, posY)) == 60) { // Dpassage
                Anim = dcConsts.tPlayerAnim.AnimLeft;
                if (dcTester.Feld.Test(MyMap.Map.Get(posX - 2, posY)) == 83) {
                    GateLeft(56);
                }
                else { NoMove = true; }
            }
            else {
                Anim = dcConsts.tPlayerAnim.NoAnim;
                NoMove = true;
            }
        }

        /// <summary>
        /// Left teleport: the player lands at tx - 1 of the destination, which must be class 83,
        /// and NewScroll is raised.
        /// </summary>
        protected void ActiveLeftTeleporter() {
            int tx, ty;
            MyMap.GetTeleporter(dcTester.Special.Test(MyMap.Map.Get(posX - 1, posY)), posX - 1, posY, out tx, out ty);
            if (tx > -1) {
                Anim = dcConsts.tPlayerAnim.AnimLeft;
                if (dcTester.Feld.Test(MyMap.Map.Get(tx - 1, ty)) == 83) {
                    SetPlayLeave();
                    MyMap.Map.Set(tx - 1, ty, 5299);
                    MyMap.Map2.Set(tx - 1, ty, PlayerNum);
                    MyMap.SearchMap.Set(tx - 1, ty, true);
                    posX = tx - 1;
                    posY = ty;
                    Move = dcConsts.tPlayerMove.MoveLeft;
                    PlayLeave = 20000;
                    MyMap.NewSoundAlways(32, posX, posY);
                    NewScroll = true;
                }
                else { NoMove = true; }
            }
        }

        /// <summary>
        /// Left exit, with the same class 25 / 35 code choice as ActiveRightExit.
        /// </summary>
        protected void ActiveLeftExit() {
            if (posX > minX) {
                SetPlayLeave();
                if (PlayerField == 25) {
                    MyMap.Map.Set(posX - 1, posY, 2700); // linkes Exit right
                }
                else {
                    MyMap.Map.Set(posX - 1, posY, 2725);
                }
                Move = dcConsts.tPlayerMove.MoveLeft;
                Anim = dcConsts.tPlayerAnim.AnimLeft;
                MyMap.SearchMap.Set(posX - 1, posY, true);
                posX--;
                EnterExit();
            }
            else { NoMove = true; }
        }

        protected void ActiveLeftYingYang() {
            if (posX > minX) {
                MoveLeft(8702, 60);
                CollectYingYang();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Left push of class 65 with codes 5515/1310 and sound 34, needing only class 83 beyond.
        /// </summary>
        protected void ActiveLeftBomb2() {
            Anim = dcConsts.tPlayerAnim.AnimPushLeft;
            if (posX > minX) {
                if (dcTester.Feld.Test(MyMap.Map.Get(posX - 2, posY)) == 83) {
                    PushLeft(5515, 1310, 34);
                }
                else { NoMove = true; }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Upward mirror of MoveRight, changing posY instead of posX.
        /// </summary>
        protected void MoveUp(short newBlock, int newSound) {
            SetPlayLeave();
            if (newBlock > -1) { MyMap.Map.Set(posX, posY - 1, newBlock); }
            MyMap.Map2.Set(posX, posY - 1, PlayerNum);
            MyMap.SearchMap.Set(posX, posY - 1, true);
            posY--;
            Move = dcConsts.tPlayerMove.MoveUp;
            Anim = dcConsts.tPlayerAnim.AnimUp;
            PlayLeave = 20000;
            MyMap.NewSoundVisible(newSound, posX, posY);
        }

        /// <summary>
        /// Upward push: posY - 1 receives newBlock1 and posY - 2 receives newBlock2. It has no
        /// callers in the Up handlers except ActiveUpBomb2.
        /// </summary>
        protected void PushUp(short newBlock1, short newBlock2, int newSound) {
            SetPlayLeave();
            MyMap.Map.Set(posX, posY - 1, newBlock1);
            MyMap.Map2.Set(posX, posY - 1, PlayerNum);
            MyMap.Map.Set(posX, posY - 2, newBlock2);
            MyMap.SearchMap.Set(posX, posY - 1, true);
            MyMap.SearchMap.Set(posX, posY - 2, true);
            posY--;
            Move = dcConsts.tPlayerMove.MoveUp;
            PlayLeave = 20000;
            MyMap.NewSoundVisible(newSound, posX, posY);
        }

        /// <summary>
        /// Upward two-cell jump used by gates and passages.
        /// </summary>
        protected void GateUp(int newSound) {
            SetPlayLeave();
            MyMap.Map.Set(posX, posY - 2, 5299);
            MyMap.Map2.Set(posX, posY - 2, PlayerNum);
            MyMap.SearchMap.Set(posX, posY - 1, true);
            MyMap.SearchMap.Set(posX, posY - 2, true);
            posY -= 2;
            Move = dcConsts.tPlayerMove.MoveUp;
            PlayLeave = 20000;
            MyMap.NewSoundVisible(newSound, posX, posY);
            MoveFast = true;
        }

        /// <summary>
        /// Unlike the horizontal empty steps, moving up into class 83 has no diagonal check; only
        /// the minY bound applies.
        /// </summary>
        protected void ActiveUpEmpty() {
            if (posY > minY) { MoveUp(5299, 8); }
            else { NoMove = true; }
        }

        /// <summary>
        /// Up earth writes 5119, or 5155 above 20115. Afterwards the earth on either side of the
        /// new cell is checked instead of above and below.
        /// </summary>
        protected void ActiveUpEarth() {
            if (posY > minY) {
                short block = 5119; //vten
                if (MyMap.Map.Get(posX, posY - 1) > 20115) { block = 5155; }  //gifvten
                MoveUp(block, 7);
                MyMap.CheckEarthRight(posX + 1, posY);
                MyMap.CheckEarthLeft(posX - 1, posY);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Up grass writes 5191 and then checks left and right of the new position.
        /// </summary>
        protected void ActiveUpGrass() {
            if (posY > minY) {
                MoveUp(5191, 7); //grasb ^ gras,
                MyMap.CheckEarthRight(posX + 1, posY);
                MyMap.CheckEarthLeft(posX - 1, posY);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Upward tube entry. A reported position at posY - 1 refuses the step without a push
        /// animation.
        /// </summary>
        protected void ActiveUpTube() {
            if (posY > minY) {
                if (GetPlayerPos != null) {
                    int xx, yy;
                    GetPlayerPos(out xx, out yy);
                    if (yy == posY - 1 && xx == posX) {
                        NoMove = true;
                        return;
                    }
                }
                // Accepted pieces open downward toward the player.
                switch (MyMap.Map.Get(posX, posY - 1)) {
                    case 8301: // vertikal
                    case 8304: // links unten
                    case 8305: // rechts unten
                    case 8306: // T links
                    case 8307: // T rechts
                    case 8309:
                    case 8310: // alle Richtungen
                        MoveUp(-1, 33);
                        break;
                    default:
                        NoMove = true;
                        break;
                }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Upward gem steps reuse the codes and sounds of the horizontal ones.
        /// </summary>
        protected void ActiveUpEmerald() {
            if (posY > minY) {
                MoveUp(5209, 1);
                CollectEmerald();
            }
            else { NoMove = true; }
        }

        protected void ActiveUpRuby() {
            if (posY > minY) {
                MoveUp(5245, 42);
                CollectRuby();
            }
            else { NoMove = true; }
        }

        protected void ActiveUpDiamond() {
            if (posY > minY) {
                MoveUp(5218, 43);
                CollectDiamond();
            }
            else { NoMove = true; }
        }

        protected void ActiveUpPearl() {
            if (posY > minY) {
                MoveUp(5227, 44);
                CollectPearl();
            }
            else { NoMove = true; }
        }

        protected void ActiveUpCrystal() {
            if (posY > minY) {
                MoveUp(5236, 45);
                CollectCrystal();
            }
            else { NoMove = true; }
        }

        protected void ActiveUpDynamit() {
            if (posY > minY) {
                MoveUp(5254, 49);
                CollectDynamite();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Same key dispatch as the horizontal handlers, stepping up.
        /// </summary>
        protected void ActiveUpKey() {
            if (posY > minY) {
                int sound = 0;
                switch (PlayerField) {
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                        CollectColorKey(PlayerField - 7);
                        sound = 46;
                        break;
                    case 11:
                        CollectWhiteKey();
                        sound = 47;
                        break;
                    case 12:
                        CollectSkullKey();
                        sound = 48;
                        break;
                }
                MoveUp(PlayerGetKeyActive[(short)PlayerField - 7], sound);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Upward gate: the cell at posY - 2 must be class 83, and the key rules match the other
        /// directions.
        /// </summary>
        protected void ActiveUpGate() {
            Anim = dcConsts.tPlayerAnim.AnimUp;
            if (dcTester.Feld.Test(MyMap.Map.Get(posX, posY - 2)) == 83) {
                switch (PlayerField) {
                    case 17: // weie Schlosstr
                        if (UsedWhiteKey()) { GateUp(17); }
                        else { NoMove = true; }
                        break;

                    case 73: // blas gruenes Schloss
                        AddEmerald();
                        GateUp(55);
                        break;

                    case 18: // Smaragdschloss
                        NoMove = true;
                        break;

                    default:
                        if (PlayerField == 47) {  // Schlossklappe
                            if (PlayerKey[0] || PlayerKey[1] || PlayerKey[2] || PlayerKey[3]) { GateUp(17); }
                            else { NoMove = true; }
                        }
                        else if (PlayerKey[(int)PlayerField - 13]) { GateUp(17); }
                        else { NoMove = true; }
                        break;
                }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Keyless upward gate. If the cell beyond is not class 83, the up animation is kept and
        /// the step refused.
        /// </summary>
        protected void ActiveUpSpecialGate() {
            Anim = dcConsts.tPlayerAnim.AnimUp;
            if (dcTester.Feld.Test(MyMap.Map.Get(posX, posY - 2)) == 83) {
                GateUp(17);
            }
            else {
                Anim = dcConsts.tPlayerAnim.AnimUp;
                NoMove = true;
            }
        }

        protected void ActiveUpShield() {
            if (posY > minY) {
                MoveUp(5263, 50);
                CollectShield();
            }
            else { NoMove = true; }
        }

        protected void ActiveUpTime() {
            if (posY > minY) {
                MoveUp(5281, 51);
                CollectTime();
            }
            else { NoMove = true; }
        }

        protected void ActiveUpHammer() {
            if (posY > minY) {
                MoveUp(5362, 58);
                CollectHammer();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Upward mine. With a shield the cell becomes 5119, the same code as up earth.
        /// </summary>
        protected void ActiveUpMine() {
            if (posY > minY) {
                if (PlayShield) {
                    MoveUp(5119, 7); //vten, minenEarthAt
                }
                else {
                    SetPlayLeave();
                    MyMap.Map.Set(posX, posY - 1, 2163);
                    MyMap.Map2.Set(posX, posY - 1, 20000);
                    MyMap.SearchMap.Set(posX, posY - 1, true);
                    PlayAlive = false;
                    MyMap.NewSoundAlways(30);
                    MyMap.EndTime = 0;
                    // Checks posY - 2 before posY is decremented, so this is the cell just above
                    // the mine.
                    MyMap.CheckEarthUp(posX, posY - 2);
                    posY--;
                    PlayLeave = 20000;
                    Move = dcConsts.tPlayerMove.MoveUp;
                    Anim = dcConsts.tPlayerAnim.AnimUp;
                }
                MyMap.CheckEarthRight(posX + 1, posY);
                MyMap.CheckEarthLeft(posX - 1, posY);
                MyMap.NewSoundAlways(15);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Upward explosion cell, enterable only with the shield active.
        /// </summary>
        protected void ActiveUpExplo() {
            if (posY > minY) {
                if (PlayShield) {
                    MoveUp(5299, 8);
                }
                else { NoMove = true; }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Uses the wheel directly above without moving.
        /// </summary>
        protected void ActiveUpNormWheel() {
            UseNormWheel(posX, posY - 1);
        }

        protected void ActiveUpTimeWheel() {
            UseTimeWheel(posX, posY - 1);
        }

        /// <summary>
        /// Upward note; DoNote is the cell code minus 21900.
        /// </summary>
        protected void ActiveUpNote() {
            if (posY > minY) {
                MyMap.DoNote = MyMap.Map.Get(posX, posY - 1) - 21900;
                MoveUp(5263, 59);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Upward passage, accepted only for Special class 58.
        /// </summary>
        protected void ActiveUpPassage() {
            if (dcTester.Special.Test(MyMap.Map.Get(posX, posY - 1)) == 58) { // Dpassage
                Anim = dcConsts.tPlayerAnim.AnimUp;
                if (dcTester.Feld.Test(MyMap.Map.Get(posX, posY - 2)) == 83) {
                    GateUp(56);
                }
                else { NoMove = true; }
            }
            else {
                Anim = dcConsts.tPlayerAnim.NoAnim;
                NoMove = true;
            }
        }

        /// <summary>
        /// Upward teleport: the landing cell is (tx, ty - 1), which must be class 83.
        /// </summary>
        protected void ActiveUpTeleporter() {
            int tx, ty;
            MyMap.GetTeleporter(dcTester.Special.Test(MyMap.Map.Get(posX, posY - 1)), posX, posY - 1, out tx, out ty);
            if (tx > -1) {
                Anim = dcConsts.tPlayerAnim.AnimUp;
                if (dcTester.Feld.Test(MyMap.Map.Get(tx, ty - 1)) == 83) {
                    SetPlayLeave();
                    MyMap.Map.Set(tx, ty - 1, 5299);
                    MyMap.Map2.Set(tx, ty - 1, PlayerNum);
                    MyMap.SearchMap.Set(tx, ty - 1, true);
                    posX = tx;
                    posY = ty - 1;
                    Move = dcConsts.tPlayerMove.MoveUp;
                    PlayLeave = 20000;
                    MyMap.NewSoundAlways(32, posX, posY);
                    NewScroll = true;
                }
                else { NoMove = true; }
            }
        }

        /// <summary>
        /// Upward exit, choosing 2700 or 2725 by PlayerField as in the other directions.
        /// </summary>
        protected void ActiveUpExit() {
            if (posY > minY) {
                SetPlayLeave();
                if (PlayerField == 25) {
                    MyMap.Map.Set(posX, posY - 1, 2700); // oberes Friedensexit right
                }
                else {
                    MyMap.Map.Set(posX, posY - 1, 2725);
                }
                Move = dcConsts.tPlayerMove.MoveUp;
                Anim = dcConsts.tPlayerAnim.AnimUp;
                MyMap.SearchMap.Set(posX, posY - 1, true);
                posY--;
                EnterExit();
            }
            else { NoMove = true; }
        }

        protected void ActiveUpYingYang() {
            if (posY > minY) {
                MoveUp(8702, 60);
                CollectYingYang();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Upward push of class 65 with codes 5533/1346. It shows the plain up animation rather
        /// than a push animation.
        /// </summary>
        protected void ActiveUpBomb2() {
            Anim = dcConsts.tPlayerAnim.AnimUp;
            if (posY > minY) {
                if (dcTester.Feld.Test(MyMap.Map.Get(posX, posY - 2)) == 83) {
                    PushUp(5533, 1346, 34);
                }
                else { NoMove = true; }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Downward mirror of MoveRight, incrementing posY.
        /// </summary>
        protected void MoveDown(short newBlock, int newSound) {
            SetPlayLeave();
            if (newBlock > -1) { MyMap.Map.Set(posX, posY + 1, newBlock); }
            MyMap.Map2.Set(posX, posY + 1, PlayerNum);
            MyMap.SearchMap.Set(posX, posY + 1, true);
            posY++;
            Move = dcConsts.tPlayerMove.MoveDown;
            Anim = dcConsts.tPlayerAnim.AnimDown;
            PlayLeave = 20000;
            MyMap.NewSoundVisible(newSound, posX, posY);
        }

        /// <summary>
        /// Downward push: posY + 1 receives newBlock1 and posY + 2 receives newBlock2.
        /// </summary>
        protected void PushDown(short newBlock1, short newBlock2, int newSound) {
            SetPlayLeave();
            MyMap.Map.Set(posX, posY + 1, newBlock1);
            MyMap.Map2.Set(posX, posY + 1, PlayerNum);
            MyMap.Map.Set(posX, posY + 2, newBlock2);
            MyMap.SearchMap.Set(posX, posY + 1, true);
            MyMap.SearchMap.Set(posX, posY + 2, true);
            posY++;
            Move = dcConsts.tPlayerMove.MoveDown;
            PlayLeave = 20000;
            MyMap.NewSoundVisible(newSound, posX, posY);
        }

        /// <summary>
        /// Downward two-cell jump used by gates and passages.
        /// </summary>
        protected void GateDown(int newSound) {
            SetPlayLeave();
            MyMap.Map.Set(posX, posY + 2, 5299);
            MyMap.Map2.Set(posX, posY + 2, PlayerNum);
            MyMap.SearchMap.Set(posX, posY + 1, true);
            MyMap.SearchMap.Set(posX, posY + 2, true);
            posY += 2;
            Move = dcConsts.tPlayerMove.MoveDown;
            PlayLeave = 20000;
            MyMap.NewSoundVisible(newSound, posX, posY);
            MoveFast = true;
        }

        /// <summary>
        /// Like the upward step, moving down into class 83 has no diagonal check.
        /// </summary>
        protected void ActiveDownEmpty() {
            if (posY < maxY) { MoveDown(5299, 8); }
            else { NoMove = true; }
        }

        /// <summary>
        /// Down earth writes 5128, or 5164 above 20115, then checks the cells beside the new
        /// position.
        /// </summary>
        protected void ActiveDownEarth() {
            if (posY < maxY) {
                short block = 5128; //vten
                if (MyMap.Map.Get(posX, posY + 1) > 20115) { block = 5164; }  //gifvten
                MoveDown(block, 7);
                MyMap.CheckEarthRight(posX + 1, posY);
                MyMap.CheckEarthLeft(posX - 1, posY);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Down grass writes 5200 and checks left and right afterwards.
        /// </summary>
        protected void ActiveDownGrass() {
            if (posY < maxY) {
                MoveDown(5200, 7); //grasb ^gras,
                MyMap.CheckEarthRight(posX + 1, posY);
                MyMap.CheckEarthLeft(posX - 1, posY);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Downward tube entry. A reported position at posY + 1 refuses the step without a push
        /// animation.
        /// </summary>
        protected void ActiveDownTube() {
            if (posY < maxY) {
                if (GetPlayerPos != null) {
                    int xx, yy;
                    GetPlayerPos(out xx, out yy);
                    if (yy == posY + 1 && xx == posX) {
                        NoMove = true;
                        return;
                    }
                }
                // Accepted pieces open upward toward the player.
                switch (MyMap.Map.Get(posX, posY + 1)) {
                    case 8301: // vertikal
                    case 8302: // links oben
                    case 8303: // rechts oben
                    case 8306: // T links
                    case 8307: // T rechts
                    case 8308:
                    case 8310: // alle Richtungen
                        MoveDown(-1, 33);
                        break;
                    default:
                        NoMove = true;
                        break;
                }
            }
            else { NoMove = true; }
        }

        protected void ActiveDownEmerald() {
            if (posY < maxY) {
                MoveDown(5209, 1);
                CollectEmerald();
            }
            else { NoMove = true; }
        }

        protected void ActiveDownRuby() {
            if (posY < maxY) {
                MoveDown(5245, 42);
                CollectRuby();
            }
            else { NoMove = true; }
        }

        protected void ActiveDownDiamond() {
            if (posY < maxY) {
                MoveDown(5218, 43);
                CollectDiamond();
            }
            else { NoMove = true; }
        }

        protected void ActiveDownPearl() {
            if (posY < maxY) {
                MoveDown(5227, 44);
                CollectPearl();
            }
            else { NoMove = true; }
        }

        protected void ActiveDownCrystal() {
            if (posY < maxY) {
                MoveDown(5236, 45);
                CollectCrystal();
            }
            else { NoMove = true; }
        }

        protected void ActiveDownDynamit() {
            if (posY < maxY) {
                MoveDown(5254, 49);
                CollectDynamite();
            }
            else { NoMove = true; }
        }

        protected void ActiveDownKey() {
            if (posY < maxY) {
                int sound = 0;
                switch (PlayerField) {
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                        CollectColorKey(PlayerField - 7);
                        sound = 46;
                        break;
                    case 11:
                        CollectWhiteKey();
                        sound = 47;
                        break;
                    case 12:
                        CollectSkullKey();
                        sound = 48;
                        break;
                }
                MoveDown(PlayerGetKeyActive[(short)PlayerField - 7], sound);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Downward gate with the same key rules. On failure the down animation is kept.
        /// </summary>
        protected void ActiveDownGate() {
            Anim = dcConsts.tPlayerAnim.AnimDown;
            if (dcTester.Feld.Test(MyMap.Map.Get(posX, posY + 2)) == 83) {
                switch (PlayerField) {
                    case 17: // weie Schlosstr
                        if (UsedWhiteKey()) { GateDown(17); }
                        else { NoMove = true; }
                        break;

                    case 73: // blas gruenes Schloss
                        AddEmerald();
                        GateDown(55);
                        break;

                    case 18: // Smaragdschloss
                        NoMove = true;
                        break;

                    default:
                        if (PlayerField == 47) {  // Schlossklappe
                            if (PlayerKey[0] || PlayerKey[1] || PlayerKey[2] || PlayerKey[3]) { GateDown(17); }
                            else { NoMove = true; }
                        }
                        else if (PlayerKey[(int)PlayerField - 13]) { GateDown(17); }
                        else { NoMove = true; }
                        break;
                }
            }
            else {
                Anim = dcConsts.tPlayerAnim.AnimDown;
                NoMove = true;
            }
        }

        /// <summary>
        /// Keyless downward gate; the cell at posY + 2 must be class 83.
        /// </summary>
        protected void ActiveDownSpecialGate() {
            Anim = dcConsts.tPlayerAnim.AnimDown;
            if (dcTester.Feld.Test(MyMap.Map.Get(posX, posY + 2)) == 83) {
                GateDown(17);
            }
            else {
                Anim = dcConsts.tPlayerAnim.AnimDown;
                NoMove = true;
            }
        }

        protected void ActiveDownShield() {
            if (posY < maxY) {
                MoveDown(5263, 50);
                CollectShield();
            }
            else { NoMove = true; }
        }

        protected void ActiveDownTime() {
            if (posY < maxY) {
                MoveDown(5281, 51);
                CollectTime();
            }
            else { NoMove = true; }
        }

        protected void ActiveDownHammer() {
            if (posY < maxY) {
                MoveDown(5362, 58);
                CollectHammer();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Downward mine. With a shield the cell becomes 5128, the same as down earth.
        /// </summary>
        protected void ActiveDownMine() {
            if (posY < maxY) {
                if (PlayShield) {
                    MoveDown(5128, 7); //vten,muneby
                }
                else {
                    SetPlayLeave();
                    MyMap.Map.Set(posX, posY + 1, 2163);
                    MyMap.Map2.Set(posX, posY + 1, 20000);
                    MyMap.SearchMap.Set(posX, posY + 1, true);
                    PlayAlive = false;
                    MyMap.NewSoundAlways(30);
                    MyMap.EndTime = 0;
                    // Checks posY + 2 before posY++, which is the cell just below the mine.
                    MyMap.CheckEarthDown(posX, posY + 2);
                    posY++;
                    PlayLeave = 20000;
                    Move = dcConsts.tPlayerMove.MoveDown;
                    Anim = dcConsts.tPlayerAnim.AnimDown;
                }
                MyMap.CheckEarthRight(posX + 1, posY);
                MyMap.CheckEarthLeft(posX - 1, posY);
                MyMap.NewSoundAlways(15);
            }
            else { NoMove = true; }
        }

        protected void ActiveDownExplo() {
            if (posY < maxY) {
                if (PlayShield) {
                    MoveDown(5299, 8);
                }
                else { NoMove = true; }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Only the down dispatcher routes class 84 here. Without a shield the player moves into
        /// the cell, which is flagged in SearchMap, but neither Map nor Map2 is written there.
        /// PlayAlive goes false and EndTime becomes 0.
        /// </summary>
        protected void ActiveDownAcid() {
            if (posY < maxY) {
                // With the shield active the step is refused, the reverse of mines and explosion
                // cells.
                if (!PlayShield) {
                    SetPlayLeave();
                    Move = dcConsts.tPlayerMove.MoveDown;
                    Anim = dcConsts.tPlayerAnim.AnimDown;
                    MyMap.SearchMap.Set(posX, posY + 1, true);
                    posY++;
                    PlayAlive = false;
                    MyMap.NewSoundAlways(30);
                    MyMap.PlayerBlub = (PlayerField == 84);
                    MyMap.EndTime = 0;
                }
                else { NoMove = true; }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Uses the wheel directly below without moving.
        /// </summary>
        protected void ActiveDownNormWheel() {
            UseNormWheel(posX, posY + 1);
        }

        protected void ActiveDownTimeWheel() {
            UseTimeWheel(posX, posY + 1);
        }

        /// <summary>
        /// Downward note; DoNote is the cell code minus 21900.
        /// </summary>
        protected void ActiveDownNote() {
            if (posY < maxY) {
                MyMap.DoNote = MyMap.Map.Get(posX, posY + 1) - 21900;
                MoveDown(5263, 59);
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Downward passage, accepted only for Special class 59.
        /// </summary>
        protected void ActiveDownPassage() {
            if (dcTester.Special.Test(MyMap.Map.Get(posX, posY + 1)) == 59) { // X down zu
                Anim = dcConsts.tPlayerAnim.AnimDown;
                if (dcTester.Feld.Test(MyMap.Map.Get(posX, posY + 2)) == 83) {
                    GateDown(56);
                }
                else {
                    Anim = dcConsts.tPlayerAnim.AnimDown;
                    NoMove = true;
                }
            }
            else {
                Anim = dcConsts.tPlayerAnim.NoAnim;
                NoMove = true;
            }
        }

        /// <summary>
        /// Downward teleport: the landing cell is (tx, ty + 1), which must be class 83.
        /// </summary>
        protected void ActiveDownTeleporter() {
            int tx, ty;
            MyMap.GetTeleporter(dcTester.Special.Test(MyMap.Map.Get(posX, posY + 1)), posX, posY + 1, out tx, out ty);
            if (tx > -1) {
                Anim = dcConsts.tPlayerAnim.AnimDown;
                if (dcTester.Feld.Test(MyMap.Map.Get(tx, ty + 1)) == 83) {
                    SetPlayLeave();
                    MyMap.Map.Set(tx, ty + 1, 5299);
                    MyMap.Map2.Set(tx, ty + 1, PlayerNum);
                    MyMap.SearchMap.Set(tx, ty + 1, true);
                    posX = tx;
                    posY = ty + 1;
                    Move = dcConsts.tPlayerMove.MoveDown;
                    PlayLeave = 20000;
                    MyMap.NewSoundAlways(32, posX, posY);
                    NewScroll = true;
                }
                else { NoMove = true; }
            }
        }

        /// <summary>
        /// Downward exit, choosing 2700 or 2725 by PlayerField.
        /// </summary>
        protected void ActiveDownExit() {
            if (posY < maxY) {
                SetPlayLeave();
                if (PlayerField == 25) {
                    MyMap.Map.Set(posX, posY + 1, 2700); // unteres Friedensexit right
                }
                else {
                    MyMap.Map.Set(posX, posY + 1, 2725);
                }
                Move = dcConsts.tPlayerMove.MoveDown;
                Anim = dcConsts.tPlayerAnim.AnimDown;
                MyMap.SearchMap.Set(posX, posY + 1, true);
                posY++;
                EnterExit();
            }
            else { NoMove = true; }
        }

        protected void ActiveDownYingYang() {
            if (posY < maxY) {
                MoveDown(8702, 60);
                CollectYingYang();
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Downward push of class 65 with codes 5542/1355 and sound 34.
        /// </summary>
        protected void ActiveDownBomb2() {
            Anim = dcConsts.tPlayerAnim.AnimDown;
            if (posY < maxY) {
                if (dcTester.Feld.Test(MyMap.Map.Get(posX, posY + 2)) == 83) {
                    PushDown(5542, 1355, 34);
                }
                else { NoMove = true; }
            }
            else { NoMove = true; }
        }

        /// <summary>
        /// Touch version of ActiveBeltSwitch. It changes the same belt for the same PlayerField but
        /// sets no animation and does not set NoMove.
        /// </summary>
        protected void PassiveBeltSwitch() {
            if (!NoSwitch) {
                switch (PlayerField) {
                    case 29:
                        MyMap.BeltgDirection = (dcConsts.tConveyorBeltMove)(((short)MyMap.BeltgDirection + 1) % 4);
                        MyMap.BeltgChange = true;
                        break;
                    case 33:
                        MyMap.BeltrDirection = (dcConsts.tConveyorBeltMove)(((short)MyMap.BeltrDirection + 1) % 4);
                        MyMap.BeltrChange = true;
                        break;
                    case 34:
                        MyMap.BeltbDirection = (dcConsts.tConveyorBeltMove)(((short)MyMap.BeltbDirection + 1) % 4);
                        MyMap.BeltbChange = true;
                        break;
                    case 48:
                        MyMap.BeltyDirection = (dcConsts.tConveyorBeltMove)(((short)MyMap.BeltyDirection + 1) % 4);
                        MyMap.BeltyChange = true;
                        break;
                }
                // Latches NoSwitch so holding Touch against the switch does not advance the belt
                // again on later turns.
                NoSwitch = true;
                MyMap.NewSoundVisible(28, posX, posY);
            }
        }

        /// <summary>
        /// Touch version of the gate switch; it only requests the change and latches NoSwitch.
        /// </summary>
        protected void PassiveGateSwitch() {
            if (!NoSwitch) {
                MyMap.SwitchGateChange = true;
                NoSwitch = true;
                MyMap.NewSoundVisible(28, posX, posY);
            }
        }

        /// <summary>
        /// Touch light switch. Unlike the active version, NoSwitch and the sound come before
        /// UseLightSwitch.
        /// </summary>
        protected void PassiveLightSwitch() {
            if (!NoSwitch) {
                NoSwitch = true;
                MyMap.NewSoundVisible(28, posX, posY);
                UseLightSwitch();
            }
        }

        /// <summary>
        /// Touch wall switch, which starts WallTime only when it is idle at 0.
        /// </summary>
        protected void PassiveWallSwitch() {
            if (!NoSwitch) {
                NoSwitch = true;
                MyMap.NewSoundVisible(28, posX, posY);
                if (MyMap.WallTime == 0) { MyMap.WallTime = MyMap.WallTimeMax; }
            }
        }

        /// <summary>
        /// The Passive*Switch methods for the four light groups toggle the flag and notify the map
        /// without touching Anim or NoMove.
        /// </summary>
        protected void PassiveLightgSwitch() {
            if (!NoSwitch) {
                NoSwitch = true;
                MyMap.LightgActive = !MyMap.LightgActive;
                MyMap.LightgChanged();
                MyMap.NewSoundVisible(28, posX, posY);
            }
        }

        protected void PassiveLightySwitch() {
            if (!NoSwitch) {
                NoSwitch = true;
                MyMap.LightyActive = !MyMap.LightyActive;
                MyMap.LightyChanged();
                MyMap.NewSoundVisible(28, posX, posY);
            }
        }

        protected void PassiveLightrSwitch() {
            if (!NoSwitch) {
                NoSwitch = true;
                MyMap.LightrActive = !MyMap.LightrActive;
                MyMap.LightrChanged();
                MyMap.NewSoundVisible(28, posX, posY);
            }
        }

        protected void PassiveLightbSwitch() {
            if (!NoSwitch) {
                NoSwitch = true;
                MyMap.LightbActive = !MyMap.LightbActive;
                MyMap.LightbChanged();
                MyMap.NewSoundVisible(28, posX, posY);
            }
        }

        /// <summary>
        /// Touch version of ActiveBomb2Switch. It also ignores NoSwitch, so it raises its flag and
        /// plays sound 28 on every turn Touch is held against it.
        /// </summary>
        protected void PassiveBomb2Switch(short field) {
            switch (field) {
                case 1373: // left, dcCreateBomb2left
                    MyMap.Bomb2Left = true;
                    break;
                case 1374: // right, dcCreateBomb2right
                    MyMap.Bomb2Right = true;
                    break;
                case 1375: // up, dcCreateBomb2up
                    MyMap.Bomb2Up = true;
                    break;
                case 1376: // down, dcCreateBomb2down
                    MyMap.Bomb2Down = true;
                    break;
                case 1377: // explo, dcCreateBomb2explo
                    MyMap.Bomb2Explo = true;
                    break;
            }
            MyMap.NewSoundVisible(28, posX, posY);
        }

        /// <summary>
        /// Touch replicator switch. NoSwitch is set before the toggle, so codes outside the four
        /// listed still latch the switch and play the sound.
        /// </summary>
        protected void PassiveReplicatorSwitch(short field) {
            if (!NoSwitch) {
                NoSwitch = true;
                switch (field) {
                    case 22104: // Replicator right
                        MyMap.ReplicatorrActive = !MyMap.ReplicatorrActive;
                        MyMap.ReprChanged();
                        break;

                    case 22109: // Replicator down
                        MyMap.ReplicatoryActive = !MyMap.ReplicatoryActive;
                        MyMap.RepyChanged();
                        break;

                    case 22114: // Replicator left
                        MyMap.ReplicatorbActive = !MyMap.ReplicatorbActive;
                        MyMap.RepbChanged();
                        break;

                    case 22119: // Replicator up
                        MyMap.ReplicatorgActive = !MyMap.ReplicatorgActive;
                        MyMap.RepgChanged();
                        break;
                }
                MyMap.NewSoundVisible(28, posX, posY);
            }
        }

        /// <summary>
        /// Touch turn switch with the same class 80/81/82 mapping as the active version.
        /// </summary>
        protected void PassiveTurnSwitch() {
            if (!NoSwitch) {
                switch (PlayerField) {
                    case 80:
                        TurnLeft();
                        break;
                    case 81:
                        TurnRight();
                        break;
                    case 82:
                        Turn180();
                        break;
                }
                NoSwitch = true;
                MyMap.NewSoundVisible(28, posX, posY);
            }
        }

        /// <summary>
        /// Shared touch action to the right: replaces the neighbour's Map code and flags it,
        /// leaving the player and Map2 unchanged. The sound is placed at the player's own cell.
        /// </summary>
        protected void PassiveRight(short newBlock, int newSound) {
            MyMap.Map.Set(posX + 1, posY, newBlock);
            MyMap.SearchMap.Set(posX + 1, posY, true);
            MyMap.NewSoundVisible(newSound, posX, posY);
        }

        /// <summary>
        /// Removes earth by touch: 7101, or 7108 above 20115. The three cells around the removed
        /// earth, other than the player's, are then checked.
        /// </summary>
        protected void PassiveRightEarth() {
            short block = 7101; //vten
            if (MyMap.Map.Get(posX + 1, posY) > 20115) { block = 7108; }  //gifvten
            PassiveRight(block, 7);
            MyMap.CheckEarthUp(posX + 1, posY - 1);
            MyMap.CheckEarthDown(posX + 1, posY + 1);
            MyMap.CheckEarthRight(posX + 2, posY);
        }

        /// <summary>
        /// Touch grass writes 7201 and checks the same three cells as touch earth.
        /// </summary>
        protected void PassiveRightGrass() {
            PassiveRight(7201, 7); //gras ^ gras,
            MyMap.CheckEarthUp(posX + 1, posY - 1);
            MyMap.CheckEarthDown(posX + 1, posY + 1);
            MyMap.CheckEarthRight(posX + 2, posY);
        }

        /// <summary>
        /// Touch gem pickups write their own codes (600, 800, 400, 1808, 1999) and run the same
        /// collectors as stepping, so score and Emeralds change in the same way.
        /// </summary>
        protected void PassiveRightEmerald() {
            PassiveRight(600, 1);
            CollectEmerald();
        }

        protected void PassiveRightRuby() {
            PassiveRight(800, 42);
            CollectRuby();
        }

        protected void PassiveRightDiamond() {
            PassiveRight(400, 43);
            CollectDiamond();
        }

        protected void PassiveRightPearl() {
            PassiveRight(1808, 44);
            CollectPearl();
        }

        protected void PassiveRightCrystal() {
            PassiveRight(1999, 45);
            CollectCrystal();
        }

        protected void PassiveRightDynamit() {
            PassiveRight(3050, 49);
            CollectDynamite();
        }

        /// <summary>
        /// Touch key pickup. It uses PlayerGetKeyPassive instead of the active array; for example,
        /// class 10 writes 7837.
        /// </summary>
        protected void PassiveRightKey() {
            int sound = 0;
            switch (PlayerField) {
                case 7:
                case 8:
                case 9:
                case 10:
                    CollectColorKey(PlayerField - 7);
                    sound = 46;
                    break;
                case 11:
                    CollectWhiteKey();
                    sound = 47;
                    break;
                case 12:
                    CollectSkullKey();
                    sound = 48;
                    break;
            }
            PassiveRight(PlayerGetKeyPassive[(short)PlayerField - 7], sound);
        }

        /// <summary>
        /// Touch shield and time pickups both write 7801 into the neighbour cell.
        /// </summary>
        protected void PassiveRightShield() {
            PassiveRight(7801, 50);
            CollectShield();
        }

        protected void PassiveRightTime() {
            PassiveRight(7801, 51);
            CollectTime();
        }

        /// <summary>
        /// Wheels behave the same whether touched or stepped into.
        /// </summary>
        protected void PassiveRightNormWheel() {
            UseNormWheel(posX + 1, posY);
        }

        protected void PassiveRightTimeWheel() {
            UseTimeWheel(posX + 1, posY);
        }

        /// <summary>
        /// Touching a mine makes it 2163 with Map2 20000, checks the surrounding earth and plays
        /// sound 15. The player is not harmed, since PlayAlive is untouched.
        /// </summary>
        protected void PassiveRightMine() {
            PassiveRight(2163, 7);
            MyMap.Map2.Set(posX + 1, posY, 20000);
            MyMap.CheckEarthUp(posX + 1, posY - 1);
            MyMap.CheckEarthDown(posX + 1, posY + 1);
            MyMap.CheckEarthRight(posX + 2, posY);
            MyMap.NewSoundAlways(15);
        }

        /// <summary>
        /// Touch note: DoNote comes from the code before it is replaced by 7801.
        /// </summary>
        protected void PassiveRightNote() {
            MyMap.DoNote = MyMap.Map.Get(posX + 1, posY) - 21900;
            PassiveRight(7801, 59);
        }

        /// <summary>
        /// Touch hammer pickup writes 7864.
        /// </summary>
        protected void PassiveRightHammer() {
            PassiveRight(7864, 58);
            CollectHammer();
        }

        /// <summary>
        /// Opens a box by touch when a hammer is held. Map2 receives the content from GetBoxContent
        /// and Map receives 2163. Without a hammer nothing changes, so NextMove stays false and no
        /// further direction is tried.
        /// </summary>
        protected void PassiveRightBox() {
            if (PlayHammer > 0) {
                // The content is read before Map is overwritten, since GetBoxContent needs the
                // box's own code.
                MyMap.Map2.Set(posX + 1, posY, GetBoxContent(MyMap.Map.Get(posX + 1, posY)));
                MyMap.Map.Set(posX + 1, posY, 2163);
                MyMap.SearchMap.Set(posX + 1, posY, true);
                OpenBox();
                UseHammer();
                MyMap.NewSoundAlways(15);
            }
        }

        /// <summary>
        /// Smashes a wall by touch with a hammer. Map2 receives GetWallContent's result for the old
        /// code, and Map receives 2163.
        /// </summary>
        protected void PassiveRightWall() {
            if (PlayHammer > 0) {
                // Class 50 also reaches here. Its codes 20604 to 20607 are left alone and no
                // hammer is used.
                if (PlayerField == 50) {
                    short field = MyMap.Map.Get(posX + 1, posY);
                    if (field >= 20604 && field <= 20607) { return; }
                }
                MyMap.Map2.Set(posX + 1, posY, GetWallContent(MyMap.Map.Get(posX + 1, posY)));
                MyMap.Map.Set(posX + 1, posY, 2163);
                MyMap.SearchMap.Set(posX + 1, posY, true);
                UseHammer();
                MyMap.NewSoundAlways(15);
            }
        }

        /// <summary>
        /// Touch yin-yang sets the collected flag and writes 7801.
        /// </summary>
        protected void PassiveRightYingYang() {
            PassiveRight(7801, 60);
            CollectYingYang();
        }

        /// <summary>
        /// Left mirror of PassiveRight.
        /// </summary>
        protected void PassiveLeft(short newBlock, int newSound) {
            MyMap.Map.Set(posX - 1, posY, newBlock);
            MyMap.SearchMap.Set(posX - 1, posY, true);
            MyMap.NewSoundVisible(newSound, posX, posY);
        }

        /// <summary>
        /// Touch earth on the left, checking above, below and further left of the removed cell.
        /// </summary>
        protected void PassiveLeftEarth() {
            short block = 7101; //vten
            if (MyMap.Map.Get(posX - 1, posY) > 20115) { block = 7108; }  //gifvten
            PassiveLeft(block, 7);
            MyMap.CheckEarthUp(posX - 1, posY - 1);
            MyMap.CheckEarthDown(posX - 1, posY + 1);
            MyMap.CheckEarthLeft(posX - 2, posY);
        }

        /// <summary>
        /// Touch grass on the left with code 7201.
        /// </summary>
        protected void PassiveLeftGrass() {
            PassiveLeft(7201, 7); //gras ^gras,
            MyMap.CheckEarthUp(posX - 1, posY - 1);
            MyMap.CheckEarthDown(posX - 1, posY + 1);
            MyMap.CheckEarthLeft(posX - 2, posY);
        }

        /// <summary>
        /// Left touch gem pickups use the same codes as the right-hand ones.
        /// </summary>
        protected void PassiveLeftEmerald() {
            PassiveLeft(600, 1);
            CollectEmerald();
        }

        protected void PassiveLeftRuby() {
            PassiveLeft(800, 42);
            CollectRuby();
        }

        protected void PassiveLeftDiamond() {
            PassiveLeft(400, 43);
            CollectDiamond();
        }

        protected void PassiveLeftPearl() {
            PassiveLeft(1808, 44);
            CollectPearl();
        }

        protected void PassiveLeftCrystal() {
            PassiveLeft(1999, 45);
            CollectCrystal();
        }

        protected void PassiveLeftDynamit() {
            PassiveLeft(3050, 49);
            CollectDynamite();
        }

        /// <summary>
        /// Left touch key pickup through PlayerGetKeyPassive.
        /// </summary>
        protected void PassiveLeftKey() {
            int sound = 0;
            switch (PlayerField) {
                case 7:
                case 8:
                case 9:
                case 10:
                    CollectColorKey(PlayerField - 7);
                    sound = 46;
                    break;
                case 11:
                    CollectWhiteKey();
                    sound = 47;
                    break;
                case 12:
                    CollectSkullKey();
                    sound = 48;
                    break;
            }
            PassiveLeft(PlayerGetKeyPassive[(short)PlayerField - 7], sound);
        }

        protected void PassiveLeftShield() {
            PassiveLeft(7801, 50);
            CollectShield();
        }

        protected void PassiveLeftTime() {
            PassiveLeft(7801, 51);
            CollectTime();
        }

        protected void PassiveLeftNormWheel() {
            UseNormWheel(posX - 1, posY);
        }

        protected void PassiveLeftTimeWheel() {
            UseTimeWheel(posX - 1, posY);
        }

        /// <summary>
        /// Left touch mine with the same effects as PassiveRightMine.
        /// </summary>
        protected void PassiveLeftMine() {
            PassiveLeft(2163, 7);
            MyMap.Map2.Set(posX - 1, posY, 20000);
            MyMap.CheckEarthUp(posX - 1, posY - 1);
            MyMap.CheckEarthDown(posX - 1, posY + 1);
            MyMap.CheckEarthLeft(posX - 2, posY);
            MyMap.NewSoundAlways(15);
        }

        protected void PassiveLeftNote() {
            MyMap.DoNote = MyMap.Map.Get(posX - 1, posY) - 21900;
            PassiveLeft(7801, 59);
        }

        protected void PassiveLeftHammer() {
            PassiveLeft(7864, 58);
            CollectHammer();
        }

        /// <summary>
        /// Left box opening. It needs PlayHammer above zero and uses one hammer.
        /// </summary>
        protected void PassiveLeftBox() {
            if (PlayHammer > 0) {
                MyMap.Map2.Set(posX - 1, posY, GetBoxContent(MyMap.Map.Get(posX - 1, posY)));
                MyMap.Map.Set(posX - 1, posY, 2163);
                MyMap.SearchMap.Set(posX - 1, posY, true);
                OpenBox();
                UseHammer();
                MyMap.NewSoundAlways(15);
            }
        }

        /// <summary>
        /// Left wall smashing with the same class 50 exemption for codes 20604 to 20607.
        /// </summary>
        protected void PassiveLeftWall() {
            if (PlayHammer > 0) {
                if (PlayerField == 50) {
                    short field = MyMap.Map.Get(posX - 1, posY);
                    if (field >= 20604 && field <= 20607) { return; }
                }
                MyMap.Map2.Set(posX - 1, posY, GetWallContent(MyMap.Map.Get(posX - 1, posY)));
                MyMap.Map.Set(posX - 1, posY, 2163);
                MyMap.SearchMap.Set(posX - 1, posY, true);
                UseHammer();
                MyMap.NewSoundAlways(15);
            }
        }

        protected void PassiveLeftYingYang() {
            PassiveLeft(7801, 60);
            CollectYingYang();
        }

        /// <summary>
        /// Upward mirror of PassiveRight.
        /// </summary>
        protected void PassiveUp(short newBlock, int newSound) {
            MyMap.Map.Set(posX, posY - 1, newBlock);
            MyMap.SearchMap.Set(posX, posY - 1, true);
            MyMap.NewSoundVisible(newSound, posX, posY);
        }

        /// <summary>
        /// Touch earth above: it checks right, left and above the removed cell, which is at posY -
        /// 1.
        /// </summary>
        protected void PassiveUpEarth() {
            short block = 7101; //vten
            if (MyMap.Map.Get(posX, posY - 1) > 20115) { block = 7108; }  //gifvten
            PassiveUp(block, 7);
            MyMap.CheckEarthRight(posX + 1, posY - 1);
            MyMap.CheckEarthLeft(posX - 1, posY - 1);
            MyMap.CheckEarthUp(posX, posY - 2);
        }

        /// <summary>
        /// Touch grass above with code 7201.
        /// </summary>
        protected void PassiveUpGrass() {
            PassiveUp(7201, 7); //gras ^ gras,
            MyMap.CheckEarthRight(posX + 1, posY - 1);
            MyMap.CheckEarthLeft(posX - 1, posY - 1);
            MyMap.CheckEarthUp(posX, posY - 2);
        }

        /// <summary>
        /// Upward touch gem pickups.
        /// </summary>
        protected void PassiveUpEmerald() {
            PassiveUp(600, 1);
            CollectEmerald();
        }

        protected void PassiveUpRuby() {
            PassiveUp(800, 42);
            CollectRuby();
        }

        protected void PassiveUpDiamond() {
            PassiveUp(400, 43);
            CollectDiamond();
        }

        protected void PassiveUpPearl() {
            PassiveUp(1808, 44);
            CollectPearl();
        }

        protected void PassiveUpCrystal() {
            PassiveUp(1999, 45);
            CollectCrystal();
        }

        protected void PassiveUpDynamit() {
            PassiveUp(3050, 49);
            CollectDynamite();
        }

        /// <summary>
        /// Upward touch key pickup through PlayerGetKeyPassive.
        /// </summary>
        protected void PassiveUpKey() {
            int sound = 0;
            switch (PlayerField) {
                case 7:
                case 8:
                case 9:
                case 10:
                    CollectColorKey(PlayerField - 7);
                    sound = 46;
                    break;
                case 11:
                    CollectWhiteKey();
                    sound = 47;
                    break;
                case 12:
                    CollectSkullKey();
                    sound = 48;
                    break;
            }
            PassiveUp(PlayerGetKeyPassive[(short)PlayerField - 7], sound);
        }

        protected void PassiveUpShield() {
            PassiveUp(7801, 50);
            CollectShield();
        }

        protected void PassiveUpTime() {
            PassiveUp(7801, 51);
            CollectTime();
        }

        protected void PassiveUpNormWheel() {
            UseNormWheel(posX, posY - 1);
        }

        protected void PassiveUpTimeWheel() {
            UseTimeWheel(posX, posY - 1);
        }

        /// <summary>
        /// Upward touch mine. Here the sound plays before the earth checks, unlike the horizontal
        /// versions; both run in the same turn.
        /// </summary>
        protected void PassiveUpMine() {
            PassiveUp(2163, 7);
            MyMap.Map2.Set(posX, posY - 1, 20000);
            MyMap.NewSoundAlways(15);
            MyMap.CheckEarthRight(posX + 1, posY - 1);
            MyMap.CheckEarthLeft(posX - 1, posY - 1);
            MyMap.CheckEarthUp(posX, posY - 2);
        }

        protected void PassiveUpNote() {
            MyMap.DoNote = MyMap.Map.Get(posX, posY - 1) - 21900;
            PassiveUp(7801, 59);
        }

        protected void PassiveUpHammer() {
            PassiveUp(7864, 58);
            CollectHammer();
        }

        /// <summary>
        /// Upward box opening with a hammer.
        /// </summary>
        protected void PassiveUpBox() {
            if (PlayHammer > 0) {
                MyMap.Map2.Set(posX, posY - 1, GetBoxContent(MyMap.Map.Get(posX, posY - 1)));
                MyMap.Map.Set(posX, posY - 1, 2163);
                MyMap.SearchMap.Set(posX, posY - 1, true);
                OpenBox();
                UseHammer();
                MyMap.NewSoundAlways(15);
            }
        }

        /// <summary>
        /// Upward wall smashing with a hammer, with the same class 50 exemption.
        /// </summary>
        protected void PassiveUpWall() {
            if (PlayHammer > 0) {
                if (PlayerField == 50) {
                    short field = MyMap.Map.Get(posX, posY - 1);
                    if (field >= 20604 && field <= 20607) { return; }
                }
                MyMap.Map2.Set(posX, posY - 1, GetWallContent(MyMap.Map.Get(posX, posY - 1)));
                MyMap.Map.Set(posX, posY - 1, 2163);
                MyMap.SearchMap.Set(posX, posY - 1, true);
                UseHammer();
                MyMap.NewSoundAlways(15);
            }
        }

        protected void PassiveUpYingYang() {
            PassiveUp(7801, 60);
            CollectYingYang();
        }

        /// <summary>
        /// Downward mirror of PassiveRight.
        /// </summary>
        protected void PassiveDown(short newBlock, int newSound) {
            MyMap.Map.Set(posX, posY + 1, newBlock);
            MyMap.SearchMap.Set(posX, posY + 1, true);
            MyMap.NewSoundVisible(newSound, posX, posY);
        }

        /// <summary>
        /// Touch earth below, checking right, left and below the removed cell.
        /// </summary>
        protected void PassiveDownEarth() {
            short block = 7101; //vten
            if (MyMap.Map.Get(posX, posY + 1) > 20115) { block = 7108; }  //gifvten
            PassiveDown(block, 7);
            MyMap.CheckEarthRight(posX + 1, posY + 1);
            MyMap.CheckEarthLeft(posX - 1, posY + 1);
            MyMap.CheckEarthDown(posX, posY + 2);
        }

        protected void PassiveDownGrass() {
            PassiveDown(7201, 7); //gras ^ gras,
            MyMap.CheckEarthRight(posX + 1, posY + 1);
            MyMap.CheckEarthLeft(posX - 1, posY + 1);
            MyMap.CheckEarthDown(posX, posY + 2);
        }

        /// <summary>
        /// Downward touch gem pickups.
        /// </summary>
        protected void PassiveDownEmerald() {
            PassiveDown(600, 1);
            CollectEmerald();
        }

        protected void PassiveDownRuby() {
            PassiveDown(800, 42);
            CollectRuby();
        }

        protected void PassiveDownDiamond() {
            PassiveDown(400, 43);
            CollectDiamond();
        }

        protected void PassiveDownPearl() {
            PassiveDown(1808, 44);
            CollectPearl();
        }

        protected void PassiveDownCrystal() {
            PassiveDown(1999, 45);
            CollectCrystal();
        }

        protected void PassiveDownDynamit() {
            PassiveDown(3050, 49);
            CollectDynamite();
        }

        /// <summary>
        /// Downward touch key pickup through PlayerGetKeyPassive.
        /// </summary>
        protected void PassiveDownKey() {
            int sound = 0;
            switch (PlayerField) {
                case 7:
                case 8:
                case 9:
                case 10:
                    CollectColorKey(PlayerField - 7);
                    sound = 46;
                    break;
                case 11:
                    CollectWhiteKey();
                    sound = 47;
                    break;
                case 12:
                    CollectSkullKey();
                    sound = 48;
                    break;
            }
            PassiveDown(PlayerGetKeyPassive[(short)PlayerField - 7], sound);
        }

        protected void PassiveDownShield() {
            PassiveDown(7801, 50);
            CollectShield();
        }

        protected void PassiveDownTime() {
            PassiveDown(7801, 51);
            CollectTime();
        }

        protected void PassiveDownNormWheel() {
            UseNormWheel(posX, posY + 1);
        }

        protected void PassiveDownTimeWheel() {
            UseTimeWheel(posX, posY + 1);
        }

        /// <summary>
        /// Downward touch mine, which leaves the player unharmed.
        /// </summary>
        protected void PassiveDownMine() {
            PassiveDown(2163, 7);
            MyMap.Map2.Set(posX, posY + 1, 20000);
            MyMap.NewSoundAlways(15);
            MyMap.CheckEarthRight(posX + 1, posY + 1);
            MyMap.CheckEarthLeft(posX - 1, posY + 1);
            MyMap.CheckEarthDown(posX, posY + 2);
        }

        protected void PassiveDownNote() {
            MyMap.DoNote = MyMap.Map.Get(posX, posY + 1) - 21900;
            PassiveDown(7801, 59);
        }

        protected void PassiveDownHammer() {
            PassiveDown(7864, 58);
            CollectHammer();
        }

        /// <summary>
        /// Downward box opening with a hammer.
        /// </summary>
        protected void PassiveDownBox() {
            if (PlayHammer > 0) {
                MyMap.Map2.Set(posX, posY + 1, GetBoxContent(MyMap.Map.Get(posX, posY + 1)));
                MyMap.Map.Set(posX, posY + 1, 2163);
                MyMap.SearchMap.Set(posX, posY + 1, true);
                OpenBox();
                UseHammer();
                MyMap.NewSoundAlways(15);
            }
        }

        /// <summary>
        /// Downward wall smashing with a hammer, with the same class 50 exemption.
        /// </summary>
        protected void PassiveDownWall() {
            if (PlayHammer > 0) {
                if (PlayerField == 50) {
                    short field = MyMap.Map.Get(posX, posY + 1);
                    if (field >= 20604 && field <= 20607) { return; }
                }
                MyMap.Map2.Set(posX, posY + 1, GetWallContent(MyMap.Map.Get(posX, posY + 1)));
                MyMap.Map.Set(posX, posY + 1, 2163);
                MyMap.SearchMap.Set(posX, posY + 1, true);
                UseHammer();
                MyMap.NewSoundAlways(15);
            }
        }

        protected void PassiveDownYingYang() {
            PassiveDown(7801, 60);
            CollectYingYang();
        }

        /// <summary>
        /// Clears inventory, keys, shield and per-turn flags for a new start. Position,
        /// PlayerField, bounds and the key code arrays are left as they are. alive sets PlayAlive
        /// and its opposite PlayDead.
        /// </summary>
        internal void Reset(bool alive) {
            MoveFast = false;
            // The player starts the round standing, with no pending move.
            NoMove = true;
            Anim = dcConsts.tPlayerAnim.AnimStand;
            Move = dcConsts.tPlayerMove.NoMove;
            PlayerDynamite = 0;
            PlayHammer = 0;
            // The first cell the player leaves will be restored to 20000.
            PlayLeave = 20000;
            DropDynamite = 0;
            PlayShield = false;
            PlayShieldTime = 0;
            for (int j = 0; j <= OldJoy.GetUpperBound(0); j++) {
                OldJoy[j] = tJoySet.None;
            }
            NoSwitch = false;
            ScrollOk = true;
            PlayExit = false;
            DynamitDraw = false;
            HammerDraw = false;
            ShieldDraw = false;
            PlayerWhiteKeyDraw = false;
            PlayerWhiteKey = 0;
            NewKey = false;
            for (int j = 0; j <= PlayerKey.GetUpperBound(0); j++) {
                PlayerKey[j] = false;
            }
            PlayAlive = alive;
            PlayDead = !alive;
        }

        /// <summary>
        /// Reads a player back in exactly the order SaveAllToWriter writes it. The two methods must
        /// be changed together, or every later field is misread.
        /// </summary>
        internal void LoadAllFromReader(BinaryReader myReader) {
            PlayerNum = myReader.ReadInt16();
            // Array lengths come from the constructor (6, 6 and 4). A stream written with
            // different lengths would shift every later field.
            for (int i = 0; i <= PlayerGetKeyActive.GetUpperBound(0); i++) {
                PlayerGetKeyActive[i] = myReader.ReadInt16();
            }
            for (int i = 0; i <= PlayerGetKeyPassive.GetUpperBound(0); i++) {
                PlayerGetKeyPassive[i] = myReader.ReadInt16();
            }
            PlayerField = myReader.ReadInt16();
            posX = myReader.ReadInt32();
            posY = myReader.ReadInt32();
            PlayerDynamite = myReader.ReadInt32();
            PlayHammer = myReader.ReadInt32();
            PlayShieldTime = myReader.ReadInt32();
            for (int i = 0; i <= PlayerKey.GetUpperBound(0); i++) {
                PlayerKey[i] = myReader.ReadBoolean();
            }
            PlayerWhiteKey = myReader.ReadInt32();
            PlayExit = myReader.ReadBoolean();
            PlayShield = myReader.ReadBoolean();
            PlayAlive = myReader.ReadBoolean();
            PlayDead = myReader.ReadBoolean();
            PlayLeave = myReader.ReadInt16();
            // Anim is stored as its integer value and cast back unchecked.
            Anim = (dcConsts.tPlayerAnim)myReader.ReadInt32();
            // Draw flags are not stored; they are cleared so nothing is redrawn from stale state.
            DynamitDraw = false;
            HammerDraw = false;
            ShieldDraw = false;
            PlayerWhiteKeyDraw = false;
            // The restored position can be anywhere, so the view is flagged for recomputation.
            NewScroll = true;
        }

        /// <summary>
        /// Writes the player's state in a fixed order: PlayerNum (2 bytes), 6 + 6 key codes (24),
        /// PlayerField (2), then five ints (20), 4 key flags (4), PlayerWhiteKey (4), 4 flags (4),
        /// PlayLeave (2) and Anim (4), for 66 bytes in total.
        /// </summary>
        internal void SaveAllToWriter(BinaryWriter myWriter) {
            myWriter.Write(PlayerNum);
            for (int i = 0; i <= PlayerGetKeyActive.GetUpperBound(0); i++) {
                myWriter.Write(PlayerGetKeyActive[i]);
            }
            for (int i = 0; i <= PlayerGetKeyPassive.GetUpperBound(0); i++) {
                myWriter.Write(PlayerGetKeyPassive[i]);
            }
            myWriter.Write(PlayerField);
            myWriter.Write(posX);
            myWriter.Write(posY);
            myWriter.Write(PlayerDynamite);
            myWriter.Write(PlayHammer);
            myWriter.Write(PlayShieldTime);
            for (int i = 0; i <= PlayerKey.GetUpperBound(0); i++) {
                myWriter.Write(PlayerKey[i]);
            }
            myWriter.Write(PlayerWhiteKey);
            myWriter.Write(PlayExit);
            myWriter.Write(PlayShield);
            myWriter.Write(PlayAlive);
            myWriter.Write(PlayDead);
            myWriter.Write(PlayLeave);
            // Anim is written as an int so LoadAllFromReader can read it back with ReadInt32.
            myWriter.Write((int)Anim);
        }

        /// <summary>
        /// True when the player's own cell has Feld class 64, the class the dispatchers send to the
        /// tube handlers.
        /// </summary>
        internal bool InTube() { return dcTester.Feld.Test(MyMap.Map.Get(posX, posY)) == 64; }

        internal void MoveDeadPlayer() {
        }

        /// <summary>
        /// Entry point for one player turn. Per-turn flags are reset first so a turn without input
        /// ends standing, with NextMove true.
        /// </summary>
        internal void MovePlayer() {
            MoveFast = false;
            NextMove = true;
            Anim = dcConsts.tPlayerAnim.AnimStand;
            // Touch takes priority over every other flag and returns at once, so the wrap-around
            // below is skipped. Touch handlers do not move the player.
            if ((Joystick & tJoySet.Touch) == tJoySet.Touch) { // *touch
                MovePassive();
                return;
            }
            else {
                // Holding Ignit without Touch skips all stepping this turn.
                if ((Joystick & tJoySet.Ignit) != tJoySet.Ignit) { // *Ignit
                    MoveActive();
                }
            }
            // On an endless map the position wraps. For a width of 64, posX -1 becomes (-1 + 64) %
            // 64 = 63 and posX 64 becomes 0.
            if (MyMap.Map.infiniteH) { posX = (posX + MyMap.Map.fMapWidthPlus) % MyMap.Map.fMapWidthPlus; }
            if (MyMap.Map.infiniteV) { posY = (posY + MyMap.Map.fMapHeightPlus) % MyMap.Map.fMapHeightPlus; }
        }

        /// <summary>
        /// Tries the held directions in the order right, left, up, down. Each one classifies the
        /// neighbour into PlayerField and calls the matching Active handler. A later direction runs
        /// only if the earlier handler left NextMove true.
        /// </summary>
        internal void MoveActive() {
            // Stepping is processed only inside a tube, or when none of the four neighbours passes
            // dcTester.Move.Test. Otherwise the whole turn is skipped and NoMove keeps its
            // previous value.
            if (InTube() || (!((dcTester.Move.Test(MyMap.Map.Get(posX + 1, posY))) || (dcTester.Move.Test(MyMap.Map.Get(posX - 1, posY))) || (dcTester.Move.Test(MyMap.Map.Get(posX, posY + 1))) || (dcTester.Move.Test(MyMap.Map.Get(posX, posY - 1)))))) {
                // The player's surroundings and own cell are flagged in SearchMap before any step.
                MyMap.SearchMapAround(posX, posY);
                MyMap.SearchMap.Set(posX, posY, true);
                NoMove = true;

                // Right is checked first and, unlike the later directions, does not need NextMove.
                if ((Joystick & tJoySet.JoyRight) == tJoySet.JoyRight) {  // rechts
                    PlayerField = dcTester.Feld.Test(MyMap.Map.Get(posX + 1, posY));
                    NoMove = false;
                    // Assume the turn is used; only the tube refusal, Nothing and the default
                    // branch set it back.
                    NextMove = false; /// Chaos
                    // A refused tube step lets the next direction be tried.
                    if (TestTubeRight()) {
                        NoMove = true;
                        NextMove = true;
                    }
                    else {
                        // Routes on the neighbour's class. A handler that refuses the step sets
                        // NoMove but leaves NextMove false, so a blocked push still ends the turn.
                        switch (PlayerField) {
                            case 83:
                                ActiveRightEmpty();
                                break;

                            case 1:
                                ActiveRightEarth();
                                break;

                            case 76:
                                ActiveRightGrass();
                                break;

                            case 2:
                                ActiveRightEmerald();
                                break;

                            case 75:
                                ActiveRightRuby();
                                break;

                            case 3:
                                ActiveRightDiamond();
                                break;

                            case 4:
                                ActiveRightBoulder();
                                break;

                            case 23:
                                ActiveRightBomb();
                                break;

                            case 74:
                                ActiveRightBigBomb();
                                break;

                            case 37:
                                ActiveRightPearl();
                                break;

                            case 38:
                                ActiveRightCrystal();
                                break;

                            case 24:
                                ActiveRightNut();
                                break;

                            case 5:
                                ActiveRightDynamit();
                                break;

                            case 7:
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                                ActiveRightKey();
                                break;

                            // Locked gates of every kind share one handler, which decides by
                            // PlayerField.
                            case 13:
                            case 14:
                            case 15:
                            case 16:
                            case 17:
                            case 18:
                            case 47:
                            case 73:
                                ActiveRightGate();
                                break;

                            // Keyless gates.
                            case 27:
                            case 41: // spezial
                                ActiveRightSpecialGate();
                                break;

                            case 30: // shld
                                ActiveRightShield();
                                break;

                            case 62: // hamr
                                ActiveRightHammer();
                                break;

                            case 31: // time
                                ActiveRightTime();
                                break;

                            // Two exit classes; ActiveRightExit picks the exit cell code by which
                            // one it is.
                            case 25:
                            case 35:
                                ActiveRightExit();
                                break;

                            case 39:
                                ActiveRightMine();
                                break;

                            case 50:
                                ActiveRightPassage();
                                break;

                            case 51:
                                ActiveRightTeleporter();
                                break;

                            case 64: // tube
                                ActiveRightTube();
                                break;

                            case 32: // explo
                                ActiveRightExplo();
                                break;

                            // Belt switches; the handler chooses the belt from PlayerField.
                            case 29: // lboumod:
                            case 33: // rboumod:
                            case 34: // sboumod:
                            case 48: // yboumod:
                                ActiveBeltSwitch(dcConsts.tPlayerAnim.AnimRight);
                                break;

                            case 28: // laboumod
                                ActiveGateSwitch(dcConsts.tPlayerAnim.AnimRight);
                                break;

                            // Two classes share the ordinary wheel.
                            case 6: // 0-nim:
                            case 22: // 0-nim:
                                ActiveRightNormWheel();
                                break;

                            case 42: // 0-zeit:
                                ActiveRightTimeWheel();
                                break;

                            case 36: // boum
                                ActiveLightSwitch(dcConsts.tPlayerAnim.AnimRight);
                                break;

                            case 49: // boum2
                                ActiveWallSwitch(dcConsts.tPlayerAnim.AnimRight);
                                break;

                            case 40: // note
                                ActiveRightNote();
                                break;

                            case 56: // boumg
                                ActiveLightgSwitch(dcConsts.tPlayerAnim.AnimRight);
                                break;

                            case 54: // boumy
                                ActiveLightySwitch(dcConsts.tPlayerAnim.AnimRight);
                                break;

                            case 55: // boumb
                                ActiveLightbSwitch(dcConsts.tPlayerAnim.AnimRight);
                                break;

                            case 53: // boumr
                                ActiveLightrSwitch(dcConsts.tPlayerAnim.AnimRight);
                                break;

                            // Bomb2 and replicator switches need the raw cell code, not just the
                            // class, to pick the exact effect.
                            case 66: // bomb2 turn
                                ActiveBomb2Switch(dcConsts.tPlayerAnim.AnimRight, MyMap.Map.Get(posX + 1, posY));
                                break;

                            case 65: // bomb2
                                ActiveRightBomb2();
                                break;

                            case 67: // reprr
                            case 68: // repry
                            case 69: // reprb
                            case 70: // reprg
                                ActiveReplicatorSwitch(dcConsts.tPlayerAnim.AnimRight, MyMap.Map.Get(posX + 1, posY));
                                break;

                            case 79:
                                ActiveRightYingYang();
                                break;

                            case 80:
                            case 81:
                            case 82:
                                ActiveTurnSwitch(dcConsts.tPlayerAnim.AnimRight);
                                break;

                            // Boxes and walls cannot be entered; in active mode they only show the
                            // push animation. They are opened by touch in MovePassive.
                            case 19: // box
                            case 20: // wall
                                ActivePlayer(dcConsts.tPlayerAnim.AnimPushRight);
                                break;

                            // Class 0 passes the turn on to the next held direction.
                            case 0:
                                Nothing();
                                break;

                            // Unhandled classes refuse the step but let the next direction be
                            // tried.
                            default:
                                NoMove = true;
                                NextMove = true;
                                break;
                            }
                    }
                }
                // Left runs only if the right attempt, when there was one, ended with NextMove
                // true.
                if (((Joystick & tJoySet.JoyLeft) == tJoySet.JoyLeft) && NextMove) {  // links
                    PlayerField = dcTester.Feld.Test(MyMap.Map.Get(posX - 1, posY));
                    NoMove = false;
                    NextMove = false; /// Chaos
                    if (TestTubeLeft()) {
                        NoMove = true;
                        NextMove = true;
                    }
                    else {
                        switch (PlayerField) {
                            case 83:
                                ActiveLeftEmpty();
                                break;

                            case 1:
                                ActiveLeftEarth();
                                break;

                            case 76:
                                ActiveLeftGrass();
                                break;

                            case 2:
                                ActiveLeftEmerald();
                                break;

                            case 75:
                                ActiveLeftRuby();
                                break;

                            case 3:
                                ActiveLeftDiamond();
                                break;

                            case 4:
                                ActiveLeftBoulder();
                                break;

                            case 23:
                                ActiveLeftBomb();
                                break;

                            case 74:
                                ActiveLeftBigBomb();
                                break;

                            case 37:
                                ActiveLeftPearl();
                                break;

                            case 38:
                                ActiveLeftCrystal();
                                break;

                            case 24:
                                ActiveLeftNut();
                                break;

                            case 5:
                                ActiveLeftDynamit();
                                break;

                            case 7:
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                                ActiveLeftKey();
                                break;

                            case 13:
                            case 14:
                            case 15:
                            case 16:
                            case 17:
                            case 18:
                            case 47:
                            case 73:
                                ActiveLeftGate();
                                break;

                            case 27:
                            case 41: // spezial
                                ActiveLeftSpecialGate();
                                break;

                            case 30: // shld
                                ActiveLeftShield();
                                break;

                            case 62: // hamr
                                ActiveLeftHammer();
                                break;

                            case 31: // time
                                ActiveLeftTime();
                                break;

                            case 25:
                            case 35:
                                ActiveLeftExit();
                                break;

                            case 39:
                                ActiveLeftMine();
                                break;

                            case 50:
                                ActiveLeftPassage();
                                break;

                            case 51:
                                ActiveLeftTeleporter();
                                break;

                            case 64: // tube
                                ActiveLeftTube();
                                break;

                            case 32: // explo
                                ActiveLeftExplo();
                                break;

                            case 29: // lboumod:
                            case 33: // rboumod:
                            case 34: // sboumod:
                            case 48: // yboumod:
                                ActiveBeltSwitch(dcConsts.tPlayerAnim.AnimLeft);
                                break;

                            case 28: // laboumod
                                ActiveGateSwitch(dcConsts.tPlayerAnim.AnimLeft);
                                break;

                            case 6: // 0-nim:
                            case 22: // 0-nim:
                                ActiveLeftNormWheel();
                                break;

                            case 42: // 0-zeit:
                                ActiveLeftTimeWheel();
                                break;

                            case 36: // boum
                                ActiveLightSwitch(dcConsts.tPlayerAnim.AnimLeft);
                                break;

                            case 49: // boum2
                                ActiveWallSwitch(dcConsts.tPlayerAnim.AnimLeft);
                                break;

                            case 40: // note
                                ActiveLeftNote();
                                break;

                            case 56: // boumg
                                ActiveLightgSwitch(dcConsts.tPlayerAnim.AnimLeft);
                                break;

                            case 54: // boumy
                                ActiveLightySwitch(dcConsts.tPlayerAnim.AnimLeft);
                                break;

                            case 55: // boumb
                                ActiveLightbSwitch(dcConsts.tPlayerAnim.AnimLeft);
                                break;

                            case 53: // boumr
                                ActiveLightrSwitch(dcConsts.tPlayerAnim.AnimLeft);
                                break;

                            case 66: // bomb2 turn
                                ActiveBomb2Switch(dcConsts.tPlayerAnim.AnimLeft, MyMap.Map.Get(posX - 1, posY));
                                break;

                            case 65: // bomb2
                                ActiveLeftBomb2();
                                break;

                            case 67: // reprr
                            case 68: // repry
                            case 69: // reprb
                            case 70: // reprg
                                ActiveReplicatorSwitch(dcConsts.tPlayerAnim.AnimLeft, MyMap.Map.Get(posX - 1, posY));
                                break;

                            case 80:
                            case 81:
                            case 82:
                                ActiveTurnSwitch(dcConsts.tPlayerAnim.AnimLeft);
                                break;

                            case 79:
                                ActiveLeftYingYang();
                                break;

                            case 19: // box
                            case 20: // wall
                                ActivePlayer(dcConsts.tPlayerAnim.AnimPushLeft);
                                break;

                            case 0:
                                Nothing();
                                break;

                            default:
                                NoMove = true;
                                NextMove = true;
                                break;
                            }
                    }
                }
                // Upward dispatch has no cases for boulders, bombs, nuts or class 65's horizontal
                // pushes. Those classes fall to the default branch and let the down direction be
                // tried.
                if (((Joystick & tJoySet.JoyUp) == tJoySet.JoyUp) && NextMove) {  // hoch
                    PlayerField = dcTester.Feld.Test(MyMap.Map.Get(posX, posY - 1));
                    NoMove = false;
                    NextMove = false; /// Chaos
                    if (TestTubeUp()) {
                        NoMove = true;
                        NextMove = true;
                    }
                    else {
                        switch (PlayerField) {
                            case 83:
                                ActiveUpEmpty();
                                break;

                            case 1:
                                ActiveUpEarth();
                                break;

                            case 76:
                                ActiveUpGrass();
                                break;

                            case 2:
                                ActiveUpEmerald();
                                break;

                            case 75:
                                ActiveUpRuby();
                                break;

                            case 3:
                                ActiveUpDiamond();
                                break;

                            case 37:
                                ActiveUpPearl();
                                break;

                            case 38:
                                ActiveUpCrystal();
                                break;

                            case 5:
                                ActiveUpDynamit();
                                break;

                            case 7:
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                                ActiveUpKey();
                                break;

                            case 13:
                            case 14:
                            case 15:
                            case 16:
                            case 17:
                            case 18:
                            case 47:
                            case 73: // BlueEmeraldGate
                                ActiveUpGate();
                                break;

                            case 27:
                            case 41: // spezial
                                ActiveUpSpecialGate();
                                break;

                            case 30: // shld
                                ActiveUpShield();
                                break;

                            case 62: // hamr
                                ActiveUpHammer();
                                break;

                            case 31: // time
                                ActiveUpTime();
                                break;

                            case 25:
                            case 35:
                                ActiveUpExit();
                                break;

                            case 39:
                                ActiveUpMine();
                                break;

                            case 51:
                                ActiveUpTeleporter();
                                break;

                            case 50:
                                ActiveUpPassage();
                                break;

                            case 64: // tube
                                ActiveUpTube();
                                break;

                            case 32: // explo
                                ActiveUpExplo();
                                break;

                            case 29: // lboumod:
                            case 33: // rboumod:
                            case 34: // sboumod:
                            case 48: // yboumod:
                                ActiveBeltSwitch(dcConsts.tPlayerAnim.AnimUp);
                                break;

                            case 28: // laboumod
                                ActiveGateSwitch(dcConsts.tPlayerAnim.AnimUp);
                                break;

                            case 6: // 0-nim:
                            case 22: // 0-nim:
                                ActiveUpNormWheel();
                                break;

                            case 42: // 0-zeit:
                                ActiveUpTimeWheel();
                                break;

                            case 36: // boum
                                ActiveLightSwitch(dcConsts.tPlayerAnim.AnimUp);
                                break;

                            case 49: // boum2
                                ActiveWallSwitch(dcConsts.tPlayerAnim.AnimUp);
                                break;

                            case 40: // note
                                ActiveUpNote();
                                break;

                            case 56: // boumg
                                ActiveLightgSwitch(dcConsts.tPlayerAnim.AnimUp);
                                break;

                            case 54: // boumy
                                ActiveLightySwitch(dcConsts.tPlayerAnim.AnimUp);
                                break;

                            case 55: // boumb
                                ActiveLightbSwitch(dcConsts.tPlayerAnim.AnimUp);
                                break;

                            case 53: // boumr
                                ActiveLightrSwitch(dcConsts.tPlayerAnim.AnimUp);
                                break;

                            case 66: // bomb2 turn
                                ActiveBomb2Switch(dcConsts.tPlayerAnim.AnimUp, MyMap.Map.Get(posX, posY - 1));
                                break;

                            case 65: // bomb2
                                ActiveUpBomb2();
                                break;

                            case 67: // reprr
                            case 68: // repry
                            case 69: // reprb
                            case 70: // reprg
                                ActiveReplicatorSwitch(dcConsts.tPlayerAnim.AnimUp, MyMap.Map.Get(posX, posY - 1));
                                break;

                            case 80:
                            case 81:
                            case 82:
                                ActiveTurnSwitch(dcConsts.tPlayerAnim.AnimUp);
                                break;

                            case 79:
                                ActiveUpYingYang();
                                break;

                            case 0:
                                Nothing();
                                break;

                            default:
                                NoMove = true;
                                NextMove = true;
                                break;
                            }
                    }
                }
                // Down is the last direction, so NextMove is not cleared here and tube refusals
                // and the default branch do not reset it.
                if (((Joystick & tJoySet.JoyDown) == tJoySet.JoyDown) && NextMove) {  // runter
                    PlayerField = dcTester.Feld.Test(MyMap.Map.Get(posX, posY + 1));
                    NoMove = false;
                    if (TestTubeDown()) {
                        NoMove = true;
                    }
                    else {
                        switch (PlayerField) {
                            case 83:
                                ActiveDownEmpty();
                                break;

                            case 1:
                                ActiveDownEarth();
                                break;

                            case 76:
                                ActiveDownGrass();
                                break;

                            case 2:
                                ActiveDownEmerald();
                                break;

                            case 75:
                                ActiveDownRuby();
                                break;

                            case 3:
                                ActiveDownDiamond();
                                break;

                            case 37:
                                ActiveDownPearl();
                                break;

                            case 38:
                                ActiveDownCrystal();
                                break;

                            case 5:
                                ActiveDownDynamit();
                                break;

                            case 7:
                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                                ActiveDownKey();
                                break;

                            case 13:
                            case 14:
                            case 15:
                            case 16:
                            case 17:
                            case 18:
                            case 47:
                            case 73:
                                ActiveDownGate();
                                break;

                            case 27:
                            case 41: // spezial
                                ActiveDownSpecialGate();
                                break;

                            case 30: // shld
                                ActiveDownShield();
                                break;

                            case 62: // hamr
                                ActiveDownHammer();
                                break;

                            case 31: // time
                                ActiveDownTime();
                                break;

                            case 25:
                            case 35:
                                ActiveDownExit();
                                break;

                            case 39:
                                ActiveDownMine();
                                break;

                            case 50:
                                ActiveDownPassage();
                                break;

                            case 51:
                                ActiveDownTeleporter();
                                break;

                            case 64: // tube
                                ActiveDownTube();
                                break;

                            case 32: // explo
                                ActiveDownExplo();
                                break;

                            // Class 84 is handled only when moving down.
                            case 84:
                                ActiveDownAcid();
                                break;

                            case 29: // lboumod:
                            case 33: // rboumod:
                            case 34: // sboumod:
                            case 48: // yboumod:
                                ActiveBeltSwitch(dcConsts.tPlayerAnim.AnimDown);
                                break;

                            case 28: // laboumod
                                ActiveGateSwitch(dcConsts.tPlayerAnim.AnimDown);
                                break;

                            case 6: // 0-nim:
                            case 22: // 0-nim:
                                ActiveDownNormWheel();
                                break;

                            case 42: // 0-zeit:
                                ActiveDownTimeWheel();
                                break;

                            case 36: // boum
                                ActiveLightSwitch(dcConsts.tPlayerAnim.AnimDown);
                                break;

                            case 49: // boum2
                                ActiveWallSwitch(dcConsts.tPlayerAnim.AnimDown);
                                break;

                            case 40: // note
                                ActiveDownNote();
                                break;

                            case 56: // boumg
                                ActiveLightgSwitch(dcConsts.tPlayerAnim.AnimDown);
                                break;

                            case 54: // boumy
                                ActiveLightySwitch(dcConsts.tPlayerAnim.AnimDown);
                                break;

                            case 55: // boumb
                                ActiveLightbSwitch(dcConsts.tPlayerAnim.AnimDown);
                                break;

                            case 53: // boumr
                                ActiveLightrSwitch(dcConsts.tPlayerAnim.AnimDown);
                                break;

                            case 66: // bomb2 turn
                                ActiveBomb2Switch(dcConsts.tPlayerAnim.AnimDown, MyMap.Map.Get(posX, posY + 1));
                                break;

                            case 65: // bomb2
                                ActiveDownBomb2();
                                break;

                            case 67: // reprr
                            case 68: // repry
                            case 69: // reprb
                            case 70: // reprg
                                ActiveReplicatorSwitch(dcConsts.tPlayerAnim.AnimDown, MyMap.Map.Get(posX, posY + 1));
                                break;

                            case 80:
                            case 81:
                            case 82:
                                ActiveTurnSwitch(dcConsts.tPlayerAnim.AnimDown);
                                break;

                            case 79:
                                ActiveDownYingYang();
                                break;

                            case 0:
                                Nothing();
                                break;

                            // Refused without touching NextMove, since no direction follows.
                            default:
                                NoMove = true;
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Touch mode: acts on one neighbouring cell in the order right, left, up, down, without
        /// moving the player. Gates, exits, pushes and steps have no cases here and fall to the
        /// default branch.
        /// </summary>
        internal void MovePassive() {
            // The player never moves in this mode, so NoMove stays true throughout.
            NoMove = true;
            NextMove = true;
            Anim = dcConsts.tPlayerAnim.AnimStand;

            // Each direction first shows its own animation; the default branch reverts it to
            // standing.
            if ((Joystick & tJoySet.JoyRight) == tJoySet.JoyRight) {  // rechts
                NextMove = false; /// Chaos
                PlayerField = dcTester.Feld.Test(MyMap.Map.Get(posX + 1, posY));
                Anim = dcConsts.tPlayerAnim.AnimRight;
                // A refused tube direction lets the next held direction be tried.
                if (TestTubeRight()) {
                    Anim = dcConsts.tPlayerAnim.AnimStand;
                    NextMove = true;
                }
                else {
                    switch (PlayerField) {
                        case 1: // 1:Earth
                            PassiveRightEarth();
                            break;

                        case 76: // gras
                            PassiveRightGrass();
                            break;

                        case 2: // 2:Emerald
                            PassiveRightEmerald();
                            break;

                        case 75: // rby
                            PassiveRightRuby();
                            break;

                        case 3: // 3:Diamond
                            PassiveRightDiamond();
                            break;

                        case 37: // 37:Pearl
                            PassiveRightPearl();
                            break;

                        case 38: // 38:Crystal
                            PassiveRightCrystal();
                            break;

                        case 5: // 5:Dynamit
                            PassiveRightDynamit();
                            break;

                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                            PassiveRightKey();
                            break;

                        case 30: // shld
                            PassiveRightShield();
                            break;

                        case 62: // hamr
                            PassiveRightHammer();
                            break;

                        // Class 77 cells are opened only by touch, and only with a hammer.
                        case 77: // hamm
                            PassiveRightBox();
                            break;

                        case 31: // time
                            PassiveRightTime();
                            break;

                        case 29: // lboumod:
                        case 33: // rboumod:
                        case 34: // sboumod:
                        case 48: // yboumod:
                            PassiveBeltSwitch();
                            break;

                        case 28: // laboumod
                            PassiveGateSwitch();
                            break;

                        case 6: // 0-nim:
                        case 22: // 0-nim2:
                            PassiveRightNormWheel();
                            break;

                        case 42: // 0-zeit:
                            PassiveRightTimeWheel();
                            break;

                        case 39: // mne
                            PassiveRightMine();
                            break;

                        case 36: // boum
                            PassiveLightSwitch();
                            break;

                        case 49: // boum2
                            PassiveWallSwitch();
                            break;

                        case 40: // note
                            PassiveRightNote();
                            break;

                        case 56: // boumg
                            PassiveLightgSwitch();
                            break;

                        case 54: // boumy
                            PassiveLightySwitch();
                            break;

                        case 53: // boumr
                            PassiveLightrSwitch();
                            break;

                        case 55: // boumb
                            PassiveLightbSwitch();
                            break;

                        // Wall classes 50 and 63 share PassiveRightWall, which exempts some class
                        // 50 codes.
                        case 50:
                        case 63: // wall
                            PassiveRightWall();
                            break;

                        case 66: // bomb2 turn
                            PassiveBomb2Switch(MyMap.Map.Get(posX + 1, posY));
                            break;

                        case 67: // reprr
                        case 68: // repry
                        case 69: // reprb
                        case 70: // reprg
                            PassiveReplicatorSwitch(MyMap.Map.Get(posX + 1, posY));
                            break;

                        case 80:
                        case 81:
                        case 82:
                            PassiveTurnSwitch();
                            break;

                        case 79: // ygg
                            PassiveRightYingYang();
                            break;

                        // Nothing to act on in this direction; show standing and try the next one.
                        default:
                            Anim = dcConsts.tPlayerAnim.AnimStand;
                            NextMove = true;
                            break;
                            }
                }
            }
            // Left is tried only if the right attempt left NextMove true.
            if ((((Joystick & tJoySet.JoyLeft) == tJoySet.JoyLeft) && NextMove)) {  // links
                NextMove = false; /// Chaos
                PlayerField = dcTester.Feld.Test(MyMap.Map.Get(posX - 1, posY));
                Anim = dcConsts.tPlayerAnim.AnimLeft;
                if (TestTubeLeft()) {
                    Anim = dcConsts.tPlayerAnim.AnimStand;
                    NextMove = true;
                }
                else {
                    switch (PlayerField) {
                        case 1: // 1:Earth
                            PassiveLeftEarth();
                            break;

                        case 76: // gras
                            PassiveLeftGrass();
                            break;

                        case 2: // 2:Emerald
                            PassiveLeftEmerald();
                            break;

                        case 75: // rby
                            PassiveLeftRuby();
                            break;

                        case 3: // 3:Diamond
                            PassiveLeftDiamond();
                            break;

                        case 37: // 37:Pearl
                            PassiveLeftPearl();
                            break;

                        case 38: // 38:Crystal
                            PassiveLeftCrystal();
                            break;

                        case 5: // 5:Dynamit
                            PassiveLeftDynamit();
                            break;

                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                            PassiveLeftKey();
                            break;

                        case 30: // shld
                            PassiveLeftShield();
                            break;

                        case 62: // hamr
                            PassiveLeftHammer();
                            break;

                        case 77: // hamm
                            PassiveLeftBox();
                            break;

                        case 31: // time
                            PassiveLeftTime();
                            break;

                        case 29: // lboumod:
                        case 33: // rboumod:
                        case 34: // sboumod:
                        case 48: // yboumod:
                            PassiveBeltSwitch();
                            break;

                        case 28: // laboumod
                            PassiveGateSwitch();
                            break;

                        case 6: // 0-nim:
                        case 22: // 0-nim2:
                            PassiveLeftNormWheel();
                            break;

                        case 42: // 0-zeit:
                            PassiveLeftTimeWheel();
                            break;

                        case 39: // mne
                            PassiveLeftMine();
                            break;

                        case 36: // boum
                            PassiveLightSwitch();
                            break;

                        case 49: // boum2
                            PassiveWallSwitch();
                            break;

                        case 40: // note
                            PassiveLeftNote();
                            break;

                        case 56: // boumg
                            PassiveLightgSwitch();
                            break;

                        case 54: // boumy
                            PassiveLightySwitch();
                            break;

                        case 53: // boumr
                            PassiveLightrSwitch();
                            break;

                        case 55: // boumb
                            PassiveLightbSwitch();
                            break;

                        case 50:
                        case 63: // wall
                            PassiveLeftWall();
                            break;

                        case 66: // bomb2 turn
                            PassiveBomb2Switch(MyMap.Map.Get(posX - 1, posY));
                            break;

                        case 67: // reprr
                        case 68: // repry
                        case 69: // reprb
                        case 70: // reprg
                            PassiveReplicatorSwitch(MyMap.Map.Get(posX - 1, posY));
                            break;

                        case 80:
                        case 81:
                        case 82:
                            PassiveTurnSwitch();
                            break;

                        case 79: // ygg
                            PassiveLeftYingYang();
                            break;

                        default:
                            Anim = dcConsts.tPlayerAnim.AnimStand;
                            NextMove = true;
                            break;
                            }
                }
            }
            // Up is tried only if the earlier directions left NextMove true.
            if ((((Joystick & tJoySet.JoyUp) == tJoySet.JoyUp) && NextMove)) {  // hoch
                NextMove = false; /// Chaos
                PlayerField = dcTester.Feld.Test(MyMap.Map.Get(posX, posY - 1));
                Anim = dcConsts.tPlayerAnim.AnimUp;
                if (TestTubeUp()) {
                    Anim = dcConsts.tPlayerAnim.AnimStand;
                    NextMove = true;
                }
                else {
                    switch (PlayerField) {
                        case 1: // 1:Earth
                            PassiveUpEarth();
                            break;

                        case 76: // gras
                            PassiveUpGrass();
                            break;

                        case 2: // 2:Emerald
                            PassiveUpEmerald();
                            break;

                        case 75: // rby
                            PassiveUpRuby();
                            break;

                        case 3: // 3:Diamond
                            PassiveUpDiamond();
                            break;

                        case 37: // 37:Pearl
                            PassiveUpPearl();
                            break;

                        case 38: // 38:Crystal
                            PassiveUpCrystal();
                            break;

                        case 5: // 5:Dynamit
                            PassiveUpDynamit();
                            break;

                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                            PassiveUpKey();
                            break;

                        case 30: // shld
                            PassiveUpShield();
                            break;

                        case 62: // hamr
                            PassiveUpHammer();
                            break;

                        case 77: // hamm
                            PassiveUpBox();
                            break;

                        case 31: // time
                            PassiveUpTime();
                            break;

                        case 29: // lboumod:
                        case 33: // rboumod:
                        case 34: // sboumod:
                        case 48: // yboumod:
                            PassiveBeltSwitch();
                            break;

                        case 28: // laboumod
                            PassiveGateSwitch();
                            break;

                        case 6: // 0-nim:
                        case 22: // 0-nim2:
                            PassiveUpNormWheel();
                            break;

                        case 42: // 0-zeit:
                            PassiveUpTimeWheel();
                            break;

                        case 39: // mne
                            PassiveUpMine();
                            break;

                        case 36: // boum
                            PassiveLightSwitch();
                            break;

                        case 49: // boum2
                            PassiveWallSwitch();
                            break;

                        case 40: // note
                            PassiveUpNote();
                            break;

                        case 56: // boumg
                            PassiveLightgSwitch();
                            break;

                        case 54: // boumy
                            PassiveLightySwitch();
                            break;

                        case 53: // boumr
                            PassiveLightrSwitch();
                            break;

                        case 55: // boumb
                            PassiveLightbSwitch();
                            break;

                        case 50:
                        case 63: // wall
                            PassiveUpWall();
                            break;

                        case 66: // bomb2 turn
                            PassiveBomb2Switch(MyMap.Map.Get(posX, posY - 1));
                            break;

                        case 67: // reprr
                        case 68: // repry
                        case 69: // reprb
                        case 70: // reprg
                            PassiveReplicatorSwitch(MyMap.Map.Get(posX, posY - 1));
                            break;

                        case 80:
                        case 81:
                        case 82:
                            PassiveTurnSwitch();
                            break;

                        case 79: // ygg
                            PassiveUpYingYang();
                            break;

                        default:
                            Anim = dcConsts.tPlayerAnim.AnimStand;
                            NextMove = true;
                            break;
                            }
                }
            }
            // Down is last, so NextMove is neither cleared nor restored.
            if (((Joystick & tJoySet.JoyDown) == tJoySet.JoyDown) && NextMove) {  // runter
                PlayerField = dcTester.Feld.Test(MyMap.Map.Get(posX, posY + 1));
                Anim = dcConsts.tPlayerAnim.AnimDown;
                if (TestTubeDown()) {
                    Anim = dcConsts.tPlayerAnim.AnimStand;
                }
                else {
                    switch (PlayerField) {
                        case 1: // 1:Earth
                            PassiveDownEarth();
                            break;

                        case 76: // gras
                            PassiveDownGrass();
                            break;

                        case 2: // 2:Emerald
                            PassiveDownEmerald();
                            break;

                        case 75: // rby
                            PassiveDownRuby();
                            break;

                        case 3: // 3:Diamond
                            PassiveDownDiamond();
                            break;

                        case 37: // 37:Pearl
                            PassiveDownPearl();
                            break;

                        case 38: // 38:Crystal
                            PassiveDownCrystal();
                            break;

                        case 5: // 5:Dynamit
                            PassiveDownDynamit();
                            break;
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                        case 12:
                            PassiveDownKey();
                            break;

                        case 30: // shld
                            PassiveDownShield();
                            break;

                        case 62: // hamr
                            PassiveDownHammer();
                            break;

                        case 77: // hamm
                            PassiveDownBox();
                            break;

                        case 31: // time
                            PassiveDownTime();
                            break;

                        case 29: // lboumod:
                        case 33: // rboumod:
                        case 34: // sboumod:
                        case 48: // yboumod:
                            PassiveBeltSwitch();
                            break;

                        case 28: // laboumod
                            PassiveGateSwitch();
                            break;

                        case 6: // 0-nim:
                        case 22: // 0-nim2:
                            PassiveDownNormWheel();
                            break;

                        case 42: // 0-zeit:
                            PassiveDownTimeWheel();
                            break;

                        case 39: // mne
                            PassiveDownMine();
                            break;

                        case 36: // boum
                            PassiveLightSwitch();
                            break;

                        case 49: // boum2
                            PassiveWallSwitch();
                            break;

                        case 40: // note
                            PassiveDownNote();
                            break;

                        case 56: // boumg
                            PassiveLightgSwitch();
                            break;

                        case 54: // boumy
                            PassiveLightySwitch();
                            break;

                        case 53: // boumr
                            PassiveLightrSwitch();
                            break;

                        case 55: // boumb
                            PassiveLightbSwitch();
                            break;

                        case 50:
                        case 63: // wall
                            PassiveDownWall();
                            break;

                        case 66: // bomb2 turn
                            PassiveBomb2Switch(MyMap.Map.Get(posX, posY + 1));
                            break;

                        case 67: // reprr
                        case 68: // repry
                        case 69: // reprb
                        case 70: // reprg
                            PassiveReplicatorSwitch(MyMap.Map.Get(posX, posY + 1));
                            break;

                        case 80:
                        case 81:
                        case 82:
                            PassiveTurnSwitch();
                            break;

                        case 79: // ygg
                            PassiveDownYingYang();
                            break;

                        // Behaves the same as the default branch.
                        case 0: // leer
                            Anim = dcConsts.tPlayerAnim.AnimStand;
                            break;

                        default:
                            Anim = dcConsts.tPlayerAnim.AnimStand;
                            break;
                            }
                }
            }
        }

        /// <summary>
        /// Direct, unchecked access to posX/posY. A value set here is not wrapped or
        /// bounds-checked, and Map2 is not updated.
        /// </summary>
        internal int x { get { return posX; } set { posX = value; } }
        internal int y { get { return posY; } set { posY = value; } }
    } // dcPlayer
} // namespace
