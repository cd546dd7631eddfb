/*
 * Holds the dcMap helpers that sit between the map grid and the game form: static coordinate
 * rotations, events through which the form supplies and receives player, light and replicator
 * state, sound triggers, and whole-map resize, copy, compare and checksum. Most wrappers only
 * invoke an event, so the form must attach a handler to each event before the engine calls its
 * wrapper; invoking an event with no handler throws NullReferenceException. The cell helpers read
 * and rewrite values in Map and set flags in SearchMap, the boolean grid that Resize clears.
 * Assign and Compare walk largely the same list of fields, cells first and scalar settings after.
 */
namespace DiamondCaves.gameEngine {
  partial class dcMap {

    #region rotation
    /// <summary>
    /// Callback taking a cell coordinate and answering yes or no; OnIsVisible is declared with this
    /// type and IsVisible forwards to it.
    /// </summary>
    public delegate bool GetCoordinateEvent (int x, int y);
    /// <summary>
    /// Callback that receives an int distance; OnGetDistance is declared with this type.
    /// </summary>
    public delegate void GetDistanceEvent (int dist);
    #endregion rotation

    #region Transformations
    /// <summary>
    /// Quarter turn: (x, y) becomes (y, mapHeight - x). With mapHeight 10, (2, 3) becomes (3, 8).
    /// The old x is kept in xt because x is overwritten before y is computed.
    /// </summary>
    internal static void TurnXYLeft (int mapHeight, ref int x, ref int y) {
      int xt = x;
      x = y;
      y = mapHeight - xt;
    }
    /// <summary>
    /// Opposite quarter turn: (x, y) becomes (mapWidth - y, x). With mapWidth 10, (2, 3) becomes
    /// (7, 2), and TurnXYLeft with mapHeight 10 takes (7, 2) back to (2, 3).
    /// </summary>
    internal static void TurnXYRight (int mapWidth, ref int x, ref int y) {
      int yt = y;
      y = x;
      x = mapWidth - yt;
    }
    /// <summary>
    /// Half turn mirrors both axes: with width 10 and height 8, (2, 3) becomes (8, 5); applying it
    /// twice restores the point.
    /// </summary>
    internal static void TurnXY180 (int mapWidth, int mapHeight, ref int x, ref int y) {
      x = mapWidth - x;
      y = mapHeight - y;
    }
    #endregion Transformations

    #region redirected properties
    /// <summary>
    /// Reads return fScore directly; a write is dropped unless player 1 is alive and, when
    /// numPlayer is non-zero, player 2 is alive too. Each write calls PlayerAlive, so it goes
    /// through the OnPlayerAlive handler.
    /// </summary>
    internal int Score {
      get { return fScore; }
      set {
        if (PlayerAlive(1)) {
          if (numPlayer == 0 || PlayerAlive(2)) { fScore = value; }
        }
      }
    }
    /// <summary>
    /// Highest row index of EaterArrays, or -1 when there is no array; an array with four rows
    /// gives 3. Compare uses it to check that both maps have the same row count before reading
    /// rows.
    /// </summary>
    internal int MaxWhichEater {
      get { return EaterArrays == null ? -1 : EaterArrays.GetUpperBound(0); }
    }
    #endregion redirected properties

    //*************************************************************************************
    #region Events for game_form
    internal delegate bool GetPlayerBoolEvent (int playerNum);
    /// <summary>
    /// Form-supplied queries for a player's state, keyed by player number; PlayerShield and
    /// PlayerAlive invoke them.
    /// </summary>
    internal event GetPlayerBoolEvent OnPlayerShield;
    internal event GetPlayerBoolEvent OnPlayerAlive;

    internal delegate int GetIntEvent ();
    internal delegate int GetPlayerIntEvent (int playerNum);
    /// <summary>
    /// Form-supplied position queries, invoked by PlayerX and PlayerY.
    /// </summary>
    internal event GetPlayerIntEvent OnPlayerX;
    internal event GetPlayerIntEvent OnPlayerY;

    internal delegate void SetPlayerBoolEvent (int playerNum, bool value);
    internal delegate void SetPlayerAnimEvent (int playerNum, dcConsts.tPlayerAnim value);
    internal delegate void SetPlayerIntEvent (int playerNum, int value);
    /// <summary>
    /// Setters that push player state changes from the engine to the form; the Set* wrappers below
    /// invoke them with the player number first.
    /// </summary>
    internal event SetPlayerBoolEvent OnSetPlayerAlive;
    internal event SetPlayerBoolEvent OnSetPlayerNoMove;
    internal event SetPlayerBoolEvent OnSetPlayerDead;
    internal event SetPlayerAnimEvent OnSetPlayerAnim;
    internal event SetPlayerIntEvent OnSetPlayerX;
    internal event SetPlayerIntEvent OnSetPlayerY;

