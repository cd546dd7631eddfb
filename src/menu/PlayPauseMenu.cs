/*
 * Shows a side panel for paused play with continue, restart, settings and quit entries, drawn over
 * a translucent tint with a white right border. Clicks reach ClickId, and the gamepad back button
 * is checked in Update; both only raise the matching event, so subscribers decide what happens
 * next. Up and down keys step through the fixed order continue, restart, settings, quit. Activate
 * moves focus to continue, and LeftOffset gives a negative horizontal shift while the menu is
 * appearing or disappearing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DiamondCaves.menu.menuHelper;
using DiamondCaves.gameEngine;

namespace DiamondCaves.menu
{
    class PlayPauseMenu : dcMenu
    {
        internal static PlayPauseMenu myPlayPauseMenu;
        /// <summary>
        /// Panel width in pixels, using the same formula as the width passed to the base
        /// constructor; each construction overwrites it.
        /// </summary>
        internal static int PauseWidth;

        /// <summary>
        /// Ids given to the controls and matched in ClickId and in key navigation, so they must
        /// stay distinct.
        /// </summary>
        const Int32 click_back = 0;
        const Int32 click_restart = 1;
        const Int32 click_quit = 2;
        internal const Int32 click_settings = 3;

        Rectangle borderRect;

        readonly dcLabelImage back;
        readonly dcLabelImage restart;
        readonly dcLabelImage settings;
        readonly dcLabelImage quit;

        internal event EventHandler<dcEvent> OnBackClick;
        internal event EventHandler<dcEvent> OnRestartClick;
        internal event EventHandler<dcEvent> OnQuitClick;        
        internal event EventHandler<dcEvent> OnSettingsClick;


        internal const float menuWidth = 110f;

        /// <summary>
        /// Half of the unscaled width plus horizontal safe area, truncated; with a zero safe area
        /// this is 55.
        /// </summary>
        internal static Int32 menuWidthDiv2int;
        internal int LeftOffset
        {
            get
            {
                // Example: appearing with statusCounter 5 gives -5 * Factor4; disappearing gives
                // -15 * Factor4 at counter 0 and 0 at counter 15.
                switch (status)
                {
                    case MenuStatus.appearing:
                        return -statusCounter * dcXnaScaler.Factor4;
                    case MenuStatus.disappearing:
                        return -(15 - statusCounter) * dcXnaScaler.Factor4;
                    default:
                        return 0;
                }
            }
        }


        internal PlayPauseMenu(GraphicsDevice gfd)
            : base(gfd, (Int32)(dcXnaScaler.Factor * (menuWidth + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal)), dcXnaGameBase.myGfx.GetDisplayHeight())
        {
            PauseWidth = (Int32)(dcXnaScaler.Factor * (menuWidth + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal));

            // Each control's x is the scaled half width shifted right by SafeAreaHorizontal; with
            // Factor 2 and safe area 10 that is 120 + 10 = 130.
            float menuWidthDiv2 = (menuWidth + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal) / 2f;
            menuWidthDiv2int = (Int32)menuWidthDiv2;
            back = new dcLabelImage(click_back, new Vector2(
                        (Int32)(menuWidthDiv2 * dcXnaScaler.Factor) + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, (Int32)(100 * dcXnaScaler.Factor)), 
                dcImage.ImageType.play, dcControl.ControlAlign.centerTop, dcXnaGameBase.myLocalizer.GetString("PlayPauseMenu_Continue"));
            fControls.Add(back);

            restart = new dcLabelImage(click_restart, new Vector2(
                        (Int32)(menuWidthDiv2 * dcXnaScaler.Factor) + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, (Int32)(220 * dcXnaScaler.Factor)),
                dcImage.ImageType.restart, dcControl.ControlAlign.centerTop, dcXnaGameBase.myLocalizer.GetString("PlayPauseMenu_Restart"));
            fControls.Add(restart);

            settings = new dcLabelImage(click_settings, new Vector2(
                        (Int32)(menuWidthDiv2 * dcXnaScaler.Factor) + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, (Int32)(300 * dcXnaScaler.Factor)),
                dcImage.ImageType.settings, dcControl.ControlAlign.centerTop, dcXnaGameBase.myLocalizer.GetString("PlayPauseMenu_Settings"));
            fControls.Add(settings);

            // Unlike the other entries at fixed scaled heights of 100, 220 and 300, quit is
            // anchored by its bottom, above the display bottom by Factor25 plus the vertical safe
            // area.
            quit = new dcLabelImage(click_quit, new Vector2(
                        (Int32)(menuWidthDiv2 * dcXnaScaler.Factor) + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal,
                        dcXnaGameBase.myGfx.GetDisplayHeight() - dcXnaScaler.Factor25 - dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcImage.ImageType.backLeft, dcControl.ControlAlign.centerBottom, dcXnaGameBase.myLocalizer.GetString("PlayPauseMenu_Quit"));
            fControls.Add(quit);

            // One-pixel column on the panel's rightmost pixel, spanning the full display height.
            borderRect = new Rectangle(PauseWidth - 1, 0, 1, dcXnaGameBase.myGfx.GetDisplayHeight());
        }

        internal override void Update(bool background)
        {
            // The back button raises the same event as the continue entry, and base Update still
            // runs afterwards.
            if (dcXnaGameBase.myInput.BackGamePadPressedMenu())
            {
                OnBackClick?.Invoke(this, dcEvent.withoutTouch);
            }


            base.Update(background);
        }

        protected override void DrawMenuBefore(bool background)
        {
            // Fills the render area with the white texture tinted to a dark red at alpha 128,
            // drawn before the controls.
            dcXnaGameBase.spriteBatch.Draw(dcXnaGameBase.myGfx.bitmapWhite.texture, fRenderRect,
                                                     dcXnaGameBase.myGfx.bitmapWhite.rect, new Color(70, 50, 50, 128));
        }

        protected override void DrawMenuAfter(bool background)
        {
            // Drawn after the controls, so the border sits on top of them.
            dcXnaGameBase.spriteBatch.Draw(dcXnaGameBase.myGfx.bitmapWhite.texture, borderRect,
                                                     dcXnaGameBase.myGfx.bitmapWhite.rect, Color.White);

        }

        /// <summary>
        /// Returns false for every id, including unknown ones; each event fires only when it has
        /// subscribers.
        /// </summary>
        internal override Boolean ClickId(Int32 id, Object tag)
        {
            switch (id)
            {
                case click_back:
                    OnBackClick?.Invoke(this, dcEvent.withoutTouch);
                    return false;
                case click_restart:
                    OnRestartClick?.Invoke(this, dcEvent.withoutTouch);
                    return false;
                case click_quit:
                    OnQuitClick?.Invoke(this, dcEvent.withoutTouch);
                    return false;
                case click_settings:
                    OnSettingsClick?.Invoke(this, dcEvent.withoutTouch);
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Dragging and scrolling have no effect on this menu.
        /// </summary>
        internal override void Drag(Int32 x, Int32 y, Int32 deltax, Int32 deltay) { }
        internal override void DragEnd(Int32 x, Int32 y, Int32 deltax, Int32 deltay) { }
        internal override void Scroll(Int32 x, Int32 y, Int32 delta) { }

        /// <summary>
        /// Moves focus one step toward continue; at continue, or with an unknown id, focus stays
        /// put and does not wrap.
        /// </summary>
        internal override void KeyMenuUp()
        {
            if (fActiveControl != null)
            {
                switch (fActiveControl.Id)
                {
                    default:
                        break;
                    case click_quit:
                        this.ActiveControl = settings;
                        break;
                    case click_settings:
                        this.ActiveControl = restart;
                        break;
                    case click_restart:
                        this.ActiveControl = back;
                        break;
                }
            }
        }
        /// <summary>
        /// Moves focus one step toward quit and stops there without wrapping.
        /// </summary>
        internal override void KeyMenuDown()
        {
            if (fActiveControl != null)
            {
                switch (fActiveControl.Id)
                {
                    default:
                        break;
                    case click_back:
                        this.ActiveControl = restart;
                        break;
                    case click_restart:
                        this.ActiveControl = settings;
                        break;
                    case click_settings:
                        this.ActiveControl = quit;
                        break;
                }
            }
        }
        /// <summary>
        /// Left and right change nothing for any control.
        /// </summary>
        internal override void KeyMenuLeft()
        {
            if (fActiveControl != null)
            {
                switch (fActiveControl.Id)
                {
                    default:
                        break;
                }
            }
        }
        internal override void KeyMenuRight()
        {
            if (fActiveControl != null)
            {
                switch (fActiveControl.Id)
                {
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Every activation puts focus on continue; parentMenu is ignored and the base Activate is
        /// not called.
        /// </summary>
        internal override void Activate(dcMenu parentMenu)
        {
            ActiveControl = back;
        }
    }
}
