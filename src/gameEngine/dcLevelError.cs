/*
 * Holds one problem found in a level: its kind plus two integer coordinates, and turns it into
 * localized text. The static ResourceManager is shared by all instances and must be assigned
 * before ToString can produce a message. Until then, every instance renders as an empty string.
 * Each kind maps to its own resource key, or to the one shared teleporter key, and gets x and y,
 * only x, one fixed number, or no arguments, depending on its message.
 */
using System.Resources;


namespace DiamondCaves.gameEngine {
	internal class dcLevelError {
		
		/// <summary>
		/// Kinds ending in Error or Eater, plus IllegalEater, read resource keys prefixed "err_";
		/// kinds ending in Warn read keys prefixed "wrn_". A new member needs its own case in
		/// ToString, or it falls through to the empty result.
		/// </summary>
		internal enum tLevelError {
			BeltgError,
			BeltrError,
			BeltbError,
			BeltyError,
			BeltgEater,
			BeltrEater,
			BeltbEater,
			BeltyEater,
			RepgError,
			ReprError,
			RepbError,
			RepyError,
			RepgEater,
			ReprEater,
			RepbEater,
			RepyEater,
			AcidError,
			AcidEater,
			Start1Error,
			Start2Error,
			ExitError,
			TelerError,
			TeleyError,
			TelebError,
			TelegError,
			TelepError,
			TelecError,
			Telew1Error,
			Telew2Error,
			Telew3Error,
			Telew4Error,
			Telew5Error,
			Telew6Error,
			Telew7Error,
			Telew8Error,
			Telew9Error,
			TurnBeltError,
			TurnAcidError,
			TurnRepError,
			YinYangError,
			BeltgSwitchWarn,
			BeltrSwitchWarn,
			BeltbSwitchWarn,
			BeltySwitchWarn,
			RepgSwitchWarn,
			ReprSwitchWarn,
			RepbSwitchWarn,
			RepySwitchWarn,
			GateSwitchWarn,
			LightWarn,
			NoteWarn,
			TitelWarn,
			Start2Warn,
			IllegalEater
		}

		/// <summary>
		/// Static, so one assignment serves every instance. While it is null, ToString returns an
		/// empty string for every kind.
		/// </summary>
		internal static ResourceManager res;

		/// <summary>
		/// Selects which resource key ToString reads and which format arguments it passes.
		/// </summary>
		internal tLevelError typ;
		/// <summary>
		/// Used only by the kinds whose message takes coordinates.
		/// </summary>
		internal int         x;
		internal int         y;

		/// <summary>
		/// Read-only views of the fields. The fields stay internal and writable, so code in the
		/// same assembly can still set them directly.
		/// </summary>
		internal int X{ get { return x; } }
		internal int Y{ get { return y; } }