    /// <summary>
    /// Each of these events carries a single bool; the Light* and Rep* wrappers pass the current
    /// active flag, so the handler receives the state itself rather than a toggle.
    /// </summary>
    internal delegate void ChangeBlockBoolEvent (bool lightOn);
    internal event ChangeBlockBoolEvent OnDoLight;
    internal event ChangeBlockBoolEvent OnTurnChange;
    internal event ChangeBlockBoolEvent OnLightgBlockChanged;
    internal event ChangeBlockBoolEvent OnLightyBlockChanged;
    internal event ChangeBlockBoolEvent OnLightrBlockChanged;
    internal event ChangeBlockBoolEvent OnLightbBlockChanged;
    internal event ChangeBlockBoolEvent OnRepgChanged;
    internal event ChangeBlockBoolEvent OnRepyChanged;
    internal event ChangeBlockBoolEvent OnReprChanged;
    internal event ChangeBlockBoolEvent OnRepbChanged;
    #endregion Events for game_form

    //*************************************************************************************
    #region functions called by game_form code
    //*************************************************************************************
    internal bool PlayerShield (int playerNum) { return OnPlayerShield (playerNum); }
    /// <summary>
    /// The Score setter also calls this, so OnPlayerAlive must be attached before any score change.
    /// </summary>
    internal bool PlayerAlive (int playerNum) { return OnPlayerAlive (playerNum); }

    /// <summary>
    /// Player positions come from the form through events; dcMap keeps no copy of them here.
    /// </summary>
    internal int PlayerX (int playerNum) { return OnPlayerX (playerNum); }
    internal int PlayerY (int playerNum) { return OnPlayerY (playerNum); }

    /// <summary>
    /// Each Set* wrapper passes its arguments to the matching event unchanged.
    /// </summary>
    internal void SetPlayerAlive (int playerNum, bool value) { OnSetPlayerAlive (playerNum, value); }
    internal void SetPlayerNoMove (int playerNum, bool value) { OnSetPlayerNoMove (playerNum, value); }
    internal void SetPlayerDead (int playerNum, bool value) { OnSetPlayerDead (playerNum, value); }
    internal void SetPlayerAnim (int playerNum, dcConsts.tPlayerAnim value) { OnSetPlayerAnim (playerNum, value); }
    internal void SetPlayerX (int playerNum, int value) { OnSetPlayerX (playerNum, value); }
    internal void SetPlayerY (int playerNum, int value) { OnSetPlayerY (playerNum, value); }

    /// <summary>
    /// DoLight and TurnChange pass the caller's flag straight through to the handler.
    /// </summary>
    internal void DoLight (bool lightOn) { OnDoLight (lightOn); }
    internal void TurnChange (bool turnOn) { OnTurnChange (turnOn); }

    /// <summary>
    /// Each wrapper reads its colour's Light*Active property at call time, so it must be called
    /// after the flag is changed for the handler to see the new value.
    /// </summary>
    internal void LightgBlockChanged () { OnLightgBlockChanged (LightgActive); }
    internal void LightyBlockChanged () { OnLightyBlockChanged (LightyActive); }
    internal void LightrBlockChanged () { OnLightrBlockChanged (LightrActive); }
    internal void LightbBlockChanged () { OnLightbBlockChanged (LightbActive); }

    /// <summary>
    /// Same pattern for the replicators: the handler receives the Replicator*Active value read at
    /// call time.
    /// </summary>
    internal void RepgChanged () { OnRepgChanged (ReplicatorgActive); }
    internal void RepyChanged () { OnRepyChanged (ReplicatoryActive); }
    internal void ReprChanged () { OnReprChanged (ReplicatorrActive); }
    internal void RepbChanged () { OnRepbChanged (ReplicatorbActive); }

    internal delegate bool SimpleBoolEvent ();
    internal event SimpleBoolEvent OnCanTurn;
    /// <summary>
    /// Evaluated through OnCanTurn on every read; the answer is not cached.
    /// </summary>
    internal bool CanTurn { get { return OnCanTurn (); } }

    // a player asks for a turn of the map; the game loop carries out nextTurn
    internal void StartTurnLeft () { nextTurn = TurnType.left; }
    /// <summary>
    /// Each call overwrites nextTurn, so a second request replaces the first.
    /// </summary>
    internal void StartTurnRight () { nextTurn = TurnType.right; }
    internal void StartTurn180 () { nextTurn = TurnType.turn180; }

    internal event GetCoordinateEvent OnIsVisible;
    /// <summary>
    /// Visibility is decided by the form's handler; NewSoundVisible relies on it.
    /// </summary>
    internal bool IsVisible (int x, int y) { return OnIsVisible (x, y); }

