/*
 * Keeps the player's saved progress as a Collections tree, read from and written to XML through
 * XmlSerializer. After loading, salted MD5 checksums stored at three levels are verified: the
 * overall totals, each collection and each level group. A mismatch zeroes the overall counters or
 * clears the affected group's level records. Saving recomputes every checksum just before
 * serialization so the file stays consistent. Init merges the known level collections into the
 * tree by guid, while ImportFromLevels and ExportToLevels copy progress between the tree and the
 * static collection lists.
 */
namespace DiamondCaves.gameEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;

abstract class dcProgress
{

	#region constants

	/// <summary>
	/// Extras granted only when Init has to create a brand-new tree.
	/// </summary>
	const int initialExtras = 5;
	/// <summary>
	/// Salt appended last to every checksum input; changing it makes every stored checksum fail on
	/// the next load.
	/// </summary>
	const string md5secret = "CHECKSUM_SALT_PLACEHOLDER";

	#endregion

	#region variables

	/// <summary>
	/// Root of the persisted progress; null until loaded or created by Init, and most members here
	/// assume it is set.
	/// </summary>
	internal Collections myXmlCollections;

	#endregion

	internal abstract void Load();
	internal abstract void Save();
	internal abstract bool CheckWriteAccess();

	protected virtual void LoadFromStream(Stream stream) {
		XmlSerializer mySerializer = new XmlSerializer(typeof(Collections));
		myXmlCollections = (Collections)mySerializer.Deserialize(stream);
		// Checksums are verified right after deserialization, so mismatched values are reset
		// before anything reads them.
		CheckLevelgroupChecksums();
	}

	internal virtual void Init(List<dcCollection> colList) {
		// Only a fresh tree gets the initial extras; a loaded tree keeps its stored count.
		if (myXmlCollections == null) {
			myXmlCollections = new Collections();
			myXmlCollections.Extras = initialExtras;
		}

		if (myXmlCollections.Collection == null) {
			// With no stored entries, one entry is created per listed collection, in list order,
			// keyed by the ID's string form.
			myXmlCollections.Collection = new CollectionsCollection[colList.Count];
			for (int i = 0; i < myXmlCollections.Collection.Length; i++) {
				myXmlCollections.Collection[i] = new CollectionsCollection();
				myXmlCollections.Collection[i].guid = colList[i].ID.ToString();
			}
		} else {
			// Otherwise an entry is appended for each collection whose guid string is missing,
			// growing the array by one per addition. Existing entries are kept, including those
			// for collections no longer listed.
			foreach (var col in colList) {
				bool hasCol = false;
				foreach (var colXml in myXmlCollections.Collection) {
					if (colXml.guid == col.ID.ToString()) {
						hasCol = true;
						break;
					}
				}
				if (!hasCol) {
					var colSaveTmp = myXmlCollections.Collection;
					myXmlCollections.Collection = new CollectionsCollection[myXmlCollections.Collection.Length + 1];
					for (int i = 0; i < colSaveTmp.Length; i++) {
						myXmlCollections.Collection[i] = colSaveTmp[i];
					}
					myXmlCollections.Collection[colSaveTmp.Length] = new CollectionsCollection();
					myXmlCollections.Collection[colSaveTmp.Length].guid = col.ID.ToString();
				}
			}
		}

		// Each listed collection then reads its progress from the merged tree.
		foreach (var col in colList) {
			col.LoadProgress(myXmlCollections);
		}
	}


	/// <summary>
	/// Pushes progress from myCollections, myWorkshopCollections and myOwnCollections into the
	/// tree; any list that is null is skipped.
	/// </summary>
	protected void ImportFromLevels() {
		if (dcXnaGameBase.myCollections != null) {
			for (int i = 0; i < dcXnaGameBase.myCollections.Count; i++) {
				dcXnaGameBase.myCollections[i].SaveProgress(myXmlCollections);
			}
		}
		if (dcXnaGameBase.myWorkshopCollections != null) {
			for (int i = 0; i < dcXnaGameBase.myWorkshopCollections.Count; i++) {
				dcXnaGameBase.myWorkshopCollections[i].SaveProgress(myXmlCollections);
			}
		}
		if (dcXnaGameBase.myOwnCollections != null) {
			for (int i = 0; i < dcXnaGameBase.myOwnCollections.Count; i++) {
				dcXnaGameBase.myOwnCollections[i].SaveProgress(myXmlCollections);
			}
		}
	}

	/// <summary>
	/// Reverse direction: each collection in the same three lists reloads its progress from the
	/// tree.
	/// </summary>
	protected void ExportToLevels() {
		if (dcXnaGameBase.myCollections != null) {
			for (int i = 0; i < dcXnaGameBase.myCollections.Count; i++) {
				dcXnaGameBase.myCollections[i].LoadProgress(myXmlCollections);
			}
		}
		if (dcXnaGameBase.myWorkshopCollections != null) {
			for (int i = 0; i < dcXnaGameBase.myWorkshopCollections.Count; i++) {
				dcXnaGameBase.myWorkshopCollections[i].LoadProgress(myXmlCollections);
			}
		}
		if (dcXnaGameBase.myOwnCollections != null) {
			for (int i = 0; i < dcXnaGameBase.myOwnCollections.Count; i++) {
				dcXnaGameBase.myOwnCollections[i].LoadProgress(myXmlCollections);
			}
		}
	}

