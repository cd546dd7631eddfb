/*
 * Holds the game's user settings on top of a config object whose Global section is what gets
 * persisted. Each setter clamps or compares its value and writes it into config.Global only if it
 * differs. It then raises fHasChanged, so callers can tell whether anything needs saving. Paired
 * Inc/Dec methods step volume, speed and zoom within limits and report whether a step was taken.
 * Zoom also keeps derived offsets and a multiplier, which are recomputed whenever the zoom value
 * changes and on Reset. Subclasses supply storage (Load/Save), the platform zoom limits and the
 * trial and back-menu flags.
 */
namespace DiamondCaves.gameEngine;
using Microsoft.Xna.Framework.Input;

abstract class dcPrefs
{
	#region constants

	/// <summary>
	/// Upper length limits for text entries; maxLenName also serves as the 32-unit zoom step in
	/// DecZoom, IncZoom and ZoomStr.
	/// </summary>
	internal const int maxLenEmail = 64;
	internal const int maxLenPw = 20;
	internal const int maxLenName = 32;

	/// <summary>
	/// File name constant for subclasses; nothing in this class reads it.
	/// </summary>
	protected const string prefsName = "prefs.xml";

	#endregion

	#region variables

	/// <summary>
	/// Backing settings; every settable property reads and writes config.Global, so it must be
	/// assigned before any property is touched.
	/// </summary>
	protected dcPrefsXml config;
	/// <summary>
	/// Dirty flag raised by setters only when a value actually differs; Reset writes config
	/// directly and does not raise it, and nothing in this class clears it.
	/// </summary>
	protected bool fHasChanged;
	protected bool fGerman;
	internal bool HasStorage;
	/// <summary>
	/// Derived from the zoom value by CalcZoomOffsetDiv; they keep their previous values while no
	/// graphics object exists.
	/// </summary>
	protected int zoomOffsetWidth;
	protected int zoomOffsetHeight;
	protected float zoomMultiplier;


	#endregion

	#region properties

	internal bool TrialMode {
		get { return GetTrialMode(); }
	}

	internal bool BackMenu {
		get { return GetBackMenu(); }
	}

	internal bool German {
		get { return fGerman; }
	}

	/// <summary>
	/// Any setting other than German maps to English.
	/// </summary>
	internal dcHelper.language Language {
		get {
			if (fGerman)
				return dcHelper.language.german;
			else
				return dcHelper.language.english;
		}
	}

	internal bool HasChanged {
		get { return fHasChanged; }
	}

	internal float SoundVolume {
		get { return config.Global.SoundVolume; }
		set {
			// Clamps to 0..1 first, so a step past either end lands on the bound; for example 1.05
			// stores 1.0. The exact float comparison then skips the write and the dirty flag when
			// nothing changed.
			float val = System.Math.Min(1.0f, System.Math.Max(0.0f, value));
			if (val != config.Global.SoundVolume) {
				config.Global.SoundVolume = val;
				fHasChanged = true;
			}
		}
	}

	internal int SoundVolInt {
		// Rounds the stored volume to the nearest tenth and scales it to percent: 0.4 gives
		// (int)(0.45*10) = 4, times 10 = 40; 0.96 gives (int)10.1 = 10, so 100.
		get { return (int)((config.Global.SoundVolume + 0.050) * 10) * 10; }
	}

	/// <summary>
	/// Steps down by 0.1 while the rounded volume is at least 10 percent and reports whether it
	/// did; at 0 percent it returns false and leaves the value alone.
	/// </summary>
	internal bool DecSoundVolume() {
		if (SoundVolInt>= 10) {
			SoundVolume -= 0.1f;
			return true;
		}
		return false;
	}

	internal bool IncSoundVolume() {
		// Allowed up to 90 percent, so one more step reaches 100; the setter's clamp keeps float
		// drift from going past 1.0.
		if (SoundVolInt <= 90) {
			SoundVolume += 0.1f;
			return true;
		}
		return false;
	}

	internal float MusicVolume {
		get { return config.Global.MusicVolume; }
		set {
			float val = System.Math.Min(1.0f, System.Math.Max(0.0f, value));
			if (val != config.Global.MusicVolume) {
				config.Global.MusicVolume = val;
				fHasChanged = true;
			}
		}
	}

	internal int MusicVolInt {
		// Same rounding as SoundVolInt, applied to the music volume.
		get { return (int)((config.Global.MusicVolume + 0.050) * 10) * 10; }
	}

	/// <summary>
	/// Follows the same stepping limits as the sound-volume pair.
	/// </summary>
	internal bool DecMusicVolume() {
		if (MusicVolInt >= 10) {
			MusicVolume -= 0.1f;
			return true;
		}
		return false;
	}