    // sounds of the map; a map without sound (a copy) plays none
    internal void NewSoundVisible (int id, int x, int y) { if (mySound != null && IsVisible (x, y)) mySound.PlayGameSample (id); }
    /// <summary>
    /// Plays regardless of position whenever a sound object exists; because of the null check,
    /// IsVisible is never reached in NewSoundVisible without one.
    /// </summary>
    internal void NewSoundAlways (int id) { if (mySound != null) mySound.PlayGameSample (id); }
    /// <summary>
    /// Accepts a position but ignores it, forwarding to the one-argument overload.
    /// </summary>
    internal void NewSoundAlways (int id, int x, int y) { NewSoundAlways (id); }
    /// <summary>
    /// Stops the given sample; like the play methods, does nothing when mySound is null.
    /// </summary>
    internal void NoSound (int id) { if (mySound != null) mySound.StopSample (id); }

    /// <summary>
    /// Declared with GetDistanceEvent; its handlers receive an int distance.
    /// </summary>
    internal event GetDistanceEvent OnGetDistance;

    //*************************************************************************************
    // resize map, updates many things (borders) and clears regenerate map2 and searchmap
    internal void Resize (int newWidth, int newHeight) {
      // Map, Map2 and SearchMap are resized together so all three grids keep the same dimensions.
      Map.Resize (newWidth, newHeight);
      Map2.Resize (newWidth, newHeight);
      SearchMap.Resize (newWidth, newHeight);
      // Every cell of the new area is reset, Map2 to 20000 and SearchMap to false; Map's cells are
      // left to Map.Resize.
      for (int y = 0; y < newHeight; y++) {
        for (int x = 0; x < newWidth; x++) {
          Map2.fMap2[x, y] = 20000;
          SearchMap.fSearchMap[x, y] = false;
        }
      }
    }


    //*************************************************************************************
    // assign another map, including sizes of contained arrays
    internal void Assign (dcMap srcMap) {
      // Sizes come from the source's fMapWidthPlus and fMapHeightPlus, while the copy loop runs
      // from 0 to fMapWidth and fMapHeight inclusive.
      Resize (srcMap.Map.fMapWidthPlus, srcMap.Map.fMapHeightPlus);
      for (int y = 0; y <= srcMap.Map.fMapHeight; y++) {
        for (int x = 0; x <= srcMap.Map.fMapWidth; x++) {
          Map.fMap[x, y] = srcMap.Map.fMap[x, y];
        }
      }
      // Scalar state is copied field by field; fields not assigned here, such as Teleporter,
      // mySound, nextTurn, fScore and the event handlers, keep this map's values.
      numPlayer = srcMap.numPlayer;
      fBeltr = srcMap.fBeltr;
      fBelty = srcMap.fBelty;
      fBeltb = srcMap.fBeltb;
      fBeltg = srcMap.fBeltg;
      fLightrActive = srcMap.fLightrActive;
      fLightyActive = srcMap.fLightyActive;
      fLightbActive = srcMap.fLightbActive;
      fLightgActive = srcMap.fLightgActive;
      fReplicatorrActive = srcMap.fReplicatorrActive;
      fReplicatoryActive = srcMap.fReplicatoryActive;
      fReplicatorbActive = srcMap.fReplicatorbActive;
      fReplicatorgActive = srcMap.fReplicatorgActive;
      ReplicatorrItem = srcMap.ReplicatorrItem;
      ReplicatoryItem = srcMap.ReplicatoryItem;
      ReplicatorbItem = srcMap.ReplicatorbItem;
      ReplicatorgItem = srcMap.ReplicatorgItem;
      Emeralds = srcMap.Emeralds;
      Time = srcMap.Time;
      ShieldTime = srcMap.ShieldTime;
      ExtraTime = srcMap.ExtraTime;
      WallTime = srcMap.WallTime;
      // WallTimeMax takes the copied WallTime rather than the source's WallTimeMax, so after
      // Assign both fields hold the source's WallTime.
      WallTimeMax = WallTime;
      WheelTimeMax = srcMap.WheelTimeMax;
      TimeWheelTimeMax = srcMap.TimeWheelTimeMax;
      Amoeba1Time = srcMap.Amoeba1Time;
      Amoeba2Time = srcMap.Amoeba2Time;
      GrassTime = srcMap.GrassTime;
      EmeraldScore = srcMap.EmeraldScore;
      RubyScore = srcMap.RubyScore;
      DiamondScore = srcMap.DiamondScore;
      PearlScore = srcMap.PearlScore;
      CrystalScore = srcMap.CrystalScore;
      RobotScore = srcMap.RobotScore;
      ShipScore = srcMap.ShipScore;
      BugScore = srcMap.BugScore;
      EaterScore = srcMap.EaterScore;
      SlimeScore = srcMap.SlimeScore;
      NutScore = srcMap.NutScore;
      DynamitScore = srcMap.DynamitScore;
      HammerScore = srcMap.HammerScore;
      KeyScore = srcMap.KeyScore;
      RestTimeScore = srcMap.RestTimeScore;
      // Each array gets a fresh allocation before Array.Copy, so the two maps no longer share
      // these arrays and later element edits in one don't reach the other.
      NoteHeadD = new string[srcMap.NoteHeadD.Length];
      System.Array.Copy (srcMap.NoteHeadD, NoteHeadD, srcMap.NoteHeadD.Length);
      NoteHeadE = new string[srcMap.NoteHeadE.Length];
      System.Array.Copy (srcMap.NoteHeadE, NoteHeadE, srcMap.NoteHeadE.Length);
      NoteBodyD = new string[srcMap.NoteBodyD.Length];
      System.Array.Copy (srcMap.NoteBodyD, NoteBodyD, srcMap.NoteBodyD.Length);
      NoteBodyE = new string[srcMap.NoteBodyE.Length];
      System.Array.Copy (srcMap.NoteBodyE, NoteBodyE, srcMap.NoteBodyE.Length);
      BoxContent = new short[srcMap.BoxContent.Length];
      System.Array.Copy (srcMap.BoxContent, BoxContent, srcMap.BoxContent.Length);
      LightTimeMax = srcMap.LightTimeMax;
      TurnCooldownTimeMax = srcMap.TurnCooldownTimeMax;
      // EaterArrays is rebuilt with the source's dimensions, upper bound plus one on each axis,
      // and copied element by element; a null source leaves this map with null.
      if (srcMap.EaterArrays != null) {
        EaterArrays = new short[srcMap.EaterArrays.GetUpperBound (0) + 1, srcMap.EaterArrays.GetUpperBound (1) + 1];
        for (int w = 0; w <= srcMap.EaterArrays.GetUpperBound (0); w++) {
          for (int i = 0; i <= srcMap.EaterArrays.GetUpperBound (1); i++) {
            EaterArrays[w, i] = srcMap.EaterArrays[w, i];
          }
        }
      } else {
        EaterArrays = null;
      }
      // The wrap flags are copied last, after Resize has already run.
      Map.infiniteH = srcMap.Map.infiniteH;
      Map.infiniteV = srcMap.Map.infiniteV;
    }


