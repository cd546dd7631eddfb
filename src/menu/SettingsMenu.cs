/*
 * Builds and runs the game's settings screen: the name and icon, e-mail, music and sound volume,
 * zoom, speed, classic score text and touch cross side. Layout positions are written in a
 * reference space and multiplied by dcXnaScaler.Factor. Each click id maps to a change in
 * dcXnaGameBase.myPrefs, followed by a refresh of the label that shows it. Name and icon changes
 * go through myLeaderboard.SetName and show the wait spinner, which stays up until
 * NameChangeCompleted gets the result. Set fromGame before calling Init, because Init uses it to
 * hide the account and sub-menu rows. Arrow-key focus moves through a fixed grid in the KeyMenu
 * overrides, keyed by control id.
 */
using DiamondCaves.gameEngine;
using DiamondCaves.menu.menuHelper;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace DiamondCaves.menu {
	internal class SettingsMenu:dcIconMenu {
		// Controls
		private const int click_back=0;
		/// <summary>
		/// These ids are passed as control ids to the constructors and are the keys for both
		/// ClickId and the KeyMenu navigation. Controls that should not react get -1 instead. The
		/// value 3000 is also handled in ClickId for icon picks, so new ids must not reach it.
		/// </summary>
		private const int click_name=1;
		private const int click_musicPlus=2;
		private const int click_musicMinus=3;
		private const int click_soundPlus=4;
		private const int click_soundMinus=5;
		private const int click_zoomPlus=6;
		private const int click_zoomMinus=7;
		private const int click_speedPlus=8;
		private const int click_speedMinus=9;
		private const int click_mail=10;
		private const int click_mailPw=11;
		private const int click_icon=12;
		private const int click_screenmode=13;
		private const int click_controls=14;
		private const int click_classic=15;
		private const int click_cross=16;

		private dcLabelImage back;
		private dcLabel title;
		private readonly dcLabel nameLbl;
		private dcLabel name;
		/// <summary>
		/// Created only when CanChangeName is true; otherwise it stays null.
		/// </summary>
		dcIconImage icon;
		/// <summary>
		/// All three are created only when CanSetMail is true; otherwise they stay null.
		/// </summary>
		private dcLabel mailLbl,mail,mailPw;
		private dcLabel musicLbl,music;
		private dcImage musicMinus,musicPlus;
		private dcLabel soundLbl,sound;
		private dcImage soundMinus,soundPlus;
		private dcLabel zoomLbl,zoom;
		private dcImage zoomMinus,zoomPlus;
		private dcLabel speedLbl,speed;
		private dcImage speedMinus,speedPlus;
		private dcLabel classicText,classicText2;
		/// <summary>
		/// Created only when touch input is in use. Navigation code checks crossText2 for null to
		/// decide whether the cross toggle can take focus.
		/// </summary>
		private dcLabel crossText,crossText2;
		/// <summary>
		/// Created only when CanChangeScreenmode is true.
		/// </summary>
		private dcLabel screenmode;
		/// <summary>
		/// Created only when CanChangeControls is true.
		/// </summary>
		private dcLabel setControls;
		/// <summary>
		/// A translucent black panel behind the option rows. Init shows it only when the menu is
		/// opened from a game.
		/// </summary>
		private dcRectCtrl background;
		/// <summary>
		/// Spinner shown while a leaderboard name or icon request is pending. Click ignores all
		/// input while it is visible.
		/// </summary>
		private dcRotateImage wait;

		/// <summary>
		/// The name sent with the last SetName call. NameChangeCompleted applies it to the label
		/// only when the result is ok.
		/// </summary>
		private string newName;
		/// <summary>
		/// The icon sent with the last SetName call, applied in NameChangeCompleted on an ok
		/// result.
		/// </summary>
		private dcLeaderboard.IconType newIcon;

		internal static SettingsMenu mySettingsMenu;

		/// <summary>
		/// When this is null, Update hides both the back button and the title.
		/// </summary>
		internal dcMenu prevMenu;
		/// <summary>
		/// Read by Init, Update, the zoom handlers and the navigation methods. In-game mode hides
		/// the account rows, and zoom changes are pushed to PlayMenu.
		/// </summary>
		internal bool fromGame;

		internal event EventHandler<dcEvent> OnBackClick;
		internal event EventHandler<dcEvent> OnNewMailClick;
		internal event EventHandler<dcEvent> OnEditMailClick;
		internal event EventHandler<dcEvent> OnEditPwClick;
		internal event EventHandler<dcEvent> OnScreenmodeClick;
		internal event EventHandler<dcEvent> OnControlsClick;

		/// <summary>
		/// Every control is built once here. Init later only toggles visibility, so rows that are
		/// not created (the mail rows, screenmode, setControls, icon, the cross toggle) stay null
		/// for the menu's whole life.
		/// </summary>
		internal SettingsMenu(GraphicsDevice gfd):base(gfd,true,true,true,false,false,TransferType.right,TransferType.right) {
			back=new dcLabelImage(click_back,new Vector2(dcXnaScaler.Factor10+dcXnaGameBase.mySystemSettings.SafeAreaHorizontal,dcXnaScaler.Factor10+dcXnaGameBase.mySystemSettings.SafeAreaVertical),
				dcImage.ImageType.backLeft,dcControl.ControlAlign.leftTop,dcXnaGameBase.myLocalizer.GetString("Menu_back"));
			fControls.Add(back);
			title=new dcLabel(-1,new Vector2(dcXnaGameBase.widthDiv2,dcXnaScaler.Factor10+dcXnaGameBase.mySystemSettings.SafeAreaVertical),dcXnaGameBase.myLocalizer.GetString("SetMenu_Settings"),
				dcControl.ControlAlign.centerTop,dcXnaGfx.FontSize.big);
			fControls.Add(title);
			// These are row baselines in reference units and are scaled when used. For example,
			// musicY=300 puts the volume labels at 300*Factor and their values and steppers at
			// 315*Factor.
			float nameY=0;
			float mailY=0;
			float musicY=0;
			float screenmodeY=0;
			float controlsY=0;
			// The two branches differ only in nameY: 80 when the name is editable and 120 when it
			// is not. All the other rows keep the same positions.
			if(dcXnaGameBase.mySystemSettings.CanChangeName) {
				nameY=80;
				mailY=160;
				musicY=300;
				screenmodeY=380;
				controlsY=420;
			} else {
				nameY=120;
				mailY=160;
				musicY=300;
				screenmodeY=380;
				controlsY=420;
			}
			if(dcXnaGameBase.mySystemSettings.CanChangeName) {
				// Both the caption and the name carry click_name, so tapping either one starts
				// name input. The icon is right-aligned 4 scaled units left of the name's left
				// edge and vertically centred on it.
				nameLbl=new dcLabel(click_name,new Vector2(dcXnaGameBase.widthDiv2,(int)(nameY*dcXnaScaler.Factor)),dcXnaGameBase.myLocalizer.GetString("SetMenu_Name"),
					dcControl.ControlAlign.centerTop,dcXnaGfx.FontSize.small);
				fControls.Add(nameLbl);
				name=new dcLabel(click_name,new Vector2(dcXnaGameBase.widthDiv2,(int)((nameY+20)*dcXnaScaler.Factor)),
					dcXnaGameBase.myPrefs.PlayerName1,dcControl.ControlAlign.centerTop,dcXnaGfx.FontSize.big);
				fControls.Add(name);
				icon=new dcIconImage(click_icon,new Vector2(name.Rect.Left-dcXnaScaler.Factor4,name.Rect.Top+name.Rect.Height/2),dcXnaGameBase.myPrefs.Icon,dcControl.ControlAlign.rightCenter);
				fControls.Add(icon);
			} else {
				// This is a read-only variant: the ids are -1 and the shown name comes from the
				// leaderboard instead of the stored prefs.
				nameLbl=new dcLabel(-1,new Vector2(dcXnaGameBase.widthDiv2,(int)(nameY*dcXnaScaler.Factor)),dcXnaGameBase.myLocalizer.GetString("SetMenu_Name"),
					dcControl.ControlAlign.centerTop,dcXnaGfx.FontSize.small);
				fControls.Add(nameLbl);
				name=new dcLabel(-1,new Vector2(dcXnaGameBase.widthDiv2,(int)((nameY+20)*dcXnaScaler.Factor)),
					dcXnaGameBase.myLeaderboard.GetName(),dcControl.ControlAlign.centerTop,dcXnaGfx.FontSize.big);
				fControls.Add(name);
			}

			if(dcXnaGameBase.mySystemSettings.CanSetMail) {
				mailLbl=new dcLabel(click_mail,new Vector2(dcXnaGameBase.widthDiv2,(int)(mailY*dcXnaScaler.Factor)),dcXnaGameBase.myLocalizer.GetString("SetMenu_Mail"),
					dcControl.ControlAlign.centerTop,dcXnaGfx.FontSize.small);
				fControls.Add(mailLbl);
				// An empty or whitespace e-mail shows the localized no-mail text. The password row
				// below is hidden in that case.
				mail=new dcLabel(click_mail,new Vector2(dcXnaGameBase.widthDiv2,(int)((mailY+20)*dcXnaScaler.Factor)),
					string.IsNullOrWhiteSpace(dcXnaGameBase.myPrefs.Email)?dcXnaGameBase.myLocalizer.GetString("SetMenu_NoMail"):dcXnaGameBase.myPrefs.Email,
					dcControl.ControlAlign.centerTop,dcXnaGfx.FontSize.big);
				fControls.Add(mail);
				mailPw=new dcLabel(click_mailPw,new Vector2(dcXnaGameBase.widthDiv2,(int)((mailY+55)*dcXnaScaler.Factor)),
					dcXnaGameBase.myLocalizer.GetString("SetMenu_MailPw"),dcControl.ControlAlign.centerTop,dcXnaGfx.FontSize.small);
				fControls.Add(mailPw);
				mailPw.Visible=!string.IsNullOrWhiteSpace(dcXnaGameBase.myPrefs.Email);
			}

			// The label is right-aligned, and its anchor is the stepper's x plus the text width.
			// Its left edge therefore lands at widthDiv4-65*Factor, the right edge of the
			// right-aligned musicMinus. It sits 75 units above the music row, at 225*Factor.
			string s=dcXnaGameBase.myLocalizer.GetString("SetMenu_ClassicText")+":";
			classicText=new dcLabel(click_classic,
				new Vector2(dcXnaGameBase.widthDiv4-(int)(65*dcXnaScaler.Factor)+(int)dcXnaGameBase.myGfx.MeasureStringSmall(s).X,(int)((musicY-75)*dcXnaScaler.Factor)),
				s,dcControl.ControlAlign.rightTop,dcXnaGfx.FontSize.small);
			fControls.Add(classicText);
			// The on/off value sits 10 scaled units right of the caption, on the same top line.
			classicText2=new dcLabel(click_classic,
				new Vector2(classicText.Rect.Right+dcXnaScaler.Factor10,classicText.Rect.Top),
				dcXnaGameBase.myPrefs.ClassicScoreText?dcXnaGameBase.myLocalizer.GetString("on"):dcXnaGameBase.myLocalizer.GetString("off"),dcControl.ControlAlign.leftTop,dcXnaGfx.FontSize.small);
			fControls.Add(classicText2);

			if(dcXnaGameBase.myInput.UseTouch) {
				s=dcXnaGameBase.myLocalizer.GetString("SetMenu_Cross")+":";
				crossText=new dcLabel(click_cross,
					new Vector2((3*dcXnaGameBase.widthDiv4)-(int)(65*dcXnaScaler.Factor)+(int)dcXnaGameBase.myGfx.MeasureStringSmall(s).X,(int)((musicY-75)*dcXnaScaler.Factor)),
					s,dcControl.ControlAlign.rightTop,dcXnaGfx.FontSize.small);
				fControls.Add(crossText);
				// A TouchCrossPosX above 50 reads as the right side. The click handler only ever
				// writes 50 or 100.
				crossText2=new dcLabel(click_cross,
					new Vector2(crossText.Rect.Right+dcXnaScaler.Factor10,crossText.Rect.Top),
					dcXnaGameBase.myPrefs.TouchCrossPosX>50?dcXnaGameBase.myLocalizer.GetString("ctrl_right"):dcXnaGameBase.myLocalizer.GetString("ctrl_left"),dcControl.ControlAlign.leftTop,dcXnaGfx.FontSize.small);
				fControls.Add(crossText2);
			}

			musicLbl=new dcLabel(-1,new Vector2(dcXnaGameBase.widthDiv4,(int)(musicY*dcXnaScaler.Factor)),dcXnaGameBase.myLocalizer.GetString("SetMenu_VolMusic"),
				dcControl.ControlAlign.centerBottom,dcXnaGfx.FontSize.small);
			fControls.Add(musicLbl);
			// The value is centred 15 units below the caption, which is bottom-aligned at musicY.
			music=new dcLabel(-1,new Vector2(dcXnaGameBase.widthDiv4,(int)((musicY+15)*dcXnaScaler.Factor)),dcXnaGameBase.myPrefs.MusicVolInt.ToString()+" %",
				dcControl.ControlAlign.center,dcXnaGfx.FontSize.big);
			fControls.Add(music);
			// The minus and plus steppers sit 65 scaled units either side of the column centre.
			// The left column is at width/4 and the right column at 3*width/4.
			musicMinus=new dcImage(click_musicMinus,new Vector2(dcXnaGameBase.widthDiv4-(int)(65*dcXnaScaler.Factor),(int)((musicY+15)*dcXnaScaler.Factor)),dcImage.ImageType.minus,dcControl.ControlAlign.rightCenter);
			fControls.Add(musicMinus);
			musicPlus=new dcImage(click_musicPlus,new Vector2(dcXnaGameBase.widthDiv4+(int)(65*dcXnaScaler.Factor),(int)((musicY+15)*dcXnaScaler.Factor)),dcImage.ImageType.plus,dcControl.ControlAlign.leftCenter);
			fControls.Add(musicPlus);

			soundLbl=new dcLabel(-1,new Vector2(3*dcXnaGameBase.widthDiv4,(int)(musicY*dcXnaScaler.Factor)),dcXnaGameBase.myLocalizer.GetString("SetMenu_VolSound"),
				dcControl.ControlAlign.centerBottom,dcXnaGfx.FontSize.small);
			fControls.Add(soundLbl);
			sound=new dcLabel(-1,new Vector2(3*dcXnaGameBase.widthDiv4,(int)((musicY+15)*dcXnaScaler.Factor)),dcXnaGameBase.myPrefs.SoundVolInt.ToString()+" %",
				dcControl.ControlAlign.center,dcXnaGfx.FontSize.big);
			fControls.Add(sound);
			soundMinus=new dcImage(click_soundMinus,new Vector2(3*dcXnaGameBase.widthDiv4-(int)(65*dcXnaScaler.Factor),(int)((musicY+15)*dcXnaScaler.Factor)),
				dcImage.ImageType.minus,dcControl.ControlAlign.rightCenter);
			fControls.Add(soundMinus);
			soundPlus=new dcImage(click_soundPlus,new Vector2(3*dcXnaGameBase.widthDiv4+(int)(65*dcXnaScaler.Factor),(int)((musicY+15)*dcXnaScaler.Factor)),
				dcImage.ImageType.plus,dcControl.ControlAlign.leftCenter);
			fControls.Add(soundPlus);

			// The zoom and speed row uses screenmodeY (380), which puts it 80 units below the
			// volume row in both layouts.
			zoomLbl=new dcLabel(-1,new Vector2(dcXnaGameBase.widthDiv4,(int)(screenmodeY*dcXnaScaler.Factor)),dcXnaGameBase.myLocalizer.GetString("SetMenu_Zoom"),
				dcControl.ControlAlign.centerBottom,dcXnaGfx.FontSize.small);
			fControls.Add(zoomLbl);
			zoom=new dcLabel(-1,new Vector2(dcXnaGameBase.widthDiv4,(int)((screenmodeY+15)*dcXnaScaler.Factor)),dcXnaGameBase.myPrefs.ZoomStr,
				dcControl.ControlAlign.center,dcXnaGfx.FontSize.big);
			fControls.Add(zoom);
			zoomMinus=new dcImage(click_zoomMinus,new Vector2(dcXnaGameBase.widthDiv4-(int)(65*dcXnaScaler.Factor),(int)((screenmodeY+15)*dcXnaScaler.Factor)),
				dcImage.ImageType.minus,dcControl.ControlAlign.rightCenter);
			fControls.Add(zoomMinus);
			zoomPlus=new dcImage(click_zoomPlus,new Vector2(dcXnaGameBase.widthDiv4+(int)(65*dcXnaScaler.Factor),(int)((screenmodeY+15)*dcXnaScaler.Factor)),
				dcImage.ImageType.plus,dcControl.ControlAlign.leftCenter);
			fControls.Add(zoomPlus);

			speedLbl=new dcLabel(-1,new Vector2(3*dcXnaGameBase.widthDiv4,(int)(screenmodeY*dcXnaScaler.Factor)),dcXnaGameBase.myLocalizer.GetString("SetMenu_Speed"),
				dcControl.ControlAlign.centerBottom,dcXnaGfx.FontSize.small);
			fControls.Add(speedLbl);
			speed=new dcLabel(-1,new Vector2(3*dcXnaGameBase.widthDiv4,(int)((screenmodeY+15)*dcXnaScaler.Factor)),"MNMNMNM",
				dcControl.ControlAlign.center,dcXnaGfx.FontSize.big);
			fControls.Add(speed);
			speedMinus=new dcImage(click_speedMinus,new Vector2(3*dcXnaGameBase.widthDiv4-(int)(65*dcXnaScaler.Factor),(int)((screenmodeY+15)*dcXnaScaler.Factor)),
				dcImage.ImageType.minus,dcControl.ControlAlign.rightCenter);
			fControls.Add(speedMinus);
			speedPlus=new dcImage(click_speedPlus,new Vector2(3*dcXnaGameBase.widthDiv4+(int)(65*dcXnaScaler.Factor),(int)((screenmodeY+15)*dcXnaScaler.Factor)),
				dcImage.ImageType.plus,dcControl.ControlAlign.leftCenter);
			fControls.Add(speedPlus);

			if(dcXnaGameBase.mySystemSettings.CanChangeScreenmode) {
				// The screenmode row sits at controlsY (420), and setControls 30 units lower at
				// 450.
				screenmode=new dcLabel(click_screenmode,new Vector2(dcXnaGameBase.widthDiv2,(int)(controlsY*dcXnaScaler.Factor)),
					dcXnaGameBase.myLocalizer.GetString("SetMenu_SetScreenmode"),dcControl.ControlAlign.centerTop,dcXnaGfx.FontSize.small);
				fControls.Add(screenmode);
			}

			if(dcXnaGameBase.mySystemSettings.CanChangeControls) {
				setControls=new dcLabel(click_controls,new Vector2(dcXnaGameBase.widthDiv2,(int)((controlsY+30)*dcXnaScaler.Factor)),
					dcXnaGameBase.myLocalizer.GetString("SetMenu_SetControls"),dcControl.ControlAlign.centerTop,dcXnaGfx.FontSize.small);
				fControls.Add(setControls);
			}

			wait=new dcRotateImage(-1,new Vector2(dcXnaGameBase.widthDiv2,dcXnaGameBase.heightDiv2),dcImage.ImageType.wait,dcControl.ControlAlign.center);
			fControls.Add(wait);
			wait.Visible=false;

			// The top edge is 70 units above the music caption. The height is measured from 35
			// above the caption to 35 below speedPlus, so the two 35s and the 70 cancel and the
			// bottom edge lands exactly on speedPlus.Rect.Bottom. The left edge is at
			// 110*Factor+1, and the width is the full width minus 110*Factor.
			background=new dcRectCtrl(-1,new Rectangle((int)(110*dcXnaScaler.Factor)+1,musicLbl.Rect.Top-dcXnaScaler.Factor70,dcXnaGameBase.width-(int)(dcXnaScaler.Factor*110),
				(speedPlus.Rect.Bottom+dcXnaScaler.Factor35)-(musicLbl.Rect.Top-dcXnaScaler.Factor35)),new Color(0,0,0,100));
			fControls.Add(background);

			// The speed label text is set from the stored speed here, after the control exists.
			UpdateSpeedText();

			// Keyboard input, started by click_name, reports back through this handler.
			OnInputFinished+= SettingsMenu_OnInputFinished;
		}

		/// <summary>
		/// Runs each time the menu is opened. With fromGame true, the name, icon, mail, screenmode
		/// and controls rows are hidden and the background panel is shown. The null checks cover
		/// rows that were never created. mailPw also needs a stored e-mail to be visible.
		/// </summary>
		internal void Init() {
			wait.Visible=false;
			background.Visible=fromGame;
			if(screenmode!=null)
				screenmode.Visible=!fromGame;
			if(setControls!=null)
				setControls.Visible=!fromGame;
			if(nameLbl!=null)
				nameLbl.Visible=!fromGame;
			if(name!=null)
				name.Visible=!fromGame;
			if(icon!=null)
				icon.Visible=!fromGame;
			if(mailLbl!=null)
				mailLbl.Visible=!fromGame;
			if(mail!=null)
				mail.Visible=!fromGame;
			if(mailPw!=null)
				mailPw.Visible=!fromGame&&!string.IsNullOrWhiteSpace(dcXnaGameBase.myPrefs.Email);
		}

		/// <summary>
		/// Restores the option rows that name or icon editing may have hidden, so the next opening
		/// starts with them shown.
		/// </summary>
		internal void Finish() {
			HideMenu();
			ChangeVisibleSettings(true);
		}

		/// <summary>
		/// On OK, the typed name is sent together with the current icon and the spinner is shown.
		/// Cancel sends nothing. The option rows are restored in both cases.
		/// </summary>
		private void SettingsMenu_OnInputFinished(object sender,dcKeyboardMenu.InputFinishedEventArgs e) {
			if(e.ok) {
				newName=e.text;
				newIcon=dcXnaGameBase.myPrefs.Icon;
				wait.Visible=true;
				dcXnaGameBase.myLeaderboard.SetName(newName,(int)newIcon);
			}
			ChangeVisibleSettings(true);
		}

		/// <summary>
		/// Hides the spinner, then either applies the pending name and icon or shows an error. A
		/// name that already exists gets its own message; every other failure shows the connection
		/// message.
		/// </summary>
		internal void NameChangeCompleted(dcLeaderboard.LeaderboardError result) {
			wait.Visible=false;
			switch(result) {
				case dcLeaderboard.LeaderboardError.ok:
					name.Text=newName;
					icon.Icon=newIcon;
					// A new name changes the label width, so the icon is re-anchored to the name's
					// new left edge.
					icon.X=name.Rect.Left-dcXnaScaler.Factor4;
					MainMenu.myMainMenu.RefreshConnect();
					break;
				case dcLeaderboard.LeaderboardError.AlreadyExists:
					SetMessageText(dcXnaGameBase.myLocalizer.GetString("Error"),
						string.Empty,
						dcXnaGameBase.myLocalizer.GetString("SetMenu_NameAlreadyExists1"),
						dcXnaGameBase.myLocalizer.GetString("SetMenu_NameAlreadyExists2"));
					ShowOk();
					break;
				default:
					SetMessageText(dcXnaGameBase.myLocalizer.GetString("Error"),
						string.Empty,
						dcXnaGameBase.myLocalizer.GetString("CouldNotConnect_Long1"),
						dcXnaGameBase.myLocalizer.GetString("CouldNotConnect_Long2"));
					ShowOk();
					break;
			}
		}

		/// <summary>
		/// Maps the three known speeds to localized text. Any other value leaves the label
		/// unchanged.
		/// </summary>
		private void UpdateSpeedText() {
			switch(dcXnaGameBase.myPrefs.Speed) {
				case dcHelper.gameSpeed.slow:
					speed.Text=dcXnaGameBase.myLocalizer.GetString("SetMenu_Speed_Slow");
					break;
				case dcHelper.gameSpeed.normal:
					speed.Text=dcXnaGameBase.myLocalizer.GetString("SetMenu_Speed_Normal");
					break;
				case dcHelper.gameSpeed.fast:
					speed.Text=dcXnaGameBase.myLocalizer.GetString("SetMenu_Speed_Fast");
					break;
			}
		}

		/// <summary>
		/// Shows or hides the volume, zoom, speed, mail, screenmode and controls rows around
		/// keyboard and icon-picker use. The name, icon and classic/cross toggle rows are not
		/// touched.
		/// </summary>
		private void ChangeVisibleSettings(bool value) {
			if(dcXnaGameBase.mySystemSettings.CanSetMail) {
				mailLbl.Visible=value;
				mail.Visible=value;
				// This sets mailPw to value directly, without Init's check for an empty e-mail.
				mailPw.Visible=value;
			}
			musicLbl.Visible=value;
			music.Visible=value;
			musicMinus.Visible=value;
			musicPlus.Visible=value;
			soundLbl.Visible=value;
			sound.Visible=value;
			soundMinus.Visible=value;
			soundPlus.Visible=value;
			zoomLbl.Visible=value;
			zoom.Visible=value;
			zoomMinus.Visible=value;
			zoomPlus.Visible=value;
			speedLbl.Visible=value;
			speed.Visible=value;
			speedMinus.Visible=value;
			speedPlus.Visible=value;
			// The null checks cover rows skipped in the constructor because of the system
			// settings.
			if(screenmode!=null)
				screenmode.Visible=value;
			if(setControls!=null)
				setControls.Visible=value;
		}

		/// <summary>
		/// Visibility is recomputed every frame before the base update. The back button needs a
		/// previous menu and must not be in game; the title needs only a previous menu.
		/// </summary>
		internal override void Update(bool background) {
			back.Visible=(prevMenu!=null)&&!fromGame;
			title.Visible=(prevMenu!=null);
			base.Update(background);
		}

		protected override void DrawMenuBefore(bool background) {
		}

		protected override void DrawMenuAfter(bool background) {
		}

		/// <summary>
		/// Returns true when the id was handled. While a message box is up, only its OK and Cancel
		/// act, and both just close it.
		/// </summary>
		internal override bool ClickId(int id,object tag) {
			if(MessageVisible) {
				switch(id) {
					case msgOk:
					case msgCancel:
						HideMessage();
						return true;
					default:
						return false;
				}
			} else {
				switch(id) {
					case click_back:
						HideMenu();
						HideIcons();
						OnBackClick?.Invoke(this,dcEvent.withoutTouch);
						return true;
					case click_name:
						if(dcXnaGameBase.mySystemSettings.CanChangeName) {
							HideIcons();
							// The option rows are hidden until SettingsMenu_OnInputFinished
							// restores them.
							StartInput(4,32,name.Text,dcKeyboardMenu.InputMode.Name);
							ChangeVisibleSettings(false);
							return true;
						} else
							return false;
					case click_mail:
						// With no stored e-mail this raises the new-mail event; otherwise it
						// raises the edit event.
						if(string.IsNullOrWhiteSpace(dcXnaGameBase.myPrefs.Email)) {
							OnNewMailClick?.Invoke(this,dcEvent.withoutTouch);
						} else {
							OnEditMailClick?.Invoke(this,dcEvent.withoutTouch);
						}
						return true;
					case click_mailPw:
						if(dcXnaGameBase.mySystemSettings.CanSetMail) {
							OnEditPwClick?.Invoke(this,dcEvent.withoutTouch);
							return true;
						} else
							return false;
					case click_musicMinus:
						// The steppers act only when neither the keyboard nor the icon picker is
						// open. The click is still reported as handled either way.
						if((KeyboardMode==dcKeyboardMenu.KeypadMode.hidden)&&(IconMode==dcIconMenu.IconState.Invisible)) {
							float volume=dcXnaGameBase.myPrefs.MusicVolume;
							if(dcXnaGameBase.myPrefs.DecMusicVolume()) {
								music.Text=dcXnaGameBase.myPrefs.MusicVolInt.ToString()+" %";
								// Music stops only on the step that reaches zero from a positive
								// volume. Any other decrease just sets the new volume on the
								// player.
								if((volume>0f)&&(dcXnaGameBase.myPrefs.MusicVolume==0f)) {
									dcXnaGameBase.myMusic.Stop();
								} else
									dcXnaGameBase.myMusic.Volume=dcXnaGameBase.myPrefs.MusicVolume;
							}
						}
						return true;
					case click_musicPlus:
						if((KeyboardMode==dcKeyboardMenu.KeypadMode.hidden)&&(IconMode==dcIconMenu.IconState.Invisible)) {
							float volume=dcXnaGameBase.myPrefs.MusicVolume;
							if(dcXnaGameBase.myPrefs.IncMusicVolume()) {
								music.Text=dcXnaGameBase.myPrefs.MusicVolInt.ToString()+" %";
								dcXnaGameBase.myMusic.Volume=dcXnaGameBase.myPrefs.MusicVolume;
								// When the previous volume was 0, meaning the minus step stopped
								// playback, the music is started again after the new volume is
								// set.
								if((volume==0)&&(dcXnaGameBase.myPrefs.MusicVolume>=0)) {
									dcXnaGameBase.myMusic.Start();
								}
							}
						}
						return true;
					case click_soundMinus:
						if((KeyboardMode==dcKeyboardMenu.KeypadMode.hidden)&&(IconMode==dcIconMenu.IconState.Invisible)) {
							if(dcXnaGameBase.myPrefs.DecSoundVolume()) {
								sound.Text=dcXnaGameBase.myPrefs.SoundVolInt.ToString()+" %";
								// Sound is enabled only while the volume is above zero. The sample
								// plays at the new volume so the change can be heard at once.
								dcXnaGameBase.mySound.SoundEnabled=dcXnaGameBase.myPrefs.SoundVolume>0;
								dcXnaGameBase.mySound.SetGameVolume(dcXnaGameBase.myPrefs.SoundVolume);
								dcXnaGameBase.mySound.PlaySample((int)dcSound.Samples.Collect_diamond,dcXnaGameBase.myPrefs.SoundVolume);
							}
						}
						return true;
					case click_soundPlus:
						if((KeyboardMode==dcKeyboardMenu.KeypadMode.hidden)&&(IconMode==dcIconMenu.IconState.Invisible)) {
							if(dcXnaGameBase.myPrefs.IncSoundVolume()) {
								sound.Text=dcXnaGameBase.myPrefs.SoundVolInt.ToString()+" %";
								dcXnaGameBase.mySound.SoundEnabled=dcXnaGameBase.myPrefs.SoundVolume>0;
								dcXnaGameBase.mySound.SetGameVolume(dcXnaGameBase.myPrefs.SoundVolume);
								dcXnaGameBase.mySound.PlaySample((int)dcSound.Samples.Collect_diamond,dcXnaGameBase.myPrefs.SoundVolume);
							}
						}
						return true;
					case click_zoomMinus:
						if((KeyboardMode==dcKeyboardMenu.KeypadMode.hidden)&&(IconMode==dcIconMenu.IconState.Invisible)) {
							if(dcXnaGameBase.myPrefs.DecZoom()) {
								zoom.Text=dcXnaGameBase.myPrefs.ZoomStr;
								// Only a menu opened from a game tells PlayMenu about the zoom
								// change.
								if(fromGame) {
									PlayMenu.myPlayMenu.ZoomChanged();
								}
							}
						}
						return true;
					case click_zoomPlus:
						if((KeyboardMode==dcKeyboardMenu.KeypadMode.hidden)&&(IconMode==dcIconMenu.IconState.Invisible)) {
							if(dcXnaGameBase.myPrefs.IncZoom()) {
								zoom.Text=dcXnaGameBase.myPrefs.ZoomStr;
								if(fromGame) {
									PlayMenu.myPlayMenu.ZoomChanged();
								}
							}
						}
						return true;
					case click_speedMinus:
						if((KeyboardMode==dcKeyboardMenu.KeypadMode.hidden)&&(IconMode==dcIconMenu.IconState.Invisible)) {
							if(dcXnaGameBase.myPrefs.DecSpeed()) {
								UpdateSpeedText();
							}
						}
						return true;
					case click_speedPlus:
						if((KeyboardMode==dcKeyboardMenu.KeypadMode.hidden)&&(IconMode==dcIconMenu.IconState.Invisible)) {
							if(dcXnaGameBase.myPrefs.IncSpeed()) {
								UpdateSpeedText();
							}
						}
						return true;
					// Opens the icon picker; the chosen icon comes back as id 3000.
					case click_icon:
						HideIcons();
						StartIcons();
						ChangeVisibleSettings(false);
						return true;
					// The picker's tag carries the chosen IconType. The name stays the stored one,
					// and the result comes back through NameChangeCompleted.
					case 3000:	// Icons->Click
						HideIcons();
						wait.Visible=true;
						newName=dcXnaGameBase.myPrefs.PlayerName1;
						newIcon=(dcLeaderboard.IconType)tag;
						dcXnaGameBase.myLeaderboard.SetName(newName,(int)newIcon);
						ChangeVisibleSettings(true);
						return true;
					case click_screenmode:
						HideIcons();
						HideMenu();
						OnScreenmodeClick?.Invoke(this,dcEvent.withoutTouch);
						return true;
					case click_controls:
						HideIcons();
						HideMenu();
						OnControlsClick?.Invoke(this,dcEvent.withoutTouch);
						return true;
					// This toggle has no keyboard or icon-picker guard, unlike the steppers.
					case click_classic:
						dcXnaGameBase.myPrefs.ClassicScoreText=!dcXnaGameBase.myPrefs.ClassicScoreText;
						classicText2.Text=dcXnaGameBase.myPrefs.ClassicScoreText?dcXnaGameBase.myLocalizer.GetString("on"):dcXnaGameBase.myLocalizer.GetString("off");
						return true;
					case click_cross:
						// The side flips between 50 (left) and 100 (right). The touch area and
						// button rectangles are then rebuilt to match the new side.
						if(dcXnaGameBase.myPrefs.TouchCrossPosX<=50) {
							dcXnaGameBase.myPrefs.TouchCrossPosX=100;
							crossText2.Text=dcXnaGameBase.myLocalizer.GetString("ctrl_right");
						} else {
							dcXnaGameBase.myPrefs.TouchCrossPosX=50;
							crossText2.Text=dcXnaGameBase.myLocalizer.GetString("ctrl_left");
						}
						dcXnaGameBase.myInput.InitTouchArea(dcXnaGameBase.myPrefs.TouchCrossPosX>50);
						dcXnaGameBase.myGfx.RemakeButtonRects();
						return true;
					default:
						return false;
				}
			}
		}

		/// <summary>
		/// Input is dropped while the spinner is visible. When the on-screen keyboard takes the
		/// click, it is not passed on to the base menu.
		/// </summary>
		internal override void Click(int x,int y) {
			if(!wait.Visible) {
				if(!CheckKeyboardClick(x,y)) {
					base.Click(x,y);
				}
			}
		}

		/// <summary>
		/// Dragging and scrolling have no effect on this menu.
		/// </summary>
		internal override void Drag(int x,int y,int deltax,int deltay) {
		}

		internal override void DragEnd(int x,int y,int deltax,int deltay) {
		}

		internal override void Scroll(int x,int y,int delta) {
		}

		/// <summary>
		/// Moves focus up through the fixed layout grid. Ids without a case, such as back or the
		/// cross toggle, move only when the keyboard is open, by deferring to the base.
		/// </summary>
		internal override void KeyMenuUp() {
			if(fActiveControl!=null) {
				switch(fActiveControl.Id) {
					case click_name:
					case click_icon:
						ActiveControl=back;
						break;
					case click_classic:
						if(!fromGame) {
							// From the classic toggle, focus goes up to the mail password row if
							// it is shown, else to the mail row, the name, or back. In game it
							// stays put, because those rows are hidden.
							if(dcXnaGameBase.mySystemSettings.CanSetMail) {
								if(mailPw.Visible) {
									ActiveControl=mailPw;
								} else
									ActiveControl=mail;
							} else {
								if(dcXnaGameBase.mySystemSettings.CanChangeName)
									ActiveControl=name;
								else
									ActiveControl=back;
							}
						}
						break;
					case click_musicPlus:
					case click_musicMinus:
						ActiveControl=classicText2;
						break;
					case click_soundPlus:
					case click_soundMinus:
						// The cross toggle sits above the sound column when it exists; otherwise
						// focus goes to the classic toggle.
						if(crossText2!=null) {
							ActiveControl=crossText2;
						} else {
							ActiveControl=classicText2;
						}
						break;
					case click_zoomPlus:
						ActiveControl=musicPlus;
						break;
					case click_zoomMinus:
						ActiveControl=musicMinus;
						break;
					case click_speedPlus:
						ActiveControl=soundPlus;
						break;
					case click_speedMinus:
						ActiveControl=soundMinus;
						break;
					case click_mail:
						if(dcXnaGameBase.mySystemSettings.CanChangeName) {
							ActiveControl=name;
						} else
							ActiveControl=back;
						break;
					case click_mailPw:
						if(dcXnaGameBase.mySystemSettings.CanSetMail) {
							ActiveControl=mail;
						} else
							if(dcXnaGameBase.mySystemSettings.CanChangeName) {
							ActiveControl=name;
						} else
							ActiveControl=back;
						break;
					case click_screenmode:
						ActiveControl=zoomPlus;
						break;
					case click_controls:
						// Without a screenmode row, focus skips to the zoom plus stepper.
						if(dcXnaGameBase.mySystemSettings.CanChangeScreenmode) {
							ActiveControl=screenmode;
						} else {
							ActiveControl=zoomPlus;
						}
						break;
					default:
						if(KeyboardMode==dcKeyboardMenu.KeypadMode.visible) {
							base.KeyMenuUp();
						}
						break;
				}
			}
		}

		/// <summary>
		/// Moves focus down the same grid. The plus and minus steppers keep their side when moving
		/// between the volume row and the zoom/speed row.
		/// </summary>
		internal override void KeyMenuDown() {
			if(fActiveControl!=null) {
				switch(fActiveControl.Id) {
					case click_back:
						if(dcXnaGameBase.mySystemSettings.CanChangeName)
							ActiveControl=icon;
						else
							ActiveControl=classicText2;
						break;
					case click_name:
					case click_icon:
						if(dcXnaGameBase.mySystemSettings.CanSetMail) {
							ActiveControl=mail;
						} else
							ActiveControl=classicText2;
						break;
					case click_classic:
						ActiveControl=musicPlus;
						break;
					case click_musicPlus:
						ActiveControl=zoomPlus;
						break;
					case click_musicMinus:
						ActiveControl=zoomMinus;
						break;
					case click_soundPlus:
						ActiveControl=speedPlus;
						break;
					case click_soundMinus:
						ActiveControl=speedMinus;
						break;
					case click_zoomPlus:
					case click_zoomMinus:
					case click_speedPlus:
					case click_speedMinus:
						// Init hides the screenmode and controls rows in game, so focus stays
						// where it is.
						if(fromGame) {
							// In game, this line is not visible
						} else {
							if(dcXnaGameBase.mySystemSettings.CanChangeScreenmode) {
								ActiveControl=screenmode;
							} else if(dcXnaGameBase.mySystemSettings.CanChangeControls) {
								ActiveControl=setControls;
							}
						}
						break;
					case click_screenmode:
						if(dcXnaGameBase.mySystemSettings.CanChangeControls) {
							ActiveControl=setControls;
						}
						break;
					case click_mail:
						// mailPw can exist but be hidden, so its Visible flag decides whether it
						// takes focus.
						if(dcXnaGameBase.mySystemSettings.CanSetMail) {
							if(mailPw.Visible) {
								ActiveControl=mailPw;
							} else
								ActiveControl=musicPlus;
						} else
							ActiveControl=musicPlus;
						break;
					case click_mailPw:
						ActiveControl=musicPlus;
						break;
					default:
						if(KeyboardMode==dcKeyboardMenu.KeypadMode.visible) {
							base.KeyMenuDown();
						}
						break;
				}
			}
		}

		/// <summary>
		/// Moves focus left. Only in game, the left-most steppers (music minus and zoom minus)
		/// raise OnBackClick instead of moving focus.
		/// </summary>
		internal override void KeyMenuLeft() {
			if(fActiveControl!=null) {
				switch(fActiveControl.Id) {
					case click_name:
						if(dcXnaGameBase.mySystemSettings.CanChangeName)
							ActiveControl=icon;
						break;
					case click_musicMinus:
					case click_zoomMinus:
						if(fromGame) {
							OnBackClick?.Invoke(this,dcEvent.withoutTouch);
						}
						break;
					case click_musicPlus:
						ActiveControl=musicMinus;
						break;
					case click_soundPlus:
						ActiveControl=soundMinus;
						break;
					// From sound minus, focus crosses into the left column at music plus.
					case click_soundMinus:
						ActiveControl=musicPlus;
						break;
					case click_zoomPlus:
						ActiveControl=zoomMinus;
						break;
					case click_speedPlus:
						ActiveControl=speedMinus;
						break;
					case click_speedMinus:
						ActiveControl=zoomPlus;
						break;
					case click_mail:
					case click_mailPw:
					case click_icon:
						ActiveControl=back;
						break;
					case click_cross:
						ActiveControl=classicText2;
						break;
					default:
						// For other ids, the base handles the move only while the keyboard or a
						// message box is up.
						if((KeyboardMode==dcKeyboardMenu.KeypadMode.visible)||MessageVisible) {
							base.KeyMenuLeft();
						}
						break;
				}
			}
		}

		/// <summary>
		/// Moves focus right, mirroring KeyMenuLeft. The back button leads to the icon only when
		/// the name is editable.
		/// </summary>
		internal override void KeyMenuRight() {
			if(fActiveControl!=null) {
				switch(fActiveControl.Id) {
					case click_icon:
						if(dcXnaGameBase.mySystemSettings.CanChangeName)
							ActiveControl=name;
						break;
					case click_back:
						if(dcXnaGameBase.mySystemSettings.CanChangeName)
							ActiveControl=icon;
						break;
					case click_musicPlus:
						ActiveControl=soundMinus;
						break;
					case click_musicMinus:
						ActiveControl=musicPlus;
						break;
					case click_soundMinus:
						ActiveControl=soundPlus;
						break;
					case click_zoomPlus:
						ActiveControl=speedMinus;
						break;
					case click_zoomMinus:
						ActiveControl=zoomPlus;
						break;
					case click_speedMinus:
						ActiveControl=speedPlus;
						break;
					case click_classic:
						if(crossText2!=null) {
							ActiveControl=crossText2;
						}
						break;
					default:
						if((KeyboardMode==dcKeyboardMenu.KeypadMode.visible)||MessageVisible) {
							base.KeyMenuRight();
						}
						break;
				}
			}
		}

		/// <summary>
		/// With no message box or keyboard open, Select acts like a click on the focused control
		/// and passes its Tag for icon picks.
		/// </summary>
		internal override void KeyMenuSelect() {
			if(MessageVisible||(KeyboardMode==dcKeyboardMenu.KeypadMode.visible))
				base.KeyMenuSelect();
			else {
				if(fActiveControl!=null)
					ClickId(fActiveControl.Id,fActiveControl.Tag);
			}
		}

		/// <summary>
		/// Coming back from the screenmode or controls sub-menu puts focus on the row that opened
		/// it. Otherwise focus goes to the name when it is editable outside a game, and to music
		/// plus in all other cases.
		/// </summary>
		internal override void Activate(dcMenu parentMenu) {
			if((SettingsScreenMenu.mySettingsScreenMenu!=null)&&(parentMenu==SettingsScreenMenu.mySettingsScreenMenu)) {
				ActiveControl=screenmode;
			} else
				if((SettingsControlMenu.mySettingsControlMenu!=null)&&(parentMenu==SettingsControlMenu.mySettingsControlMenu)) {
				ActiveControl=setControls;
			} else
				if(dcXnaGameBase.mySystemSettings.CanChangeName&&!fromGame) {
				ActiveControl=name;
			} else
				ActiveControl=musicPlus;
		}
	}
}
