/*
 * Lets the player set screen size, full screen and vertical sync on working copies, which reach
 * the prefs only on Apply. The constructor lays out the controls and collects each distinct width
 * and height the default adapter reports. Each Activate calls LoadPrefs, which adds the prefs size
 * if needed, sorts the list and reloads the working values. ClickId either steps modeIndex within
 * the list or flips a flag, then refreshes the labels. Apply copies the values to the prefs before
 * raising its event. Key navigation maps the focused control's id to the control above or below
 * it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DiamondCaves.gameEngine;
using DiamondCaves.menu.menuHelper;

namespace DiamondCaves.menu
{
    /// <summary>
    /// Picks the screen resolution among the display's modes, full screen and vertical sync,
    /// starting from the prefs. Apply writes the choice to the prefs before raising OnApplyClick
    /// (dcXnaGameBase then sets the new mode); Cancel leaves the prefs as they were.
    /// </summary>
    internal class SettingsScreenMenu : dcMenu
    {
        internal static SettingsScreenMenu mySettingsScreenMenu;

        internal event EventHandler<dcEvent> OnApplyClick;
        internal event EventHandler<dcEvent> OnCancelClick;

        /// <summary>
        /// Ids of the clickable controls. The key methods match on these through fActiveControl.Id.
        /// </summary>
        private const int click_cancel = 0;
        private const int click_resMinus = 1;
        private const int click_resPlus = 2;
        private const int click_fullScreen = 3;
        private const int click_vSync = 4;
        private const int click_apply = 5;

        private readonly dcLabelImage cancel;
        private readonly dcLabel resolution;
        /// <summary>
        /// Kept as a field because key navigation lands on plus for the resolution row. Minus is
        /// only clicked, either directly or through KeyMenuLeft.
        /// </summary>
        private readonly dcImage resPlus;
        private readonly dcLabel fullScreen, vSync;
        private readonly dcLabelImage apply;

        /// <summary>
        /// The display's modes as width and height, smallest first; the mode in the prefs is one
        /// of them even when the display does not list it.
        /// </summary>
        private readonly List<Point> modes = new List<Point>();
        /// <summary>
        /// An index into modes, valid once LoadPrefs has run.
        /// </summary>
        private int modeIndex;
        /// <summary>
        /// Working copies of the prefs flags, changed by clicks and written back only on Apply.
        /// </summary>
        private bool fullScreenOn;
        private bool vSyncOn;

        internal SettingsScreenMenu(GraphicsDevice gfd)
            : base(gfd, true, true, true, false, false, TransferType.down, TransferType.down)
        {
            cancel = new dcLabelImage(click_cancel, new Vector2(dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcImage.ImageType.backUp, dcControl.ControlAlign.leftTop, dcXnaGameBase.myLocalizer.GetString("Menu_back"));
            fControls.Add(cancel);
            fControls.Add(new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical), dcXnaGameBase.myLocalizer.GetString("SetMenu_SetScreenmode"),
                dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.big));

            // Rows in base units of the 800x480 screen, as SettingsMenu places its rows.
            fControls.Add(new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, (int)(140 * dcXnaScaler.Factor)), dcXnaGameBase.myLocalizer.GetString("ScreenMenu_Resolution"),
                dcControl.ControlAlign.centerBottom, dcXnaGfx.FontSize.small));
            // The placeholder text is replaced by RefreshText on each Activate.
            resolution = new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, (int)(155 * dcXnaScaler.Factor)), "0000 x 0000", dcControl.ControlAlign.center, dcXnaGfx.FontSize.big);
            fControls.Add(resolution);
            // Minus ends 120 base units left of the centre and plus starts 120 base units right of
            // it, so both sit outside the resolution text on its row.
            dcImage resMinus = new dcImage(click_resMinus, new Vector2(dcXnaGameBase.widthDiv2 - (int)(120 * dcXnaScaler.Factor), (int)(155 * dcXnaScaler.Factor)), dcImage.ImageType.minus, dcControl.ControlAlign.rightCenter);
            fControls.Add(resMinus);
            resPlus = new dcImage(click_resPlus, new Vector2(dcXnaGameBase.widthDiv2 + (int)(120 * dcXnaScaler.Factor), (int)(155 * dcXnaScaler.Factor)), dcImage.ImageType.plus, dcControl.ControlAlign.leftCenter);
            fControls.Add(resPlus);

            // Both labels carry click ids, so clicking the line toggles its flag. Their text is
            // filled in by RefreshText.
            fullScreen = new dcLabel(click_fullScreen, new Vector2(dcXnaGameBase.widthDiv2, (int)(220 * dcXnaScaler.Factor)), string.Empty, dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.small);
            fControls.Add(fullScreen);
            vSync = new dcLabel(click_vSync, new Vector2(dcXnaGameBase.widthDiv2, (int)(260 * dcXnaScaler.Factor)), string.Empty, dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.small);
            fControls.Add(vSync);

            apply = new dcLabelImage(click_apply, new Vector2(dcXnaGameBase.widthDiv2, (int)(330 * dcXnaScaler.Factor)), dcImage.ImageType.ok, dcControl.ControlAlign.centerTop,
                dcXnaGameBase.myLocalizer.GetString("ScreenMenu_Apply"));
            fControls.Add(apply);

            // The adapter can report one size several times, for different formats or refresh
            // rates. Point equality in Contains keeps one entry per width and height. The list is
            // sorted later, in LoadPrefs.
            foreach (DisplayMode mode in GraphicsAdapter.DefaultAdapter.SupportedDisplayModes)
            {
                Point p = new Point(mode.Width, mode.Height);
                if (!modes.Contains(p))
                {
                    modes.Add(p);
                }
            }
        }

        /// <summary>
        /// Takes the values from the prefs each time the menu opens, so a cancelled choice is gone.
        /// </summary>
        private void LoadPrefs()
        {
            Point current = new Point(dcXnaGameBase.myPrefs.ScreenWidth, dcXnaGameBase.myPrefs.ScreenHeight);
            // Adds the prefs size when the display does not list it, so IndexOf below never
            // returns -1 and the list is never empty. The list lives as long as the menu, so an
            // added size stays for later openings, and Contains stops it from being added twice.
            if (!modes.Contains(current))
            {
                modes.Add(current);
            }
            // Sorts by width, then height: 1280x720, 1024x768 and 1280x1024 become 1024x768,
            // 1280x720, 1280x1024. The index is looked up after sorting, so it points at the
            // current size.
            modes.Sort((a, b) => a.X != b.X ? a.X.CompareTo(b.X) : a.Y.CompareTo(b.Y));
            modeIndex = modes.IndexOf(current);
            fullScreenOn = dcXnaGameBase.myPrefs.FullScreen;
            vSyncOn = dcXnaGameBase.myPrefs.VSync;
            RefreshText();
        }

        private void RefreshText()
        {
            // modeIndex stays within the list, because LoadPrefs sets it and the plus and minus
            // cases clamp it.
            resolution.Text = string.Format("{0} x {1}", modes[modeIndex].X, modes[modeIndex].Y);
            fullScreen.Text = string.Format("{0}: {1}", dcXnaGameBase.myLocalizer.GetString("ScreenMenu_FullScreen"), dcXnaGameBase.myLocalizer.GetString(fullScreenOn ? "on" : "off"));
            vSync.Text = string.Format("{0}: {1}", dcXnaGameBase.myLocalizer.GetString("ScreenMenu_VSync"), dcXnaGameBase.myLocalizer.GetString(vSyncOn ? "on" : "off"));
        }

        internal override void Update(bool background)
        {
            base.Update(background);
        }

        protected override void DrawMenuBefore(bool background)
        {
        }

        protected override void DrawMenuAfter(bool background)
        {
        }

        internal override bool ClickId(int id, object tag)
        {
            switch (id)
            {
                case click_cancel:
                    OnCancelClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
                case click_resMinus:
                    // Clamped, so at the smallest mode minus leaves the index at 0.
                    modeIndex = Math.Max(modeIndex - 1, 0);
                    RefreshText();
                    return true;
                case click_resPlus:
                    // Clamped at the last index: with 3 modes and index 2, plus keeps 2.
                    modeIndex = Math.Min(modeIndex + 1, modes.Count - 1);
                    RefreshText();
                    return true;
                case click_fullScreen:
                    // Only the working copy changes. Cancel drops the change because LoadPrefs
                    // reloads the prefs on the next Activate.
                    fullScreenOn = !fullScreenOn;
                    RefreshText();
                    return true;
                case click_vSync:
                    vSyncOn = !vSyncOn;
                    RefreshText();
                    return true;
                case click_apply:
                    // The prefs are written before the event is raised, so a handler reads the new
                    // values.
                    dcXnaGameBase.myPrefs.ScreenWidth = modes[modeIndex].X;
                    dcXnaGameBase.myPrefs.ScreenHeight = modes[modeIndex].Y;
                    dcXnaGameBase.myPrefs.FullScreen = fullScreenOn;
                    dcXnaGameBase.myPrefs.VSync = vSyncOn;
                    OnApplyClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
            }
            return false;
        }

        internal override void Drag(int x, int y, int deltax, int deltay)
        {
        }

        internal override void DragEnd(int x, int y, int deltax, int deltay)
        {
        }

        internal override void Scroll(int x, int y, int delta)
        {
        }

        /// <summary>
        /// Up and down walk back, resolution, full screen, vsync and apply; on the resolution row
        /// the highlight sits on plus, and left and right step the mode.
        /// </summary>
        internal override void KeyMenuUp()
        {
            // Nothing happens without a focused control. Cancel has no case here, so up from
            // Cancel leaves the focus where it is.
            if (fActiveControl == null)
            {
                return;
            }
            switch (fActiveControl.Id)
            {
                case click_resMinus:
                case click_resPlus:
                    ActiveControl = cancel;
                    break;
                case click_fullScreen:
                    ActiveControl = resPlus;
                    break;
                case click_vSync:
                    ActiveControl = fullScreen;
                    break;
                case click_apply:
                    ActiveControl = vSync;
                    break;
            }
        }

        internal override void KeyMenuDown()
        {
            if (fActiveControl == null)
            {
                return;
            }
            // Apply has no case here, so down from the last row leaves the focus unchanged.
            switch (fActiveControl.Id)
            {
                case click_cancel:
                    ActiveControl = resPlus;
                    break;
                case click_resMinus:
                case click_resPlus:
                    ActiveControl = fullScreen;
                    break;
                case click_fullScreen:
                    ActiveControl = vSync;
                    break;
                case click_vSync:
                    ActiveControl = apply;
                    break;
            }
        }

        internal override void KeyMenuLeft()
        {
            // Left and right act only on the resolution row, as a minus or plus click, and do
            // nothing elsewhere.
            if (fActiveControl != null && (fActiveControl.Id == click_resMinus || fActiveControl.Id == click_resPlus))
            {
                ClickId(click_resMinus, null);
            }
        }

        internal override void KeyMenuRight()
        {
            if (fActiveControl != null && (fActiveControl.Id == click_resMinus || fActiveControl.Id == click_resPlus))
            {
                ClickId(click_resPlus, null);
            }
        }

        internal override void Activate(dcMenu parentMenu)
        {
            // The prefs are loaded before the focus is set, so the labels show the stored values
            // whenever the menu opens.
            LoadPrefs();
            ActiveControl = apply;
        }
    }
}