    //*************************************************************************************
    // compare another map with this one
    internal bool Compare (dcMap srcMap) {
      // Differing sizes return false at once, before any cell is read, so the cell loop never
      // indexes past the smaller map.
      if (Map.fMapWidth != srcMap.Map.fMapWidth || Map.fMapHeight != srcMap.Map.fMapHeight) { return false; }
      // Cell-by-cell comparison; the first mismatch returns false.
      for (int x = 0; x <= Map.fMapWidth; x++) {
        for (int y = 0; y <= Map.fMapHeight; y++) {
          if (Map.fMap[x, y] != srcMap.Map.fMap[x, y]) { return false; }
        }
      }
      if (numPlayer != srcMap.numPlayer || Map.infiniteH != srcMap.Map.infiniteH || Map.infiniteV != srcMap.Map.infiniteV) { return false; }
      if (fBeltr != srcMap.fBeltr || fBelty != srcMap.fBelty || fBeltb != srcMap.fBeltb || fBeltg != srcMap.fBeltg) { return false; }
      if (fLightrActive != srcMap.fLightrActive || fLightyActive != srcMap.fLightyActive || fLightbActive != srcMap.fLightbActive || fLightgActive != srcMap.fLightgActive) { return false; }
      if (fReplicatorrActive != srcMap.fReplicatorrActive || fReplicatoryActive != srcMap.fReplicatoryActive || fReplicatorbActive != srcMap.fReplicatorbActive || fReplicatorgActive != srcMap.fReplicatorgActive) { return false; }
      if (ReplicatorrItem != srcMap.ReplicatorrItem || ReplicatoryItem != srcMap.ReplicatoryItem || ReplicatorbItem != srcMap.ReplicatorbItem || ReplicatorgItem != srcMap.ReplicatorgItem) { return false; }
      if (Emeralds != srcMap.Emeralds || Time != srcMap.Time || ShieldTime != srcMap.ShieldTime || ExtraTime != srcMap.ExtraTime || WallTime != srcMap.WallTime || WallTimeMax != srcMap.WallTimeMax || WheelTimeMax != srcMap.WheelTimeMax || TimeWheelTimeMax != srcMap.TimeWheelTimeMax || Amoeba1Time != srcMap.Amoeba1Time || Amoeba2Time != srcMap.Amoeba2Time || GrassTime != srcMap.GrassTime || EmeraldScore != srcMap.EmeraldScore || RubyScore != srcMap.RubyScore || DiamondScore != srcMap.DiamondScore || PearlScore != srcMap.PearlScore || CrystalScore != srcMap.CrystalScore || RobotScore != srcMap.RobotScore || ShipScore != srcMap.ShipScore || BugScore != srcMap.BugScore || EaterScore != srcMap.EaterScore || SlimeScore != srcMap.SlimeScore || NutScore != srcMap.NutScore || DynamitScore != srcMap.DynamitScore || HammerScore != srcMap.HammerScore || KeyScore != srcMap.KeyScore || RestTimeScore != srcMap.RestTimeScore || LightTimeMax != srcMap.LightTimeMax) {
        return false;
      }
      // Only the first eight entries of the note and box arrays are compared, so each of these
      // arrays in both maps must have at least eight entries or an IndexOutOfRangeException is
      // thrown.
      for (int i = 0; i < 8; i++) {
        if (NoteHeadD[i] != srcMap.NoteHeadD[i] || NoteBodyD[i] != srcMap.NoteBodyD[i] || NoteHeadE[i] != srcMap.NoteHeadE[i] || NoteBodyE[i] != srcMap.NoteBodyE[i] || BoxContent[i] != srcMap.BoxContent[i]) { return false; }
      }
      // Equal row counts are checked first; when both maps have no eater array, both give -1 and
      // the row loop is skipped.
      if (MaxWhichEater != srcMap.MaxWhichEater) { return false; }
      if (EaterArrays != null) {
        for (int w = 0; w <= EaterArrays.GetUpperBound (0); w++) {
          // Each eater row is compared over nine columns, which requires at least nine columns in
          // both maps.
          for (int i = 0; i < 9; i++) {
            if (EaterArrays[w, i] != srcMap.EaterArrays[w, i]) { return false; }
          }
        }
      }
      if (Map.infiniteH != srcMap.Map.infiniteH || Map.infiniteV != srcMap.Map.infiniteV) { return false; }

      return true;
    }
    #endregion functions called by game_form code

