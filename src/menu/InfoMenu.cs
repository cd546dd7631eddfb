/*
 * Builds the info page once: Back, a link image, the version line and six statistic lines stacked
 * below it. UpdateStatitic overwrites the six texts from the progress counters and from level
 * counts summed over all collections. ClickId turns the two click ids into OnBackClick and
 * OnFacebookClick. The arrow keys only move the highlight between Back and the link image.
 */
using System;
using DiamondCaves.gameEngine;
using DiamondCaves.menu.menuHelper;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DiamondCaves.menu
{
    /// <summary>
    /// The info page: the game's version, the player's statistics kept in progress and the web
    /// link. UpdateStatitic reads the statistics again each time the page opens.
    /// </summary>
    internal class InfoMenu : dcMenu
    {
        internal static InfoMenu myInfoMenu;

        private const int click_back = 0;
        /// <summary>
        /// The ids are matched in ClickId; the labels get -1.
        /// </summary>
        private const int click_facebook = 1;

        private readonly dcLabelImage back;
        private readonly dcImage facebook;

        /// <summary>
        /// One line each: total score, time played, levels won of played, gems, keys, dynamite
        /// used.
        /// </summary>
        internal readonly dcLabel[] statistic;

        internal event EventHandler<dcEvent> OnBackClick;
        internal event EventHandler<dcEvent> OnFacebookClick;

        internal InfoMenu(GraphicsDevice gfd)
            : base(gfd, true, true, true, false, false, TransferType.left, TransferType.left)
        {
            back = new dcLabelImage(click_back, new Vector2(dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcImage.ImageType.backLeft, dcControl.ControlAlign.leftTop, dcXnaGameBase.myLocalizer.GetString("Menu_back"));
            fControls.Add(back);

            // Bottom-right alignment puts the image's corner 10 scaled units plus the safe area in
            // from the screen corner.
            facebook = new dcImage(click_facebook, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor10 - dcXnaGameBase.mySystemSettings.SafeAreaHorizontal,
                dcXnaGameBase.height - dcXnaScaler.Factor10 - dcXnaGameBase.mySystemSettings.SafeAreaVertical), dcImage.ImageType.facebook, dcControl.ControlAlign.rightBottom);
            fControls.Add(facebook);

            // For parts 1, 2 and 3, this reads "<Info_Version> 1.2.3".
            dcLabel version = new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                string.Format("{0} {1}.{2}.{3}", dcXnaGameBase.myLocalizer.GetString("Info_Version"), dcXnaGameBase.version1, dcXnaGameBase.version2, dcXnaGameBase.version3),
                dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(version);

            // The lines stand one below the other, each placed under the one before.
            statistic = new dcLabel[6];
            // The first line starts 30 scaled units below the version label.
            int y = version.Rect.Bottom + dcXnaScaler.Factor30;
            for (int i = 0; i < statistic.Length; i++)
            {
                // The text "M" gives each label a text height, so Rect.Bottom can space the next
                // line before UpdateStatitic sets the real text.
                statistic[i] = new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, y), "M", dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.small);
                fControls.Add(statistic[i]);
                // Each line begins 10 scaled units below the bottom of the one before.
                y = statistic[i].Rect.Bottom + dcXnaScaler.Factor10;
            }
        }

        /// <summary>
        /// Totals over all of the player's games: the counters progress keeps, and the levels won
        /// and played in all collections.
        /// </summary>
        internal void UpdateStatitic()
        {
            Collections stats = dcXnaGameBase.myProgress.myXmlCollections;

            int won = 0;
            int played = 0;
            // Won and played counts add the main and bonus groups of every collection.
            foreach (dcCollection c in dcXnaGameBase.myCollections)
            {
                won += c.MainGroup.LevelsWon + c.BonusGroup.LevelsWon;
                played += c.MainGroup.LevelsPlayed + c.BonusGroup.LevelsPlayed;
            }

            statistic[0].Text = string.Format("{0}: {1}", dcXnaGameBase.myLocalizer.GetString("Menu_TotalScore"), stats.Score);
            // Hours do not wrap: 3725 seconds shows 1:02:05, and 90000 shows 25:00:00.
            statistic[1].Text = string.Format("{0}: {1}:{2:00}:{3:00}", dcXnaGameBase.myLocalizer.GetString("Info_TimePlayed"),
                stats.SecondsPlayed / 3600, stats.SecondsPlayed / 60 % 60, stats.SecondsPlayed % 60);
            statistic[2].Text = string.Format("{0}: {1} / {2}", dcXnaGameBase.myLocalizer.GetString("Info_Levels"), won, played);
            // The gem count adds five collected counters, and the key count below adds six.
            statistic[3].Text = string.Format("{0}: {1}", dcXnaGameBase.myLocalizer.GetString("Info_Gems"),
                stats.EmeraldCollected + stats.RubyCollected + stats.DiamondCollected + stats.PearlCollected + stats.CrystalCollected);
            statistic[4].Text = string.Format("{0}: {1}", dcXnaGameBase.myLocalizer.GetString("Info_Keys"),
                stats.RedKeyCollected + stats.GreenKeyCollected + stats.BlueKeyCollected + stats.YellowKeyCollected + stats.WhiteKeyCollected + stats.SkullKeyCollected);
            statistic[5].Text = string.Format("{0}: {1}", dcXnaGameBase.myLocalizer.GetString("Info_Dynamite"), stats.DynamiteUsed);
        }

        protected override void DrawMenuBefore(bool background)
        {
        }

        protected override void DrawMenuAfter(bool background)
        {
        }

        /// <summary>
        /// Returns true for both known ids even with no handler attached, and false otherwise.
        /// </summary>
        internal override bool ClickId(int id, object tag)
        {
            switch (id)
            {
                case click_back:
                    OnBackClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
                case click_facebook:
                    OnFacebookClick?.Invoke(this, dcEvent.withoutTouch);
                    return true;
                default:
                    return false;
            }
        }

        internal override void Drag(int x, int y, int deltax, int deltay) { }
        internal override void DragEnd(int x, int y, int deltax, int deltay) { }
        internal override void Scroll(int x, int y, int delta) { }

        /// <summary>
        /// Back sits top left and the web link bottom right; every direction moves between them.
        /// </summary>
        internal override void KeyMenuUp()
        {
            ActiveControl = back;
        }

        internal override void KeyMenuDown()
        {
            ActiveControl = facebook;
        }

        internal override void KeyMenuLeft()
        {
            ActiveControl = back;
        }

        internal override void KeyMenuRight()
        {
            ActiveControl = facebook;
        }

        /// <summary>
        /// parentMenu is ignored; the highlight always starts on Back.
        /// </summary>
        internal override void Activate(dcMenu parentMenu)
        {
            ActiveControl = back;
        }
    }
}
