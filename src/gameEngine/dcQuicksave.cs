/*
 * Writes a quicksave as a binary stream: a header string and version, the team flag, group ID and
 * level index, then the level's and the game's own state. LoadFromReader reads the same fields in
 * the same order and returns 0 or an error code. Subclasses handle the file itself.
 */
namespace DiamondCaves.gameEngine;
using System.IO;

abstract class dcQuicksave
{
	#region constants

	protected const string QuicksaveExtension = ".qs5";
	protected const string QuicksaveHeader = "DC5QSAVE";
	internal const short QuicksaveVersion = 1;


	#endregion

	#region variables

	dcGame game;
	internal dcLevel lvl;
	internal bool isTeam;
	internal string groupID;
	internal int lvlIndex;
	protected string lvlDir;



	protected dcLevel myLvl;

	#endregion

	internal static string QuicksaveFolder {
		get {
			return string.Empty;
		}
	}

	internal static string Filename {
		get {
			// QuicksaveFolder is empty, so Path.Combine returns the bare name "quicksave.qs5".
			return Path.Combine(QuicksaveFolder, "quicksave"+QuicksaveExtension);
		}
	}

	internal dcQuicksave(dcGame aGame, dcLevel aLvl, bool aTeam, string aGroupID, int aLvlIndex) {
		game = aGame;
		lvl = aLvl;
		isTeam = aTeam;
		groupID = aGroupID;
		lvlIndex = aLvlIndex;
	}

	internal dcQuicksave(dcGame aGame) {
		game = aGame;
		// Used before loading: the level object stays blank until LoadFromReader fills it.
		lvl = new dcLevel(null);
	}

	internal abstract void SaveToFile(string aFilename);
	internal abstract int LoadFromFile(string aFilename);

	internal void SaveToWriter(BinaryWriter myWriter) {
		myWriter.Write((string)QuicksaveHeader);
		myWriter.Write((short)QuicksaveVersion);
		myWriter.Write((bool)isTeam);
		myWriter.Write((string)groupID);
		myWriter.Write((int)lvlIndex);
		lvl.SaveToWriter(myWriter);
		game.SaveToWriter(myWriter);
	}

	internal int LoadFromReader(BinaryReader myReader) {
		try {
			string header = myReader.ReadString();
			short version = myReader.ReadInt16();
			// Versions up to the current one are accepted. Any read failure, including one inside
			// the level or game state, becomes the corrupt-file code, possibly after some fields
			// were already overwritten.
			if (string.Compare(header, QuicksaveHeader) == 0 && version <= QuicksaveVersion) {
				isTeam = myReader.ReadBoolean();
				groupID = myReader.ReadString();
				lvlIndex = myReader.ReadInt32();
				lvl.LoadFromReader(myReader);
				game.LoadFromReader(myReader);
				return 0;
			} else
				return (int)dcSystemErrors.wrongQuicksaveFormat; //Wrong savegame format!
		} catch {
			return (int)dcSystemErrors.corruptQuicksaveFile; //Unable to Load Game!
		}
	}

	private int CheckIntegrity(dcLevel originalLvl) {
		if (originalLvl.Compare(lvl))
			return 0;
		return -1;
	}

}