    #region redirection of map access methods
    // set values on map with flip handling
    internal void SetMap0 (int x, int y, short value) {
      // Inside the map the value is written unchanged.
      if (Map.IsInMap (x, y)) {
        Map.fMap[x, y] = value;
        return;
      }
      // Off the map but where wrapping applies, the coordinate is folded back: with fMapWidthPlus
      // 40, x = -1 becomes 39 and x = 40 becomes 0. Off-map coordinates without wrapping write
      // nothing.
      if (Map.IsInfinite (x, y)) {
        int xd = (x + Map.fMapWidthPlus) % Map.fMapWidthPlus;
        int yd = (y + Map.fMapHeightPlus) % Map.fMapHeightPlus;
        // A write that wraps from the negative side stores value, one from the positive side
        // stores value + 1; with value 100, x = 40 stores 101 at x = 0.
        if (x < 0 || y < 0) {
          Map.fMap[xd, yd] = value;
          return;
        } else {
          Map.fMap[xd, yd] = (short)(value + 1);
          return;
        }
      }
    }
    /// <summary>
    /// Mirror of SetMap0: the positive side stores value unchanged and the negative side stores
    /// value - 1; with value 101, a write at x = -1 stores 100 at the last column.
    /// </summary>
    internal void SetMap1 (int x, int y, short value) {
      if (Map.IsInMap (x, y)) {
        Map.fMap[x, y] = value;
        return;
      }
      if (Map.IsInfinite (x, y)) {
        int xd = (x + Map.fMapWidthPlus) % Map.fMapWidthPlus;
        int yd = (y + Map.fMapHeightPlus) % Map.fMapHeightPlus;
        if (x < 0 || y < 0) {
          Map.fMap[xd, yd] = (short)(value - 1);
          return;
        } else {
          Map.fMap[xd, yd] = value;
          return;
        }
      }
    }
    /// <summary>
    /// Marks in SearchMap the cells above-left, above, above-right, left, right and below (x, y).
    /// The four orthogonal neighbours are also rewritten when they hold 20200 to 20207.
    /// </summary>
    internal void SearchMapAround (int x, int y) {
      SearchMap.Set (x - 1, y - 1, true);
      SearchMap.Set (x, y - 1, true);
      {
        short Value = Map.Get (x, y - 1);
        switch (Value) {
          // If the cell above holds 20001 or 20002, the cell two rows up is marked as well; only
          // this upper neighbour has that case.
          case 20001:
          case 20002:
            SearchMap.Set (x, y - 2, true);
            break;
          // Values 20200 to 20203 drop by 17000 to 3200 to 3203, keeping their position within the
          // group.
          case 20200:
          case 20201:
          case 20202:
          case 20203:
            Map.Set (x, y - 1, (short)(Map.Get (x, y - 1) - 17000));
            break;
          // Values 20204 to 20207 drop by 16704 to 3500 to 3503; 20206, for example, becomes 3502.
          case 20204:
          case 20205:
          case 20206:
          case 20207:
            Map.Set (x, y - 1, (short)(Map.Get (x, y - 1) - 16704));
            break;
        }
      }
      SearchMap.Set (x + 1, y - 1, true);
      SearchMap.Set (x - 1, y, true);
      {
        // Left neighbour: the same two rewrites, without the two-rows-up case.
        short Value = Map.Get (x - 1, y);
        switch (Value) {
          case 20200:
          case 20201:
          case 20202:
          case 20203:
            Map.Set (x - 1, y, (short)(Map.Get (x - 1, y) - 17000));
            break;
          case 20204:
          case 20205:
          case 20206:
          case 20207:
            Map.Set (x - 1, y, (short)(Map.Get (x - 1, y) - 16704));
            break;
        }
      }
      SearchMap.Set (x + 1, y, true);
      {
        short Value = Map.Get (x + 1, y);
        switch (Value) {
          case 20200:
          case 20201:
          case 20202:
          case 20203:
            Map.Set (x + 1, y, (short)(Map.Get (x + 1, y) - 17000));
            break;
          case 20204:
          case 20205:
          case 20206:
          case 20207:
            Map.Set (x + 1, y, (short)(Map.Get (x + 1, y) - 16704));
            break;
        }
      }
      SearchMap.Set (x, y + 1, true);
      {
        short Value = Map.Get (x, y + 1);
        switch (Value) {
          case 20200:
          case 20201:
          case 20202:
          case 20203:
            Map.Set (x, y + 1, (short)(Map.Get (x, y + 1) - 17000));
            break;
          case 20204:
          case 20205:
          case 20206:
          case 20207:
            Map.Set (x, y + 1, (short)(Map.Get (x, y + 1) - 16704));
            break;
        }
      }
    }
    /// <summary>
    /// Updates the paired flags between (x, y) and its four neighbours. For each side, the
    /// neighbour gets the call for the side facing this cell (the cell above gets D, the right gets
    /// L, the one below gets U, the left gets R) and this cell gets the opposite side, so both
    /// cells of a pair change together.
    /// </summary>
    internal void CheckEarth (int x, int y) {
      // Earth, inverted earth and grass are tested in that order; each kind only pairs with
      // neighbours of the same kind, so earth next to grass takes the Add branch.
      if (IsEarth (Map.Get (x, y))) {
        if (IsEarth (Map.Get (x, y - 1))) {
          SubD (x, y - 1); SubU (x, y);
        } else {
          AddD (x, y - 1); AddU (x, y);
        }
        if (IsEarth (Map.Get (x + 1, y))) {
          SubL (x + 1, y); SubR (x, y);
        } else {
          AddL (x + 1, y); AddR (x, y);
        }
        if (IsEarth (Map.Get (x, y + 1))) {
          SubU (x, y + 1); SubD (x, y);
        } else {
          AddU (x, y + 1); AddD (x, y);
        }
        if (IsEarth (Map.Get (x - 1, y))) {
          SubR (x - 1, y); SubL (x, y);
        } else {
          AddR (x - 1, y); AddL (x, y);
        }
      } else if (IsInvEarth (Map.Get (x, y))) {
        if (IsInvEarth (Map.Get (x, y - 1))) {
          SubD (x, y - 1); SubU (x, y);
        } else {
          AddD (x, y - 1); AddU (x, y);
        }
        if (IsInvEarth (Map.Get (x + 1, y))) {
          SubL (x + 1, y); SubR (x, y);
        } else {
          AddL (x + 1, y); AddR (x, y);
        }
        if (IsInvEarth (Map.Get (x, y + 1))) {
          SubU (x, y + 1); SubD (x, y);
        } else {
          AddU (x, y + 1); AddD (x, y);
        }
        if (IsInvEarth (Map.Get (x - 1, y))) {
          SubR (x - 1, y); SubL (x, y);
        } else {
          AddR (x - 1, y); AddL (x, y);
        }
      } else if (IsGrass (Map.Get (x, y))) {
        if (IsGrass (Map.Get (x, y - 1))) {
          SubD (x, y - 1); SubU (x, y);
        } else {
          AddD (x, y - 1); AddU (x, y);
        }
        if (IsGrass (Map.Get (x + 1, y))) {
          SubL (x + 1, y); SubR (x, y);
        } else {
          AddL (x + 1, y); AddR (x, y);
        }
        if (IsGrass (Map.Get (x, y + 1))) {
          SubU (x, y + 1); SubD (x, y);
        } else {
          AddU (x, y + 1); AddD (x, y);
        }
        if (IsGrass (Map.Get (x - 1, y))) {
          SubR (x - 1, y); SubL (x, y);
        } else {
          AddR (x - 1, y); AddL (x, y);
        }
      } else {
        // When the cell is none of the three kinds, only the neighbours are touched, each with Add
        // on the side facing this cell; the cell itself gets no call.
        AddD (x, y - 1);
        AddL (x + 1, y);
        AddU (x, y + 1);
        AddR (x - 1, y);
      }
    }
    /// <summary>
    /// Each range is rebased to start at 0, giving offsets 0 to 14, before dcTester.CheckUp.Test,
    /// and the result is subtracted from the stored value; 20105 passes 4 and stores 20105 minus
    /// the result.
    /// </summary>
    internal void CheckEarthUp (int x, int y) {
      short tempValue = Map.Get (x, y);
      if (tempValue >= 20101 && tempValue <= 20115) {
        Map.Set (x, y, (short)(Map.Get (x, y) - dcTester.CheckUp.Test ((short)(Map.Get (x, y) - 20101))));
        SearchMap.Set (x, y, true);
      } else if (tempValue == 8600) {
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 8601 && tempValue <= 8615) {
        Map.Set (x, y, (short)(Map.Get (x, y) - dcTester.CheckUp.Test ((short)(Map.Get (x, y) - 8601))));
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 21603 && tempValue <= 21617) {
        Map.Set (x, y, (short)(Map.Get (x, y) - dcTester.CheckUp.Test ((short)(Map.Get (x, y) - 21603))));
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 20200 && tempValue <= 20203) {
        Map.Set (x, y, (short)(Map.Get (x, y) - 17000));
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 20204 && tempValue <= 20207) {
        Map.Set (x, y, (short)(Map.Get (x, y) - 16704));
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 20301 && tempValue <= 20315) {
        Map.Set (x, y, (short)(Map.Get (x, y) - dcTester.CheckUp.Test ((short)(Map.Get (x, y) - 20301))));
        SearchMap.Set (x, y, true);
      }
    }
    /// <summary>
    /// Same ranges and rewrites as CheckEarthUp; only the dcTester member used for the ranged
    /// subtraction differs, here CheckDown.
    /// </summary>
    internal void CheckEarthDown (int x, int y) {
      short tempValue = Map.Get (x, y);
      if (tempValue >= 20101 && tempValue <= 20115) {
        Map.Set (x, y, (short)(Map.Get (x, y) - dcTester.CheckDown.Test ((short)(Map.Get (x, y) - 20101))));
        SearchMap.Set (x, y, true);
      } else if (tempValue == 8600) {
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 8601 && tempValue <= 8615) {
        Map.Set (x, y, (short)(Map.Get (x, y) - dcTester.CheckDown.Test ((short)(Map.Get (x, y) - 8601))));
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 21603 && tempValue <= 21617) {
        Map.Set (x, y, (short)(Map.Get (x, y) - dcTester.CheckDown.Test ((short)(Map.Get (x, y) - 21603))));
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 20200 && tempValue <= 20203) {
        Map.Set (x, y, (short)(Map.Get (x, y) - 17000));
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 20204 && tempValue <= 20207) {
        Map.Set (x, y, (short)(Map.Get (x, y) - 16704));
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 20301 && tempValue <= 20315) {
        Map.Set (x, y, (short)(Map.Get (x, y) - dcTester.CheckDown.Test ((short)(Map.Get (x, y) - 20301))));
        SearchMap.Set (x, y, true);
      }
    }
    /// <summary>
    /// Same ranges and rewrites as CheckEarthUp, with dcTester.CheckLeft supplying the amount
    /// subtracted.
    /// </summary>
    internal void CheckEarthLeft (int x, int y) {
      short tempValue = Map.Get (x, y);
      if (tempValue >= 20101 && tempValue <= 20115) {
        Map.Set (x, y, (short)(Map.Get (x, y) - dcTester.CheckLeft.Test ((short)(Map.Get (x, y) - 20101))));
        SearchMap.Set (x, y, true);
      } else if (tempValue == 8600) {
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 8601 && tempValue <= 8615) {
        Map.Set (x, y, (short)(Map.Get (x, y) - dcTester.CheckLeft.Test ((short)(Map.Get (x, y) - 8601))));
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 21603 && tempValue <= 21617) {
        Map.Set (x, y, (short)(Map.Get (x, y) - dcTester.CheckLeft.Test ((short)(Map.Get (x, y) - 21603))));
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 20200 && tempValue <= 20203) {
        Map.Set (x, y, (short)(Map.Get (x, y) - 17000));
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 20204 && tempValue <= 20207) {
        Map.Set (x, y, (short)(Map.Get (x, y) - 16704));
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 20301 && tempValue <= 20315) {
        Map.Set (x, y, (short)(Map.Get (x, y) - dcTester.CheckLeft.Test ((short)(Map.Get (x, y) - 20301))));
        SearchMap.Set (x, y, true);
      }
    }
    /// <summary>
    /// Same ranges and rewrites as CheckEarthUp, with dcTester.CheckRight supplying the amount
    /// subtracted.
    /// </summary>
    internal void CheckEarthRight (int x, int y) {
      short tempValue = Map.Get (x, y);
      if (tempValue >= 20101 && tempValue <= 20115) {
        Map.Set (x, y, (short)(Map.Get (x, y) - dcTester.CheckRight.Test ((short)(Map.Get (x, y) - 20101))));
        SearchMap.Set (x, y, true);
      } else if (tempValue == 8600) {
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 8601 && tempValue <= 8615) {
        Map.Set (x, y, (short)(Map.Get (x, y) - dcTester.CheckRight.Test ((short)(Map.Get (x, y) - 8601))));
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 21603 && tempValue <= 21617) {
        Map.Set (x, y, (short)(Map.Get (x, y) - dcTester.CheckRight.Test ((short)(Map.Get (x, y) - 21603))));
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 20200 && tempValue <= 20203) {
        Map.Set (x, y, (short)(Map.Get (x, y) - 17000));
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 20204 && tempValue <= 20207) {
        Map.Set (x, y, (short)(Map.Get (x, y) - 16704));
        SearchMap.Set (x, y, true);
      } else if (tempValue >= 20301 && tempValue <= 20315) {
        Map.Set (x, y, (short)(Map.Get (x, y) - dcTester.CheckRight.Test ((short)(Map.Get (x, y) - 20301))));
        SearchMap.Set (x, y, true);
      }
    }