	internal bool IncMusicVolume() {
		if (MusicVolInt <= 90) {
			MusicVolume += 0.1f;
			return true;
		}
		return false;
	}

	internal int TouchCrossPosX {
		get { return config.Global.TouchCrossPositionX; }
		set {
			if (value != config.Global.TouchCrossPositionX) {
				config.Global.TouchCrossPositionX = value;
				fHasChanged = true;
			}
		}
	}

	internal int TouchCrossPosY {
		get { return config.Global.TouchCrossPositionY; }
		set {
			if (value != config.Global.TouchCrossPositionY) {
				config.Global.TouchCrossPositionY = value;
				fHasChanged = true;
			}
		}
	}

	internal string PlayerName1 {
		get { return config.Global.PlayerName1; }
		set {
			if (value != config.Global.PlayerName1) {
				config.Global.PlayerName1 = value;
				fHasChanged = true;
			}
		}
	}

	internal string PlayerName2 {
		get { return config.Global.PlayerName2; }
		set {
			if (value != config.Global.PlayerName2) {
				config.Global.PlayerName2 = value;
				fHasChanged = true;
			}
		}
	}

	internal dcHelper.gameSpeed Speed {
		// Speed is stored in config as an int and cast back to the enum on every read.
		get { try { return (dcHelper.gameSpeed)config.Global.Speed; } catch { return dcHelper.gameSpeed.normal; } }
		set {
			if ((int)value != config.Global.Speed) {
				config.Global.Speed = (int)value;
				fHasChanged = true;
			}
		}
	}

	internal bool DecSpeed() {
		// Steps fast to normal to slow; at slow, or for any other stored value, it returns false
		// and changes nothing.
		switch (Speed) {
			case dcHelper.gameSpeed.normal:
				Speed = dcHelper.gameSpeed.slow;
				return true;
			case dcHelper.gameSpeed.fast:
				Speed = dcHelper.gameSpeed.normal;
				return true;
			default:
				return false;
		}
	}

	internal bool IncSpeed() {
		// Reverse order of DecSpeed; only slow and normal can step up.
		switch (Speed) {
			case dcHelper.gameSpeed.slow:
				Speed = dcHelper.gameSpeed.normal;
				return true;
			case dcHelper.gameSpeed.normal:
				Speed = dcHelper.gameSpeed.fast;
				return true;
			default:
				return false;
		}
	}

	internal bool ShowTitleSafeArea {
		get { return config.Global.ShowTitleSafe; }
		set {
			if (value != config.Global.ShowTitleSafe) {
				config.Global.ShowTitleSafe = value;
				fHasChanged = true;
			}
		}
	}

	internal dcHelper.analogSens AnalogValue {
		// Sensitivity is kept as an int in config and converted to and from the enum here.
		get { try { return (dcHelper.analogSens)config.Global.AnalogSensitivity; } catch { return dcHelper.analogSens.med; } }
		set {
			if ((int)value != config.Global.AnalogSensitivity) {
				config.Global.AnalogSensitivity = (int)value;
				fHasChanged = true;
			}
		}
	}

	internal bool ShowSeconds {
		get { return config.Global.ShowSeconds; }
		set {
			if (value != config.Global.ShowSeconds) {
				config.Global.ShowSeconds = value;
				fHasChanged = true;
			}
		}
	}

	internal bool FastDynamite {
		get { return config.Global.FastDynamite; }
		set {
			if (value != config.Global.FastDynamite) {
				config.Global.FastDynamite = value;
				fHasChanged = true;
			}
		}
	}

	internal int UserId {
		get { return config.Global.UserId; }
		set {
			// Negative ids are ignored silently, so -1 can never overwrite a stored id.
			if (config.Global.UserId != value && value > -1) {
				config.Global.UserId = value;
				fHasChanged = true;
			}
		}
	}

	internal string UserGuid {
		get { return config.Global.UserGuid; }
		set {
			if (config.Global.UserGuid != value) {
				config.Global.UserGuid = value;
				fHasChanged = true;
			}
		}
	}

	internal dcLeaderboard.IconType Icon {
		// Stored as an int and mapped back through dcLeaderboard.Int2Icon on every read.
		get { return dcLeaderboard.Int2Icon(config.Global.Icon); }
		set {
			if (config.Global.Icon != (int)value) {
				config.Global.Icon = (int)value;
				fHasChanged = true;
			}
		}
	}

	internal bool FullScreen {
		get { return config.Global.FullScreen; }
		set {
			if (value != config.Global.FullScreen) {
				config.Global.FullScreen = value;
				fHasChanged = true;
			}
		}
	}

	internal int ScreenWidth {
		get { return config.Global.ScreenWidth; }
		set {
			if (value != config.Global.ScreenWidth) {
				config.Global.ScreenWidth = value;
				fHasChanged = true;
			}
		}
	}

