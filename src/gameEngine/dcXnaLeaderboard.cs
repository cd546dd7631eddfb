/*
 * Connects the abstract leaderboard to the game's shared static state. User identity and
 * credentials are read from and written to dcXnaGameBase.myPrefs, while extras and collection
 * totals live on dcXnaGameBase.myProgress.myXmlCollections. UpdateProgress adds one map's counters
 * onto those running totals in memory, and SaveProgress writes them out, so a save should follow
 * an update. The pending-extras methods and UpdateProgress do nothing, or return 0, when the
 * collections object is null.
 */
namespace DiamondCaves.gameEngine
{
  using System;
  using System.Globalization;

  internal abstract class dcXnaLeaderboard : dcLeaderboard
  {
    internal dcXnaLeaderboard() : base()
    {
      // Stores the current culture's two-letter ISO language code, for example "fr" under a fr-CA
      // culture.
      currentCountry = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
    }

    internal override int GetUserId()
    {
      // Identity lives in the shared prefs object, so any other reader of myPrefs sees the same
      // value set here.
      return dcXnaGameBase.myPrefs.UserId;
    }

    internal override void SetUserId(int value)
    {
      dcXnaGameBase.myPrefs.UserId = value;
    }

    internal override string GetUserGuid()
    {
      return dcXnaGameBase.myPrefs.UserGuid;
    }

    internal override void SetUserGuid(string value)
    {
     dcXnaGameBase.myPrefs.UserGuid = value;
   }

    internal override string GetEmail()
    {
      return dcXnaGameBase.myPrefs.Email;
    }

    internal override string GetPwHash()
    {
      return dcXnaGameBase.myPrefs.PwHash;
    }

    /// <summary>
    /// Adds delta to the pending count; a negative delta lowers it, so 3 pending with delta -2
    /// leaves 1. If the collections object is missing the change is dropped.
    /// </summary>
    protected override void AlterPendingExtras(int delta)
    {
      if (dcXnaGameBase.myProgress.myXmlCollections != null)
      {
        dcXnaGameBase.myProgress.myXmlCollections.pendingExtras += delta;
      }
    }

    protected override int GetPendingExtras()
    {
      if (dcXnaGameBase.myProgress.myXmlCollections != null)
      {
        return dcXnaGameBase.myProgress.myXmlCollections.pendingExtras;
      }
      return 0;
    }

    protected override int GetExtras()
    {
      return dcXnaGameBase.myProgress.myXmlCollections.Extras;
    }

    protected override void SetExtras(int value)
    {
      dcXnaGameBase.myProgress.myXmlCollections.Extras = value;
    }

    protected override void UpdateProgress(dcMap map, int score, int secondsPlayed)
    {      
      if (dcXnaGameBase.myProgress.myXmlCollections != null)
      {
        dcXnaGameBase.myProgress.myXmlCollections.BlueKeyCollected       += map.BlueKeyCollected;
        dcXnaGameBase.myProgress.myXmlCollections.ChestsOpened          += map.ChestsOpened;
        dcXnaGameBase.myProgress.myXmlCollections.CrystalCollected       += map.CrystalCollected;
        dcXnaGameBase.myProgress.myXmlCollections.DiamondCollected       += map.DiamondCollected;
        dcXnaGameBase.myProgress.myXmlCollections.DynamiteCollected      += map.DynamiteCollected;
        dcXnaGameBase.myProgress.myXmlCollections.DynamiteUsed          += map.DynamiteUsed;
        dcXnaGameBase.myProgress.myXmlCollections.EmeraldCollected       += map.EmeraldCollected;
        dcXnaGameBase.myProgress.myXmlCollections.GreenKeyCollected       += map.GreenKeyCollected;
        dcXnaGameBase.myProgress.myXmlCollections.HammersCollected       += map.HammersCollected;
        dcXnaGameBase.myProgress.myXmlCollections.LightswitchedUsed    += map.LightswitchedUsed;
        dcXnaGameBase.myProgress.myXmlCollections.NutCracked           += map.NutCracked;
        dcXnaGameBase.myProgress.myXmlCollections.PearlCollected         += map.PearlCollected;
        dcXnaGameBase.myProgress.myXmlCollections.RedKeyCollected         += map.RedKeyCollected;
        dcXnaGameBase.myProgress.myXmlCollections.RubyCollected         += map.RubyCollected;
        dcXnaGameBase.myProgress.myXmlCollections.Score               += score;
        // Seconds gained are coins times seconds per coin: 3 time coins with ExtraTime 10 add 30.
        dcXnaGameBase.myProgress.myXmlCollections.SecondsCollected      += (map.TimeCoinCollected * map.ExtraTime);
        dcXnaGameBase.myProgress.myXmlCollections.SecondsPlayed        += secondsPlayed;
        dcXnaGameBase.myProgress.myXmlCollections.ShieldCoinCollected    += map.ShieldCoinCollected;
        dcXnaGameBase.myProgress.myXmlCollections.SkullKeyCollected       += map.SkullKeyCollected;
        dcXnaGameBase.myProgress.myXmlCollections.TimeCoinCollected      += map.TimeCoinCollected;
        dcXnaGameBase.myProgress.myXmlCollections.TurnUsed             += map.TurnUsed;
        dcXnaGameBase.myProgress.myXmlCollections.WheelSpinned          += map.WheelSpinned;
        dcXnaGameBase.myProgress.myXmlCollections.WhiteKeyCollected       += map.WhiteKeyCollected;
        dcXnaGameBase.myProgress.myXmlCollections.YellowKeyCollected      += map.YellowKeyCollected;
      }
    }

    protected override void SaveProgress()
    {
      dcXnaGameBase.myProgress.Save();
    }

    protected override dcCollection GetCollectionByGuid(Guid groupid)
    {
      return dcXnaGameBase.GetCollectionByGuid(groupid);
    }
    
    internal override string GetPwHash(string pw)
    {
      return dcHashItem.md5.MakeHash(pw + pwSalt);
    }

  }

}