    #endregion  redirection of map access methods

    #region Misc

    /// <summary>
    /// Finds the far end of a teleporter pair: the entry point is wrapped into the map, the cell
    /// code picks a slot in Teleporter, and whichever end matches the entry point yields the other
    /// end.
    /// </summary>
    internal void GetTeleporter (short which, int x1, int y1, out int x2, out int y2) {
      // Wrapping lets coordinates one step past an edge match a stored end; with fMapWidthPlus 40,
      // x1 = -1 becomes 39.
      x1 = (x1 + Map.fMapWidthPlus) % Map.fMapWidthPlus;
      y1 = (y1 + Map.fMapHeightPlus) % Map.fMapHeightPlus;
      // Both outputs stay -1 when the code is not one of the fifteen listed or when neither end
      // matches the entry point, so callers must check for -1.
      x2 = -1;
      y2 = -1;
      int tele = -1;
      switch (which) {
        // Codes 62 to 65 map to slots 0 to 3 and codes 80 to 90 to slots 4 to 14; code 81, for
        // example, gives slot 5.
        case 62: tele = 0; break;
        case 63: tele = 1; break;
        case 64: tele = 2; break;
        case 65: tele = 3; break;
        case 80: tele = 4; break;
        case 81: tele = 5; break;
        case 82: tele = 6; break;
        case 83: tele = 7; break;
        case 84: tele = 8; break;
        case 85: tele = 9; break;
        case 86: tele = 10; break;
        case 87: tele = 11; break;
        case 88: tele = 12; break;
        case 89: tele = 13; break;
        case 90: tele = 14; break;
      }

      if (tele > -1) {
        // The x1/y1 end is tested first, so when both ends equal the entry point the x2/y2 end is
        // returned.
        if (Teleporter[tele].x1 == x1 && Teleporter[tele].y1 == y1) {
          x2 = Teleporter[tele].x2;
          y2 = Teleporter[tele].y2;
        } else if (Teleporter[tele].x2 == x1 && Teleporter[tele].y2 == y1) {
          x2 = Teleporter[tele].x1;
          y2 = Teleporter[tele].y1;
        }
      }
    }

    /// <summary>
    /// Adds every cell value over the inclusive width and height into a long; only cell contents
    /// count, none of the settings that Compare also checks. A map of two cells holding 3200 and
    /// 20000 gives 23200.
    /// </summary>
    internal long Checksum {
      get {
        long result = 0;
        for (int y = 0; y <= Map.fMapHeight; y++) {
          for (int x = 0; x <= Map.fMapWidth; x++) {
            result += Map.fMap[x, y];
          }
        }
        return result;
      }
    }
    #endregion Misc
  }
}