	protected virtual void SaveToStream(Stream stream) {
		// Checksums are refreshed first so the written file carries hashes that match its
		// contents.
		SetLevelgroupChecksums();

		var serializer = new XmlSerializer(typeof(Collections));
		serializer.Serialize(stream, myXmlCollections);
	}

	/// <summary>
	/// Reuses the caller's StringBuilder, clearing it first, while the "cs", "c" and "lg" prefixes
	/// keep the three overloads' inputs apart. Fields are appended in a fixed order with no
	/// separators. Reordering or adding a field changes every hash, so existing saves are reset on
	/// their next load.
	/// </summary>
	protected string GetChecksum(StringBuilder sb, Collections collections) {
		sb.Clear();
		sb.Append("cs");
		// DateTime.ToString() follows the current culture, so the same save can hash differently
		// if the culture changes.
		sb.Append(collections.LastLogin.ToString());
		sb.Append(collections.LastLogin2.ToString());
		sb.Append(collections.Extras.ToString());
		sb.Append(collections.pendingExtras.ToString());
		sb.Append(collections.EmeraldCollected.ToString());
		sb.Append(collections.RubyCollected.ToString());
		sb.Append(collections.DiamondCollected.ToString());
		sb.Append(collections.PearlCollected.ToString());
		sb.Append(collections.CrystalCollected.ToString());
		sb.Append(collections.RedKeyCollected.ToString());
		sb.Append(collections.GreenKeyCollected.ToString());
		sb.Append(collections.BlueKeyCollected.ToString());
		sb.Append(collections.YellowKeyCollected.ToString());
		sb.Append(collections.WhiteKeyCollected.ToString());
		sb.Append(collections.SkullKeyCollected.ToString());
		sb.Append(collections.ChestsOpened.ToString());
		sb.Append(collections.DynamiteCollected.ToString());
		sb.Append(collections.DynamiteUsed.ToString());
		sb.Append(collections.HammersCollected.ToString());
		sb.Append(collections.LightswitchedUsed.ToString());
		sb.Append(collections.NutCracked.ToString());
		sb.Append(collections.ShieldCoinCollected.ToString());
		sb.Append(collections.TimeCoinCollected.ToString());
		sb.Append(collections.WheelSpinned.ToString());
		sb.Append(collections.TurnUsed.ToString());
		sb.Append(collections.Score.ToString());
		sb.Append(collections.SecondsPlayed.ToString());
		sb.Append(collections.SecondsCollected.ToString());
		sb.Append(md5secret);

		return dcHashItem.md5.MakeHash(sb.ToString());
	}

	protected string GetChecksum(StringBuilder sb, CollectionsCollection collection) {
		sb.Clear();
		sb.Append("c");
		sb.Append(collection.guid);
		// Only a bought value of exactly "1" hashes as 1; null or anything else hashes as 0.
		if (collection.bought == "1")
			sb.Append("1");
		else
			sb.Append("0");
		sb.Append(md5secret);

		return dcHashItem.md5.MakeHash(sb.ToString());
	}

	protected string GetChecksum(StringBuilder sb, CollectionsCollectionLevelgroup group) {
		sb.Clear();
		sb.Append("lg");
		// A group with no Levels hashes to just the prefix and the salt.
		if (group.Levels != null) {
			foreach (var level in group.Levels) {
				sb.Append((level.AchievementComplete?"1":"0"));
				sb.Append((level.FullStarsComplete?"1":"0"));
				sb.Append(level.Highscore.ToString());
				sb.Append(level.Played.ToString());
				sb.Append(level.Won.ToString());
				sb.Append((level.YingYangCollected?"1":"0"));
				sb.Append((level.Skipped?"1":"0"));
			}
		}
		sb.Append(md5secret);

		return dcHashItem.md5.MakeHash(sb.ToString());
	}

	protected void SetLevelgroupChecksums() {
		// One builder is shared across all the checksum calls.
		StringBuilder sb = new StringBuilder();
		myXmlCollections.chk = GetChecksum(sb, myXmlCollections);
		if (myXmlCollections.Collection != null) {
			foreach (var collection in myXmlCollections.Collection) {
				collection.chk = GetChecksum(sb, collection);
				if (collection.Levelgroups != null) {
					foreach (var group in collection.Levelgroups) {
						group.chk = GetChecksum(sb, group);
					}
				}
			}
		}
	}