	internal int ScreenHeight {
		get { return config.Global.ScreenHeight; }
		set {
			if (value != config.Global.ScreenHeight) {
				config.Global.ScreenHeight = value;
				fHasChanged = true;
			}
		}
	}

	internal bool ClassicScoreText {
		get { return config.Global.ClassicScoreText; }
		set {
			if (value != config.Global.ClassicScoreText) {
				config.Global.ClassicScoreText = value;
				fHasChanged = true;
			}
		}
	}

	internal int Player1_Up {
		get { return config.Global.Player1_up; }
		set {
			if (value != config.Global.Player1_up) {
				config.Global.Player1_up = value;
				fHasChanged = true;
			}
		}
	}

	internal int Player1_Down {
		get { return config.Global.Player1_down; }
		set {
			if (value != config.Global.Player1_down) {
				config.Global.Player1_down = value;
				fHasChanged = true;
			}
		}
	}

	internal int Player1_Left {
		get { return config.Global.Player1_left; }
		set {
			if (value != config.Global.Player1_left) {
				config.Global.Player1_left = value;
				fHasChanged = true;
			}
		}
	}

	internal int Player1_Right {
		get { return config.Global.Player1_right; }
		set {
			if (value != config.Global.Player1_right) {
				config.Global.Player1_right = value;
				fHasChanged = true;
			}
		}
	}

	internal int Player1_Touch {
		get { return config.Global.Player1_touch; }
		set {
			if (value != config.Global.Player1_touch) {
				config.Global.Player1_touch = value;
				fHasChanged = true;
			}
		}
	}

	internal int Player1_Ignit {
		get { return config.Global.Player1_ignit; }
		set {
			if (value != config.Global.Player1_ignit) {
				config.Global.Player1_ignit = value;
				fHasChanged = true;
			}
		}
	}

	internal int Player2_Up {
		get { return config.Global.Player2_up; }
		set {
			if (value != config.Global.Player2_up) {
				config.Global.Player2_up = value;
				fHasChanged = true;
			}
		}
	}

	internal int Player2_Down {
		get { return config.Global.Player2_down; }
		set {
			if (value != config.Global.Player2_down) {
				config.Global.Player2_down = value;
				fHasChanged = true;
			}
		}
	}

	internal int Player2_Left {
		get { return config.Global.Player2_left; }
		set {
			if (value != config.Global.Player2_left) {
				config.Global.Player2_left = value;
				fHasChanged = true;
			}
		}
	}

	internal int Player2_Right {
		get { return config.Global.Player2_right; }
		set {
			if (value != config.Global.Player2_right) {
				config.Global.Player2_right = value;
				fHasChanged = true;
			}
		}
	}

	internal int Player2_Touch {
		get { return config.Global.Player2_touch; }
		set {
			if (value != config.Global.Player2_touch) {
				config.Global.Player2_touch = value;
				fHasChanged = true;
			}
		}
	}

	internal int Player2_Ignit {
		get { return config.Global.Player2_ignit; }
		set {
			if (value != config.Global.Player2_ignit) {
				config.Global.Player2_ignit = value;
				fHasChanged = true;
			}
		}
	}

	internal int LogoColor {
		get { return config.Global.LogoColor; }
		set {
			if (value != config.Global.LogoColor) {
				config.Global.LogoColor = value;
				fHasChanged = true;
			}
		}
	}

	internal bool FastExit {
		get { return config.Global.FastExit; }
		set {
			if (value != config.Global.FastExit) {
				config.Global.FastExit = value;
				fHasChanged = true;
			}
		}
	}

	internal bool VSync {
		get { return config.Global.vSync; }
		set {
			if (value != config.Global.vSync) {
				config.Global.vSync = value;
				fHasChanged = true;
			}
		}
	}

	internal string Email {
		get { return config.Global.Email; }
		set {
			if (config.Global.Email != value) {
				config.Global.Email = value;
				fHasChanged = true;
			}
		}
	}

	/// <summary>
	/// Compared and stored exactly as given; Reset clears neither this, Email, UserId, UserGuid,
	/// Icon nor any player key binding.
	/// </summary>
	internal string PwHash {
		get { return config.Global.pwHash; }
		set {
			if (config.Global.pwHash != value) {
				config.Global.pwHash = value;
				fHasChanged = true;
			}
		}
	}

	internal int ZoomOffset {
		get { return config.Global.Zoom; }
		set {
			if (value != config.Global.Zoom) {
				config.Global.Zoom = value;
				// The derived offsets and multiplier are refreshed in the same set, so
				// ZoomOffsetWidth, ZoomOffsetHeight and ZoomMultiplier match the new zoom.
				CalcZoomOffsetDiv();
				fHasChanged = true;
			}
		}
	}

