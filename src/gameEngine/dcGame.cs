using System.IO;

namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// Runs a level: every frame it feeds the players' input, advances the 8-phase tick of the
    /// map and the players, keeps the timers the map only reads, and steps the fades, the turns
    /// and the end of the level. The platform part (input, screen, fade counter) is left to the
    /// subclass.
    /// </summary>
    abstract class dcGame
    {
        internal delegate void SetIntEvent(int value);
        internal delegate void SetIntEventMap(int value, dcMap map);
        internal delegate void GameEndEvent();

        internal event SetIntEvent OnExitCoinTimerChanged;
        internal event SetIntEvent OnAcidTimerChanged;
        internal event SetIntEvent OnMine2TimerChanged;
        internal event SetIntEvent OnTeleportTimerChanged;
        internal event SetIntEvent OnYingYangTimerChanged;
        internal event SetIntEventMap OnRepTimerChanged;
        internal event SetIntEventMap OnBoxAnimTimerChanged;
        internal event GameEndEvent OnGameEnd;
        internal event GameEndEvent OnGameWon;
        internal event GameEndEvent OnGameLost;

        /// <summary>
        /// Einblenden/Ausblenden fade the board in and out, Gewonnen/Verloren follow a won or lost
        /// level, the White states flash the board when a light switch is used, BlackDelay holds
        /// the black screen after the fade-out, and the Turn states rotate the board.
        /// </summary>
        internal enum tZustand
        {
            normal, Pause, Einblenden, Ausblenden, Gewonnen, Verloren, WhiteIn, WhiteOnly, WhiteOut,
            BlackDelay, StartTurnLeft, StartTurnRight, StartTurn180, StopTurnLeft, StopTurnRight,
            StopTurn180
        }

        /// <summary>
        /// Frames of one game second; the map's Timer counts them (dcPlayer.EnterExit reads it so).
        /// </summary>
        internal const int FramesPerSecond = 50;
        /// <summary>
        /// The first frame of a lit dynamite (3000..3039 burn, 3040 explodes) and of a fast one.
        /// </summary>
        const short cDynamite = 3000;
        const short cFastDynamite = 3020;
        const int cExtraDynamite = 5;
        const int cExtraHammer = 5;
        const int cWhiteHold = 4;

        internal readonly dcMap MyMap;
        internal int Count8;
        internal tZustand Zustand;
        internal bool SingleMode = true;

        protected dcPlayer[] fPlayers = new dcPlayer[0];

        int fEndDelay;
        int fBlackDelay;
        int fDelay;
        bool fFastDynamite;
        int fTurnCooldown;
        int fAnimTimer;

        protected dcGame(dcRandom aRandom, dcSound aSound)
        {
            MyMap = new dcMap(aRandom, aSound, 10, 10);
            MyMap.OnPlayerAlive += (num) => Player(num)?.PlayAlive == true;
            MyMap.OnPlayerShield += (num) => Player(num)?.PlayShield == true;
            MyMap.OnPlayerX += (num) => Player(num)?.x ?? -1;
            MyMap.OnPlayerY += (num) => Player(num)?.y ?? -1;
            MyMap.OnSetPlayerAlive += (num, value) => { if (Player(num) != null) Player(num).PlayAlive = value; };
            MyMap.OnSetPlayerDead += (num, value) => { if (Player(num) != null) Player(num).PlayDead = value; };
            MyMap.OnSetPlayerNoMove += (num, value) => { if (Player(num) != null) Player(num).NoMove = value; };
            MyMap.OnSetPlayerAnim += (num, value) => { if (Player(num) != null) Player(num).Anim = value; };
            MyMap.OnSetPlayerX += (num, value) => { if (Player(num) != null) Player(num).x = value; };
            MyMap.OnSetPlayerY += (num, value) => { if (Player(num) != null) Player(num).y = value; };
            MyMap.OnIsVisible += IsVisible;
        }

        // platform part: input, screens and the fade counter (0 = black .. MaxNorm = full, up to
        // Max while the board turns)
        protected abstract dcPlayer.tJoySet ReadJoystick(int playerNum);
        protected abstract void MoveScreens(bool isLoop1);
        protected abstract void ResetScreens(bool isReplay);
        protected abstract int WhichColor { get; set; }
        protected abstract int MaxNormWhichColor { get; }
        protected abstract int MaxWhichColor { get; }

        /// <summary>
        /// The player with the 1-based number the map uses; null for a number no player has (the
        /// map asks for player 2 in a one-player game).
        /// </summary>
        dcPlayer Player(int num)
        {
            return num >= 1 && num <= fPlayers.Length ? fPlayers[num - 1] : null;
        }

        /// <summary>
        /// A cell is visible when it lies in the view of any player.
        /// </summary>
        bool IsVisible(int x, int y)
        {
            foreach (dcPlayer p in fPlayers)
            {
                if (x >= p.VisibleMinX && x <= p.VisibleMaxX && y >= p.VisibleMinY && y <= p.VisibleMaxY)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The map asks this before a player turns it: only in normal play, with no turn pending
        /// and the cool-down over.
        /// </summary>
        internal bool OnCanTurn()
        {
            return Zustand == tZustand.normal && MyMap.nextTurn == TurnType.none && fTurnCooldown == 0;
        }

        /// <summary>
        /// Copies the level into MyMap, places the players (player 2 only in a two-player game)
        /// and starts the fade-in. endDelay is the number of frames from a death to the lost
        /// level, blackDelay the frames of black after the fade-out before OnGameEnd.
        /// </summary>
        internal void ResetGame(dcMap lvl, int s1x, int s1y, int s2x, int s2y, int numPlayer, int endDelay, bool isReplay, int blackDelay, bool yingYangCollected, bool fastDynamite)
        {
            MyMap.Assign(lvl);
            foreach (dcPlayer p in fPlayers)
                p.Reset(true);
            if (numPlayer < 2)
            {
                s2x = -1;
                s2y = -1;
            }
            MyMap.PrepareForGame(s1x, s1y, s2x, s2y, yingYangCollected);
            fEndDelay = endDelay;
            fBlackDelay = blackDelay;
            fFastDynamite = fastDynamite;
            fTurnCooldown = 0;
            fAnimTimer = 0;
            fDelay = 0;
            MyMap.LightTime = 0;
            MyMap.TurnChange(true);
            Count8 = 0;
            WhichColor = 0;
            Zustand = tZustand.Einblenden;
            ResetScreens(isReplay);
        }

        /// <summary>
        /// Hands the extras chosen before the start to the players: dynamite and hammers, half the
        /// level's time again, and a force field (shield) for that long.
        /// </summary>
        internal void PrepareExtras(dcLevel lvl, bool dynamite, bool hammer, bool time, bool force)
        {
            foreach (dcPlayer p in fPlayers)
            {
                if (dynamite)
                    p.PlayerDynamite += cExtraDynamite;
                if (hammer)
                    p.PlayHammer += cExtraHammer;
                if (force)
                {
                    p.PlayShield = true;
                    p.PlayShieldTime = lvl.Time / 2;
                }
            }
            if (time)
                MyMap.Time += lvl.Time / 2;
            UpdateDraw();
        }

        /// <summary>
        /// One frame. Nothing advances while paused.
        /// </summary>
        internal void GameLoop()
        {
            if (Zustand == tZustand.Pause)
                return;
            // the input is polled every frame; only play keeps it for the next tick
            bool playing = Zustand == tZustand.normal || Zustand == tZustand.WhiteIn || Zustand == tZustand.WhiteOnly || Zustand == tZustand.WhiteOut;
            for (int i = 0; i < fPlayers.Length; i++)
            {
                dcPlayer.tJoySet joy = ReadJoystick(i + 1);
                if (playing)
                    fPlayers[i].OldJoy[Count8] = joy;
            }
            switch (Zustand)
            {
                case tZustand.Einblenden:
                    if (WhichColor < MaxNormWhichColor)
                        WhichColor++;
                    else
                        Zustand = tZustand.normal;
                    break;
                case tZustand.Ausblenden:
                    if (WhichColor > 0)
                        WhichColor--;
                    else
                    {
                        fDelay = 0;
                        Zustand = tZustand.BlackDelay;
                    }
                    break;
                case tZustand.BlackDelay:
                    // OnGameEnd once; the screen stays black until the owner restarts.
                    if (fDelay++ == fBlackDelay)
                        OnGameEnd?.Invoke();
                    break;
                case tZustand.StartTurnLeft:
                case tZustand.StartTurnRight:
                case tZustand.StartTurn180:
                    if (WhichColor < MaxWhichColor)
                        WhichColor++;
                    else
                        DoTurn();
                    break;
                case tZustand.StopTurnLeft:
                case tZustand.StopTurnRight:
                case tZustand.StopTurn180:
                    if (WhichColor > MaxNormWhichColor)
                        WhichColor--;
                    else
                        Zustand = tZustand.normal;
                    break;
                default:
                    RunFrame(playing);
                    break;
            }
            MoveScreens(Count8 == 0);
            RaiseAnimTimers();
        }

        /// <summary>
        /// A frame of play (normal and the White flash) or of the map after the end (Gewonnen,
        /// Verloren): when Count8 wraps to 0 the map runs UpdateMap1 and the players move; at
        /// phase 4 it runs UpdateMap2.
        /// </summary>
        void RunFrame(bool playing)
        {
            if (playing)
            {
                StepWhite();
                // a requested turn waits for the end of the tick, so nothing is half moved
                if (Count8 == 7 && MyMap.nextTurn != TurnType.none && Zustand == tZustand.normal)
                {
                    StartTurn();
                    return;
                }
            }
            Count8 = (Count8 + 1) % 8;
            if (Count8 == 0)
            {
                MyMap.UpdateMap1();
                MyMap.SwitchGateChange = false;
                MyMap.BeltgChange = false;
                MyMap.BeltrChange = false;
                MyMap.BeltbChange = false;
                MyMap.BeltyChange = false;
                if (playing)
                    MovePlayers();
            }
            else if (Count8 == 4)
            {
                MyMap.UpdateMap2();
            }
            if (playing)
            {
                CountTime();
                CheckEnd();
            }
        }

        /// <summary>
        /// Each player acts on all the input of the last 8 frames; Ignit alone lights a dynamite
        /// that the player leaves behind on the next step.
        /// </summary>
        void MovePlayers()
        {
            foreach (dcPlayer p in fPlayers)
            {
                p.Joystick = dcPlayer.tJoySet.None;
                for (int j = 0; j <= p.OldJoy.GetUpperBound(0); j++)
                {
                    p.Joystick |= p.OldJoy[j];
                    p.OldJoy[j] = dcPlayer.tJoySet.None;
                }
                if (!p.PlayAlive)
                {
                    p.MoveDeadPlayer();
                    continue;
                }
                if ((p.Joystick & dcPlayer.cJoyButn) == dcPlayer.tJoySet.Ignit && p.PlayerDynamite > 0 && p.PlayLeave == 20000 && !p.InTube())
                {
                    p.PlayLeave = fFastDynamite ? cFastDynamite : cDynamite;
                    p.PlayerDynamite--;
                    MyMap.DynamiteUsed++;
                }
                p.MovePlayer();
            }
            if (MyMap.TimeDead && MyMap.EndTime < 0)
                KillPlayers();
            if (MyMap.Emeralds <= 0 && !MyMap.exitOpen)
                MyMap.OpenExit();
            if (MyMap.NewLight)
            {
                MyMap.NewLight = false;
                if (Zustand == tZustand.normal)
                {
                    fDelay = 0;
                    Zustand = tZustand.WhiteIn;
                }
                else
                    LightOn();
            }
            UpdateDraw();
        }

        /// <summary>
        /// The time has run out: every player still in the level dies where they stand.
        /// </summary>
        void KillPlayers()
        {
            for (int i = 0; i < fPlayers.Length; i++)
            {
                dcPlayer p = fPlayers[i];
                if (p.PlayAlive)
                {
                    MyMap.Map.Set(p.x, p.y, 2163);
                    MyMap.Map2.Set(p.x, p.y, 20000);
                    MyMap.SearchMap.Set(p.x, p.y, true);
                    MyMap.SetPlayerAlive(i + 1, false);
                    MyMap.NewSoundAlways(30);
                    MyMap.EndTime = 0;
                }
            }
        }

        /// <summary>
        /// The light switch flashes the board white: it fades to white, the light goes on while
        /// white, and the board fades back.
        /// </summary>
        void StepWhite()
        {
            switch (Zustand)
            {
                case tZustand.WhiteIn:
                    WhichColor = System.Math.Max(0, WhichColor - 4);
                    if (WhichColor == 0)
                        Zustand = tZustand.WhiteOnly;
                    break;
                case tZustand.WhiteOnly:
                    if (++fDelay >= cWhiteHold)
                    {
                        LightOn();
                        Zustand = tZustand.WhiteOut;
                    }
                    break;
                case tZustand.WhiteOut:
                    WhichColor = System.Math.Min(MaxNormWhichColor, WhichColor + 4);
                    if (WhichColor == MaxNormWhichColor)
                        Zustand = tZustand.normal;
                    break;
            }
        }

        void LightOn()
        {
            MyMap.LightTime = MyMap.LightTimeMax;
            MyMap.DoLight(true);
        }

        /// <summary>
        /// The game clock: Timer counts the frames of a second; each second the level time and the
        /// timers of wall, wheels, light, shields and turn cool-down run down.
        /// </summary>
        void CountTime()
        {
            if (MyMap.EndTime >= 0)
                MyMap.EndTime++;
            if (++MyMap.Timer < FramesPerSecond)
                return;
            MyMap.Timer = 0;
            if (MyMap.Time > 0 && --MyMap.Time == 0)
                MyMap.TimeDead = true;
            if (MyMap.WallActive && MyMap.WallTime > 0 && --MyMap.WallTime == 0)
                MyMap.WallActive = false;
            if (MyMap.WheelTime > 0)
                MyMap.WheelTime--;
            if (MyMap.TimeWheelTime > 0 && --MyMap.TimeWheelTime == 0)
                MyMap.TimeGateOpen = false;
            if (MyMap.LightTime > 0 && --MyMap.LightTime == 0)
                MyMap.DoLight(false);
            if (fTurnCooldown > 0 && --fTurnCooldown == 0)
                MyMap.TurnChange(true);
            foreach (dcPlayer p in fPlayers)
            {
                if (p.PlayShield && --p.PlayShieldTime <= 0)
                {
                    p.PlayShieldTime = 0;
                    p.PlayShield = false;
                }
            }
            UpdateDraw();
        }

        /// <summary>
        /// A death ends the level endDelay frames later; all players in the exit win it.
        /// </summary>
        void CheckEnd()
        {
            if (MyMap.EndTime >= 0)
            {
                if (MyMap.EndTime >= fEndDelay)
                {
                    Zustand = tZustand.Verloren;
                    OnGameLost?.Invoke();
                }
                return;
            }
            foreach (dcPlayer p in fPlayers)
            {
                if (!p.PlayExit)
                    return;
            }
            if (fPlayers.Length > 0)
            {
                Zustand = tZustand.Gewonnen;
                OnGameWon?.Invoke();
            }
        }

        /// <summary>
        /// What the HUD shows beside each player.
        /// </summary>
        void UpdateDraw()
        {
            foreach (dcPlayer p in fPlayers)
            {
                p.DynamitDraw = p.PlayerDynamite > 0;
                p.HammerDraw = p.PlayHammer > 0;
                p.PlayerWhiteKeyDraw = p.PlayerWhiteKey > 0;
                p.ShieldDraw = p.PlayShield;
            }
        }

        void StartTurn()
        {
            switch (MyMap.nextTurn)
            {
                case TurnType.left:
                    Zustand = tZustand.StartTurnLeft;
                    break;
                case TurnType.right:
                    Zustand = tZustand.StartTurnRight;
                    break;
                default:
                    Zustand = tZustand.StartTurn180;
                    break;
            }
            WhichColor = MaxNormWhichColor;
        }

        /// <summary>
        /// Half way through the turn animation the map itself turns: the cells, their codes
        /// (through dcTester's turn tables), the players, teleporters, wheels and the robot target.
        /// The whole map is searched again, and the turn switches wait for the cool-down.
        /// </summary>
        void DoTurn()
        {
            TurnType turn = MyMap.nextTurn;
            tMap map = MyMap.Map;
            int w = map.fMapWidthPlus, h = map.fMapHeightPlus, lastX = map.fMapWidth, lastY = map.fMapHeight;
            short[,] old1 = (short[,])map.fMap.Clone();
            short[,] old2 = (short[,])MyMap.Map2.fMap2.Clone();
            bool infH = map.infiniteH, infV = map.infiniteV;
            if (turn == TurnType.turn180)
                MyMap.Resize(w, h);
            else
            {
                MyMap.Resize(h, w);
                map.infiniteH = infV;
                map.infiniteV = infH;
            }
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    int nx = x, ny = y;
                    TurnXY(turn, lastX, lastY, ref nx, ref ny);
                    map.fMap[nx, ny] = TurnBlock(turn, old1[x, y]);
                    MyMap.Map2.fMap2[nx, ny] = TurnBlock(turn, old2[x, y]);
                    MyMap.SearchMap.fSearchMap[nx, ny] = map.fMap[nx, ny] <= 20000;
                }
            }
            foreach (dcPlayer p in fPlayers)
            {
                int px = p.x, py = p.y;
                TurnXY(turn, lastX, lastY, ref px, ref py);
                p.x = px;
                p.y = py;
                p.PlayLeave = TurnBlock(turn, p.PlayLeave);
            }
            for (int i = 0; i < MyMap.Teleporter.Length; i++)
            {
                if (MyMap.Teleporter[i].x1 >= 0)
                    TurnXY(turn, lastX, lastY, ref MyMap.Teleporter[i].x1, ref MyMap.Teleporter[i].y1);
                if (MyMap.Teleporter[i].x2 >= 0)
                    TurnXY(turn, lastX, lastY, ref MyMap.Teleporter[i].x2, ref MyMap.Teleporter[i].y2);
            }
            if (MyMap.WheelX >= 0)
                TurnXY(turn, lastX, lastY, ref MyMap.WheelX, ref MyMap.WheelY);
            if (MyMap.GateWheelX >= 0)
                TurnXY(turn, lastX, lastY, ref MyMap.GateWheelX, ref MyMap.GateWheelY);
            if (MyMap.RobotX > -99999)
                TurnXY(turn, lastX, lastY, ref MyMap.RobotX, ref MyMap.RobotY);
            MyMap.nextTurn = TurnType.none;
            ResetScreens(false);
            fTurnCooldown = MyMap.TurnCooldownTimeMax;
            if (fTurnCooldown > 0)
                MyMap.TurnChange(false);
            Zustand = Zustand == tZustand.StartTurnLeft ? tZustand.StopTurnLeft : Zustand == tZustand.StartTurnRight ? tZustand.StopTurnRight : tZustand.StopTurn180;
        }

        static void TurnXY(TurnType turn, int lastX, int lastY, ref int x, ref int y)
        {
            switch (turn)
            {
                case TurnType.left:
                    dcMap.TurnXYLeft(lastX, ref x, ref y);
                    break;
                case TurnType.right:
                    dcMap.TurnXYRight(lastY, ref x, ref y);
                    break;
                default:
                    dcMap.TurnXY180(lastX, lastY, ref x, ref y);
                    break;
            }
        }

        static short TurnBlock(TurnType turn, short block)
        {
            switch (turn)
            {
                case TurnType.left:
                    return dcTester.TurnLeft(block);
                case TurnType.right:
                    return dcTester.TurnRight(block);
                default:
                    return dcTester.Turn180(block);
            }
        }

        /// <summary>
        /// The animation timers of exits and coins, acid, mines, teleporters, replicators, boxes
        /// and the yin-yang: frame counters of their cycle (a picture every 8 frames).
        /// </summary>
        void RaiseAnimTimers()
        {
            fAnimTimer = (fAnimTimer + 1) % 1920;
            OnExitCoinTimerChanged?.Invoke(fAnimTimer % 40);
            OnAcidTimerChanged?.Invoke(fAnimTimer % 40);
            OnMine2TimerChanged?.Invoke(fAnimTimer % 24);
            OnTeleportTimerChanged?.Invoke(fAnimTimer % 40);
            OnRepTimerChanged?.Invoke(fAnimTimer % 64, MyMap);
            OnBoxAnimTimerChanged?.Invoke(fAnimTimer % 64, MyMap);
            OnYingYangTimerChanged?.Invoke(fAnimTimer % 128);
        }

        /// <summary>
        /// The running game for a quick save: the map with its game state, the players, the phase
        /// and the turn cool-down.
        /// </summary>
        internal void SaveToWriter(BinaryWriter myWriter)
        {
            myWriter.Write(fPlayers.Length);
            MyMap.SaveAllToWriter(myWriter);
            foreach (dcPlayer p in fPlayers)
                p.SaveAllToWriter(myWriter);
            myWriter.Write(Count8);
            myWriter.Write(fTurnCooldown);
        }

        /// <summary>
        /// Reads what SaveToWriter wrote into the players the owner has set up, then shows the
        /// state on the screen and fades in.
        /// </summary>
        internal void LoadFromReader(BinaryReader myReader)
        {
            if (myReader.ReadInt32() != fPlayers.Length)
                throw new InvalidDataException("Number of players differs");
            MyMap.LoadAllFromReader(myReader);
            foreach (dcPlayer p in fPlayers)
                p.LoadAllFromReader(myReader);
            Count8 = myReader.ReadInt32();
            fTurnCooldown = myReader.ReadInt32();
            MyMap.nextTurn = TurnType.none;
            MyMap.DoLight(MyMap.LightTime > 0);
            MyMap.LightgBlockChanged();
            MyMap.LightyBlockChanged();
            MyMap.LightrBlockChanged();
            MyMap.LightbBlockChanged();
            MyMap.RepgChanged();
            MyMap.RepyChanged();
            MyMap.ReprChanged();
            MyMap.RepbChanged();
            MyMap.TurnChange(fTurnCooldown == 0);
            UpdateDraw();
            WhichColor = 0;
            Zustand = tZustand.Einblenden;
            ResetScreens(false);
        }
    }
}
