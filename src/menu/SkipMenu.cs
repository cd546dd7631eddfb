using System;
using DiamondCaves.gameEngine;
using DiamondCaves.menu.menuHelper;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DiamondCaves.menu
{
    /// <summary>
    /// Skipping a level: it costs SkipCost extras, which dcXnaGameBase takes on OnSkipClick.
    /// With fewer extras the skip button is hidden and a line says so; Buy (only where extras can
    /// be bought) opens the extras shop. Back returns to prevMenu.
    /// </summary>
    internal class SkipMenu : dcMenu
    {
        internal static SkipMenu mySkipMenu;

        /// <summary>
        /// Extras a skip costs; dcXnaGameBase takes the same 5 from the pending extras.
        /// </summary>
        private const int SkipCost = 5;

        private const int click_back = 0;
        internal const int click_skip = 1;
        private const int click_buy = 2;

        private readonly dcLabelImage back;
        private readonly dcLabel title;
        private readonly dcLabel extraText;
        private readonly dcLabelImage skip;
        private readonly dcLabel notEnough;
        private readonly dcLabelImage buy;

        private dcLevel level;

        /// <summary>
        /// The menu that opened this one (the level start page or the play menu), and where Back
        /// returns to.
        /// </summary>
        internal dcMenu prevMenu;

        internal event EventHandler<dcEvent> OnBackClick;
        internal event EventHandler<dcLevelEvent> OnSkipClick;
        internal event EventHandler<dcEvent> OnBuyClick;

        internal SkipMenu(GraphicsDevice gfd)
            : base(gfd, true, true, true, false, false, TransferType.right, TransferType.right)
        {
            back = new dcLabelImage(click_back, new Vector2(dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcImage.ImageType.backLeft, dcControl.ControlAlign.leftTop, dcXnaGameBase.myLocalizer.GetString("Menu_back"));
            fControls.Add(back);

            // The extras the player has, in the corner where LevelgroupMenu shows them.
            fControls.Add(new dcImage(-1, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor10 - dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor20 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcImage.ImageType.extra, dcControl.ControlAlign.rightCenter));
            extraText = new dcLabel(-1, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor20 - dcXnaGameBase.myGfx.ExtraImage.width - dcXnaGameBase.mySystemSettings.SafeAreaHorizontal,
                dcXnaScaler.Factor * 18 + dcXnaGameBase.mySystemSettings.SafeAreaVertical), string.Empty,
                dcControl.ControlAlign.rightCenter, dcXnaGfx.FontSize.small);
            fControls.Add(extraText);

            title = new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, (int)(100 * dcXnaScaler.Factor)), string.Empty, dcControl.ControlAlign.center, dcXnaGfx.FontSize.big);
            fControls.Add(title);
            dcLabel text = new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, (int)(150 * dcXnaScaler.Factor)), dcXnaGameBase.myLocalizer.GetString("SkipMenu_Text"),
                dcControl.ControlAlign.center, dcXnaGfx.FontSize.small);
            fControls.Add(text);

            skip = new dcLabelImage(click_skip, new Vector2(dcXnaGameBase.widthDiv2, (int)(200 * dcXnaScaler.Factor)), dcImage.ImageType.skip, dcControl.ControlAlign.centerTop,
                dcXnaGameBase.myLocalizer.GetString("Menu_Skip"));
            fControls.Add(skip);
            notEnough = new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, (int)(220 * dcXnaScaler.Factor)), dcXnaGameBase.myLocalizer.GetString("SkipMenu_NotEnough"),
                dcControl.ControlAlign.center, dcXnaGfx.FontSize.small);
            fControls.Add(notEnough);

            buy = new dcLabelImage(click_buy, new Vector2(dcXnaGameBase.widthDiv2, (int)(300 * dcXnaScaler.Factor)), dcImage.ImageType.extra, dcControl.ControlAlign.centerTop,
                dcXnaGameBase.myLocalizer.GetString("BuyMenu_Buy"));
            buy.Visible = dcXnaGameBase.mySystemSettings.BuyExtras;
            fControls.Add(buy);
        }

        /// <summary>
        /// Whether a level may be skipped: a level of a main group, neither won nor skipped yet. A
        /// bonus level opens by yin-yangs, so skipping it would open nothing.
        /// </summary>
        internal static bool CanSkip(dcLevel lvl)
        {
            return lvl != null && lvl.Owner != null && !lvl.Owner.IsBonus && lvl.Won == 0 && !lvl.Skipped;
        }

        /// <summary>
        /// Called before each showing with the level to skip and the logo settings of the way in.
        /// </summary>
        internal void Init(dcMenu prevMenu, dcLevel lvl, bool displayLogo, bool logoFadeIn, bool logoFadeOut)
        {
            this.prevMenu = prevMenu;
            level = lvl;
            DisplayLogo = displayLogo;
            fLogoFadeIn = logoFadeIn;
            fLogoFadeOut = logoFadeOut;
            title.Text = string.Format("{0}{1} {2}", lvl.Owner.IsBonus ? dcXnaGameBase.myLocalizer.GetString("LvlGrpMenu_Bonus") + " " : string.Empty,
                dcXnaGameBase.myLocalizer.GetString("Menu_Level"), lvl.LevelIndex + 1);
            RefreshExtras();
        }

        /// <summary>
        /// Shows the extras held; the skip button only while they pay for a skip.
        /// </summary>
        internal void RefreshExtras()
        {
            extraText.Text = dcXnaGameBase.ExtraCount.ToString();
            skip.Visible = dcXnaGameBase.ExtraCount >= SkipCost;
            notEnough.Visible = !skip.Visible;
            if ((fActiveControl != null) && !fActiveControl.Visible)
            {
                Activate(prevMenu);
            }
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
                case click_back:
                    OnBackClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
                case click_skip:
                    // Checked again here, as a key select reaches this without the button.
                    if (dcXnaGameBase.ExtraCount >= SkipCost)
                    {
                        OnSkipClick?.Invoke(this, new dcLevelEvent(level));
                    }
                    return true;
                case click_buy:
                    OnBuyClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
                default:
                    return false;
            }
        }

        internal override void Drag(int x, int y, int deltax, int deltay) { }
        internal override void DragEnd(int x, int y, int deltax, int deltay) { }
        internal override void Scroll(int x, int y, int delta) { }
        internal override void KeyMenuLeft() { }
        internal override void KeyMenuRight() { }

        /// <summary>
        /// Up and down walk back, skip and buy, passing over hidden ones.
        /// </summary>
        internal override void KeyMenuUp()
        {
            if (fActiveControl == buy && skip.Visible)
            {
                ActiveControl = skip;
            }
            else
            {
                ActiveControl = back;
            }
        }

        internal override void KeyMenuDown()
        {
            if (fActiveControl == back && skip.Visible)
            {
                ActiveControl = skip;
            }
            else if (buy.Visible)
            {
                ActiveControl = buy;
            }
        }

        internal override void Activate(dcMenu parentMenu)
        {
            ActiveControl = skip.Visible ? skip : (buy.Visible ? buy : back);
        }
    }
}