	internal int ZoomOffsetWidth {
		get { return zoomOffsetWidth; }
	}

	internal int ZoomOffsetHeight {
		get { return zoomOffsetHeight; }
	}

	internal float ZoomMultiplier {
		get { return zoomMultiplier; }
	}

	internal string ZoomStr {
		// Integer division by the 32-unit step truncates toward zero and the sign is flipped. A
		// ZoomOffset of -64 gives 2, shown as "20 %"; 48 gives -1, shown as "-10 %".
		get { return (10*(-ZoomOffset / maxLenName)).ToString() + " %"; }
	}

	#endregion

	/// <summary>
	/// Platform-specific zoom bounds and default, used by DecZoom, IncZoom and Reset.
	/// </summary>
	protected abstract int GetMinZoom();
	protected abstract int GetMaxZoom();
	protected abstract int GetDefaultZoom();
	protected abstract bool GetTrialMode();
	protected abstract bool GetBackMenu();

	internal bool DecZoom() {
		// Raises the offset by 32 while it is still below GetMinZoom(); a start value off the
		// 32-unit grid can overshoot that bound by up to 31. Returns whether a step was made.
		if (ZoomOffset < GetMinZoom()) {
			ZoomOffset += maxLenName;
			return true;
		}
		return false;
	}

	internal bool IncZoom() {
		// Lowers the offset by 32 while it is above GetMaxZoom(), mirroring DecZoom.
		if (ZoomOffset > GetMaxZoom()) {
			ZoomOffset -= maxLenName;
			return true;
		}
		return false;
	}

	internal void CalcZoomOffsetDiv() {
		// Without a graphics object nothing is recomputed, so the previous derived values remain.
		if (dcXnaGameBase.myGfx != null) {
			int val = (int)config.Global.Zoom;
			// Width offset is half the zoom value, negated: zoom 64 gives -32. Height divides by
			// twice the screen ratio, so a ratio of 1.6 gives -(int)20 = -20.
			zoomOffsetWidth = -1* (int)(val / 2.0f);
			zoomOffsetHeight = -1* (int)(val / (dcXnaGameBase.myGfx.ScreenRatio * 2.00f));
			// Base multiplier, kept for zoom 0 to 143 and for any value from 144 to 207 other than
			// 160, 176 and 192.
			zoomMultiplier = 2.10f;
			// Negative zoom raises the multiplier by 0.11 per 16 units: zoom -32 gives 2.10 + 2 *
			// 0.11 = 2.32.
			if (val < 0)
				zoomMultiplier = -val / 16.0f * 0.11f + 2.10f;
			// Larger zoom lowers it in bands. From 336 it drops by 0.02 per 16 units starting at
			// 1.70, so 368 gives 1.66. From 208 it drops by 0.025 per 16 units starting at 1.90,
			// so 240 gives 1.85. Below that, three fixed values apply.
			if(val>= 144) {
				if (val >= 336)
					zoomMultiplier = 1.70f - (((float)val - 336) / 16.0f) * 0.02f;
				else if (val >= 208)
					zoomMultiplier = 1.90f - (((float)val - 208) / 16.0f) * 0.025f;
				else {
					switch (val) {
						case 160:
							zoomMultiplier = 2.050f;
							break;
						case 176:
							zoomMultiplier = 2.00f;
							break;
						case 192:
							zoomMultiplier = 1.95f;
							break;
					}
				}
			}
		}
	}

	internal void Reset() {
		// Restores defaults by writing config directly instead of through the setters, so
		// fHasChanged stays as it was.
		config.Global.SoundVolume = 0.400f;
		config.Global.MusicVolume = 0.400f;
		config.Global.TouchCrossPositionX = 50;
		config.Global.TouchCrossPositionY = 50;
		config.Global.PlayerName1 = string.Empty;
		config.Global.PlayerName2 = string.Empty;
		config.Global.Speed = 1;
		config.Global.ShowTitleSafe = true;
		config.Global.AnalogSensitivity = 1;
		config.Global.ShowSeconds = true;
		config.Global.FastDynamite = false;
		config.Global.FullScreen = false;
		config.Global.ScreenWidth = 1024;
		config.Global.ScreenHeight = 600;
		config.Global.LogoColor = 200;
		config.Global.FastExit = false;
		config.Global.vSync = false;
		config.Global.ClassicScoreText = false;
		config.Global.Zoom = GetDefaultZoom();
		// Zoom was set without the property setter, so the derived zoom values are recomputed
		// here.
		CalcZoomOffsetDiv();
	}

	internal abstract bool Load();
	internal abstract bool Save(bool force);
	/// <summary>
	/// Convenience overload that passes force = false.
	/// </summary>
	internal bool Save() { return Save(false); }
}