	protected void CheckLevelgroupChecksums() {
		if (myXmlCollections != null) {
			StringBuilder sb = new StringBuilder();
			// Overall totals that fail their check are wiped: counters and extras go to 0 and both
			// login stamps become the current time.
			if (myXmlCollections.chk != GetChecksum(sb, myXmlCollections)) {
				myXmlCollections.LastLogin = System.DateTime.Now;
				myXmlCollections.LastLogin2 = System.DateTime.Now;
				myXmlCollections.Extras = 0;
				myXmlCollections.pendingExtras = 0;
				myXmlCollections.EmeraldCollected = 0;
				myXmlCollections.RubyCollected = 0;
				myXmlCollections.DiamondCollected = 0;
				myXmlCollections.PearlCollected = 0;
				myXmlCollections.CrystalCollected = 0;
				myXmlCollections.RedKeyCollected = 0;
				myXmlCollections.GreenKeyCollected = 0;
				myXmlCollections.BlueKeyCollected = 0;
				myXmlCollections.YellowKeyCollected = 0;
				myXmlCollections.WhiteKeyCollected = 0;
				myXmlCollections.SkullKeyCollected = 0;
				myXmlCollections.ChestsOpened = 0;
				myXmlCollections.DynamiteCollected = 0;
				myXmlCollections.DynamiteUsed = 0;
				myXmlCollections.HammersCollected = 0;
				myXmlCollections.LightswitchedUsed = 0;
				myXmlCollections.NutCracked = 0;
				myXmlCollections.ShieldCoinCollected = 0;
				myXmlCollections.TimeCoinCollected = 0;
				myXmlCollections.WheelSpinned = 0;
				myXmlCollections.TurnUsed = 0;
				myXmlCollections.Score = 0;
				myXmlCollections.SecondsPlayed = 0;
				myXmlCollections.SecondsCollected = 0;
			}

			if(myXmlCollections.Collection != null) {
				foreach (var collection in myXmlCollections.Collection) {
					bool checkstring1 = false;
					if (collection.chk != null)
						checkstring1 = (collection.chk != GetChecksum(sb, collection));
					if (collection.Levelgroups != null) {
						foreach (var group in collection.Levelgroups) {
							// Groups without a stored checksum are accepted as they are; a
							// mismatched one has all its level records cleared.
							if (group.chk != null) {
								if (group.chk != GetChecksum(sb, group))
									ClearProgressLevelgroup(group);
							}
						}
					}
				}
			}
		}
	}

	protected void ClearProgressLevelgroup(CollectionsCollectionLevelgroup group) {
		// Null Levels leaves the group untouched.
		if (group.Levels != null) {
			foreach (var level in group.Levels) {
				level.AchievementComplete = false;
				level.FullStarsComplete = false;
				level.Highscore = 0;
				level.Played = 0;
				level.Won = 0;
				level.YingYangCollected = false;
				level.Skipped = false;
			}
		}
	}

	internal void ResetAllStats() {
		// Zeroes the same counters as a failed checksum except Extras and the two login stamps,
		// which are kept.
		myXmlCollections.BlueKeyCollected = 0;
		myXmlCollections.ChestsOpened = 0;
		myXmlCollections.CrystalCollected = 0;
		myXmlCollections.DiamondCollected = 0;
		myXmlCollections.DynamiteCollected = 0;
		myXmlCollections.DynamiteUsed = 0;
		myXmlCollections.EmeraldCollected = 0;
		myXmlCollections.GreenKeyCollected = 0;
		myXmlCollections.HammersCollected = 0;
		myXmlCollections.LightswitchedUsed = 0;
		myXmlCollections.NutCracked = 0;
		myXmlCollections.PearlCollected = 0;
		myXmlCollections.pendingExtras = 0;
		myXmlCollections.RedKeyCollected = 0;
		myXmlCollections.RubyCollected = 0;
		myXmlCollections.Score = 0;
		myXmlCollections.SecondsCollected = 0;
		myXmlCollections.SecondsPlayed = 0;
		myXmlCollections.ShieldCoinCollected = 0;
		myXmlCollections.SkullKeyCollected = 0;
		myXmlCollections.TimeCoinCollected = 0;
		myXmlCollections.TurnUsed = 0;
		myXmlCollections.WheelSpinned = 0;
		myXmlCollections.WhiteKeyCollected = 0;
		myXmlCollections.YellowKeyCollected = 0;

		if (myXmlCollections.Collection != null) {
			foreach (var collection in myXmlCollections.Collection) {
				if (collection.Levelgroups == null)
					continue;
				foreach (var group in collection.Levelgroups) {
					ClearProgressLevelgroup(group);
				}
			}
			// Level objects are refreshed only when collection entries exist; with none, the
			// in-game collections keep their current progress.
			ExportToLevels();
		}
	}

	internal bool IsCollectionBought(System.Guid col) {
		// With level-group purchases off, every collection counts as bought. Otherwise the guid
		// string is looked up and bought must be "1"; an unknown guid returns false.
		if (dcXnaGameBase.mySystemSettings.BuyLevelgroups) {
			foreach (var colXml in myXmlCollections.Collection) {
				if (colXml.guid == col.ToString()) {
					return (colXml.bought == "1");
				}
			}
			return false;
		} else
			return true; //no purchase on this platform
	}

}