		/// <summary>
		/// Builds the text with one switch over the kind. ResourceManager.GetString returns null
		/// for a missing key. That makes string.Format throw ArgumentNullException in the formatted
		/// cases, while the unformatted cases return null. Either way, the key names must exist in
		/// the resource set.
		/// </summary>
		public override string ToString() {
			string error = string.Empty;

			// Without this check, the switch would dereference a null manager.
			if(res != null) {
				switch(typ) {
					// Eater kinds pass only x. Their format string may use {0} but no {1}, because
					// {1} would raise a FormatException.
					case tLevelError.AcidEater    : return string.Format(res.GetString("err_AcidEater"),     x);
					// Error kinds with a position pass x then y. For example, x = 3 and y = 7 fill
					// {0} with 3 and {1} with 7.
					case tLevelError.AcidError    : return string.Format(res.GetString("err_AcidError"),     x, y);
					case tLevelError.BeltbEater   : return string.Format(res.GetString("err_BeltbEater"),    x);
					case tLevelError.BeltbError   : return string.Format(res.GetString("err_BeltbError"),    x, y);
					// No arguments are passed, so any placeholder in this resource string stays as
					// literal text.
					case tLevelError.BeltbSwitchWarn : return           res.GetString("wrn_BeltbSwitchWarn");
					case tLevelError.BeltgEater   : return string.Format(res.GetString("err_BeltgEater"),    x);
					case tLevelError.BeltgError   : return string.Format(res.GetString("err_BeltgError"),    x, y);
					case tLevelError.BeltgSwitchWarn : return           res.GetString("wrn_BeltgSwitchWarn");
					case tLevelError.BeltrEater   : return string.Format(res.GetString("err_BeltrEater"),    x);
					case tLevelError.BeltrError   : return string.Format(res.GetString("err_BeltrError"),    x, y);
					case tLevelError.BeltrSwitchWarn : return           res.GetString("wrn_BeltrSwitchWarn");
					case tLevelError.BeltyEater   : return string.Format(res.GetString("err_BeltyEater"),    x);
					case tLevelError.BeltyError   : return string.Format(res.GetString("err_BeltyError"),    x, y);
					case tLevelError.BeltySwitchWarn : return           res.GetString("wrn_BeltySwitchWarn");
					case tLevelError.ExitError    : return           res.GetString("err_ExitError");
					case tLevelError.GateSwitchWarn : return           res.GetString("wrn_GateSwitchWarn");
					case tLevelError.LightWarn    : return           res.GetString("wrn_LightWarn");
					case tLevelError.NoteWarn     : return           res.GetString("wrn_NoteWarn");
					case tLevelError.TitelWarn    : return           res.GetString("wrn_TitelWarn");
					case tLevelError.RepbEater    : return string.Format(res.GetString("err_RepbEater"),     x);
					case tLevelError.RepbError    : return string.Format(res.GetString("err_RepbError"),     x, y);
					case tLevelError.RepgEater    : return string.Format(res.GetString("err_RepgEater"),     x);
					case tLevelError.RepgError    : return string.Format(res.GetString("err_RepgError"),     x, y);
					case tLevelError.ReprEater    : return string.Format(res.GetString("err_ReprEater"),     x);
					case tLevelError.ReprError    : return string.Format(res.GetString("err_ReprError"),     x, y);
					case tLevelError.RepyEater    : return string.Format(res.GetString("err_RepyEater"),     x);
					case tLevelError.RepyError    : return string.Format(res.GetString("err_RepyError"),     x, y);
					case tLevelError.Start1Error  : return           res.GetString("err_Start1Error");
					case tLevelError.Start2Error  : return           res.GetString("err_Start2Error");
					case tLevelError.Start2Warn   : return           res.GetString("wrn_Start2Warn");
					case tLevelError.TelebError   : return           res.GetString("err_TelebError");
					case tLevelError.TelecError   : return           res.GetString("err_TelecError");
					case tLevelError.TelegError   : return           res.GetString("err_TelegError");
					case tLevelError.TelepError   : return           res.GetString("err_TelepError");
					case tLevelError.TelerError   : return           res.GetString("err_TelerError");
					case tLevelError.TeleyError   : return           res.GetString("err_TeleyError");
					// The nine Telew kinds share one key and differ only in the number passed as
					// {0}, from 1 through 9. For example, Telew4Error formats err_TelewError with
					// 4. The stored x and y are ignored.
					case tLevelError.Telew1Error  : return string.Format(res.GetString("err_TelewError"),		1);
					case tLevelError.Telew2Error  : return string.Format(res.GetString("err_TelewError"),		2);
					case tLevelError.Telew3Error  : return string.Format(res.GetString("err_TelewError"),		3);
					case tLevelError.Telew4Error  : return string.Format(res.GetString("err_TelewError"),		4);
					case tLevelError.Telew5Error  : return string.Format(res.GetString("err_TelewError"),		5);
					case tLevelError.Telew6Error  : return string.Format(res.GetString("err_TelewError"),		6);
					case tLevelError.Telew7Error  : return string.Format(res.GetString("err_TelewError"),		7);
					case tLevelError.Telew8Error  : return string.Format(res.GetString("err_TelewError"),		8);
					case tLevelError.Telew9Error  : return string.Format(res.GetString("err_TelewError"),		9);
					case tLevelError.RepgSwitchWarn : return           res.GetString("wrn_RepgSwitchWarn");
					case tLevelError.ReprSwitchWarn : return           res.GetString("wrn_ReprSwitchWarn");
					case tLevelError.RepbSwitchWarn : return           res.GetString("wrn_RepbSwitchWarn");
					case tLevelError.RepySwitchWarn : return           res.GetString("wrn_RepySwitchWarn");
					case tLevelError.TurnBeltError : return           res.GetString("err_TurnBeltError");
					case tLevelError.TurnRepError  : return           res.GetString("err_TurnRepError");
					case tLevelError.TurnAcidError : return           res.GetString("err_TurnAcidError");
					case tLevelError.YinYangError  : return           res.GetString("err_YinYangError");
					// The switch has a case for each of the enum's 54 members, so this return is
					// reached only when res is null.
					case tLevelError.IllegalEater  : return string.Format(res.GetString("err_IllegalEater"),   x);
				}
			}

			return error;
		}

	}
}
