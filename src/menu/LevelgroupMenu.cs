/*
 * Shows the levels of one collection for selection. Main levels sit on pages of two rows of five
 * controls, up to eight pages and 80 controls, and bonus levels on pages of five, up to four pages
 * and 20 controls. All controls are built once in the constructor and bound to level data when
 * Collection is assigned, which resets paging and then calls ResetBought. A page change is a
 * horizontal slide: Inc/Dec*Page pick a direction and a per-frame step, Update moves the controls
 * each frame until they have travelled one screen width, and New*Index settles the new page. Drag,
 * DragEnd, Scroll, the edge arrow strips and the Key* handlers all start or steer that slide, and
 * the Key* handlers also move focus. ClickId records the chosen group and level and raises events,
 * offering a purchase instead of play for levels outside the unbought range.
 */
namespace DiamondCaves.menu
{
    using System;
    using System.Linq;
    using System.Text;
    using DiamondCaves.gameEngine;
    using DiamondCaves.menu.menuHelper;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    /// <summary>
    /// Level controls are never added or removed after construction; pages are switched only by
    /// changing the controls' Visible flags and X positions, while texts, level bindings and focus
    /// are updated in place.
    /// </summary>
    internal class LevelgroupMenu : dcMenu
    {
        internal static LevelgroupMenu myLevelgroupMenu;

        /// <summary>
        /// Main levels per page, two rows of five. Dividing a level index by this gives its page,
        /// e.g. level 23 is on page 2, which is main3.
        /// </summary>
        private const int LevelsPerPage = 10;

        /// <summary>
        /// Bonus levels per page. It also serves as the row width of a main page when an index is
        /// split into row and column, and BonusPerPage - 1 is the last column in the arrow-key
        /// handlers.
        /// </summary>
        private const int BonusPerPage = 5;

        /// <summary>
        /// Collection currently shown. It is null until the Collection setter first runs, and
        /// RefreshData, ResetBought, RefreshLeaderboard, the page increments and the level clicks
        /// read it without a check, so it must be set before they are used.
        /// </summary>
        private dcCollection myCollection;
        /// <summary>
        /// Purchase state cached by ResetBought. While it is false, a click plays only main indices
        /// 0–3 and bonus index 0, and other playable levels raise OnBuyGroupClick.
        /// </summary>
        private bool isColBought;

        /// <summary>
        /// Ids routed through ClickId. Ids 3 to 6 are also the ids given to the clickable arrow
        /// strips built for non-touch input.
        /// </summary>
        private const int click_back = 0;
        private const int click_highscore = 1;
        private const int click_extra = 2;
        private const int click_level_inc = 3;
        private const int click_level_dec = 4;
        private const int click_bonus_inc = 5;
        private const int click_bonus_dec = 6;

        /// <summary>
        /// Main level controls get id click_level + overall index (100–179) and bonus controls
        /// click_bonus + index (200–219), so ClickId gets the index back by subtraction.
        /// </summary>
        private const int click_level = 100;
        private const int click_bonus = 200;

        private int mainPageIndex;
        /// <summary>
        /// Slide direction of a strip. With higher the controls move left (negative steps) to
        /// reveal the next page, with lower they move right to reveal the previous page, and none
        /// means the strip is settled.
        /// </summary>
        private enum MoveStatus { none, lower, higher };
        private MoveStatus mainStatus;
        /// <summary>
        /// Pixels the main controls have moved in the current slide. Update ends the slide once its
        /// absolute value reaches the screen width.
        /// </summary>
        private int mainOffset;
        /// <summary>
        /// Pixels added to every main control's X on each Update while sliding. It is negative for
        /// higher and positive for lower, and it is zeroed after each frame while a drag holds the
        /// strip.
        /// </summary>
        private int mainStep;
        /// <summary>
        /// Strongest drag delta seen in the direction of the current main slide. DragEnd turns it
        /// into the step that finishes the slide.
        /// </summary>
        private int mainMaxDelta;
        /// <summary>
        /// Y coordinate where the current drag began. Drag compares it with the row bounds to
        /// choose the main or the bonus strip for the whole gesture.
        /// </summary>
        private int starty;

        private int bonusPageIndex;
        private MoveStatus bonusStatus;
        private int bonusOffset;
        private int bonusStep;
        private int bonusMaxDelta;
        /// <summary>
        /// Shared by both strips. It is set on the first Drag call of a gesture and cleared by
        /// DragEnd or whenever New*Index settles a page.
        /// </summary>
        private bool dragging;

        /// <summary>
        /// Top of the bonus heading label. Scroll sends wheel input at points above it to the main
        /// strip.
        /// </summary>
        private readonly int bonusLine;

        private readonly dcLabelImage back;
        private dcLabel worldRecord;
        private dcImage world;
        private dcLabel rank;

        private readonly dcImage extra;
        private dcLabel extraText;

        private readonly dcImage yingYang;
        private dcLabel yingYangs;
        private readonly dcImage starsMain;
        private dcLabel starsMainTxt;
        private readonly dcImage starsBonus;
        private dcLabel starsBonusTxt;

        /// <summary>
        /// One array per main page, indexed [row, column]. main1 holds levels 0–9, main2 levels
        /// 10–19, and so on up to main8 for levels 70–79.
        /// </summary>
        private readonly dcLevelCtrl[,] main1, main2, main3, main4, main5, main6, main7, main8;
        /// <summary>
        /// One array per bonus page of five. bonus1 holds bonus levels 0–4, and so on up to bonus4
        /// for levels 15–19.
        /// </summary>
        private readonly dcLevelCtrl[] bonus1, bonus2, bonus3, bonus4;

        /// <summary>
        /// Set only by a level click in ClickId and cleared at the start of every click.
        /// SelectedLevel, NextLevelAvailable and GotoNextLevel read the pair.
        /// </summary>
        private dcLevelgroup selectedGroup;
        private int selectedLevelIndex;

        /// <summary>
        /// Page indicators. DotCount follows the collection size, and ActiveDot follows the settled
        /// page.
        /// </summary>
        private dcDotDisplay levelDots, bonusDots;
        /// <summary>
        /// Arrow strips at the left and right screen edges for each strip, created only without
        /// touch input; they stay null under touch input.
        /// </summary>
        private dcRectCtrl leftRectMain, leftRect2Main, rightRectMain, rightRect2Main;
        private dcRectCtrl leftRectBonus, leftRect2Bonus, rightRectBonus, rightRect2Bonus;

        /// <summary>
        /// These events are raised directly from ClickId and GotoNextLevel without a null check, so
        /// a handler must be attached to each before the menu handles input.
        /// </summary>
        internal event EventHandler<dcEvent> OnBackClick;
        internal event EventHandler<dcEvent> OnLevelClick;
        internal event EventHandler<dcEvent> OnBuyClick;
        internal event EventHandler<dcEvent> OnBuyGroupClick;
        internal event EventHandler<dcEvent> OnHighscoreClick;

        //-------------------------------------------------------
        internal LevelgroupMenu(GraphicsDevice gfd)
            : base(gfd, true, true, true, false, false, TransferType.none, TransferType.none)
        {
            // Back button at the top left, inset by the safe-area margins like the other edge
            // controls.
            back = new dcLabelImage(click_back, new Vector2(dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                    dcImage.ImageType.backUp, dcControl.ControlAlign.leftTop, dcXnaGameBase.myLocalizer.GetString("Menu_back"));
            fControls.Add(back);

            // The extra image and its count label share click_extra, so a click on either raises
            // OnBuyClick. The label is placed Factor20 plus the image width in from the right
            // edge, just left of the image.
            extra = new dcImage(click_extra, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor10 - dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor20 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcImage.ImageType.extra, dcControl.ControlAlign.rightCenter);
            fControls.Add(extra);
            extraText = new dcLabel(click_extra, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor20 - dcXnaGameBase.myGfx.ExtraImage.width, dcXnaScaler.Factor * 18 + dcXnaGameBase.mySystemSettings.SafeAreaVertical), string.Empty,
                dcControl.ControlAlign.rightCenter, dcXnaGfx.FontSize.small);
            fControls.Add(extraText);

            // All eight main pages and four bonus pages are allocated whatever the collection
            // size; the size only decides which pages are bound, refreshed and moved later.
            main1 = new dcLevelCtrl[2,5];
            main2 = new dcLevelCtrl[2, 5];
            main3 = new dcLevelCtrl[2, 5];
            main4 = new dcLevelCtrl[2, 5];
            main5 = new dcLevelCtrl[2, 5];
            main6 = new dcLevelCtrl[2, 5];
            main7 = new dcLevelCtrl[2, 5];
            main8 = new dcLevelCtrl[2, 5];
            bonus1 = new dcLevelCtrl[5];
            bonus2 = new dcLevelCtrl[5];
            bonus3 = new dcLevelCtrl[5];
            bonus4 = new dcLevelCtrl[5];

            // Creates the 80 main controls in index order. i / 10 picks the page, (i % 10) / 5 the
            // row and i % 5 the column, e.g. i = 37 lands in main4[1, 2] with id 137. The last two
            // arguments are that column and row.
            for (int i = 0; i < 80; i++)
            {
                if (i < 5)
                {
                    main1[0, i] = new dcLevelCtrl(click_level + i, i, false, i, 0);
                    fControls.Add(main1[0, i]);
                }
                else if (i < 10)
                {
                    main1[1, i - 5] = new dcLevelCtrl(click_level + i, i, false, i - 5, 1);
                    fControls.Add(main1[1, i - 5]);
                }
                else if (i < 15)
                {
                    main2[0, i - 10] = new dcLevelCtrl(click_level + i, i, false, i - 10, 0);
                    fControls.Add(main2[0, i - 10]);
                }
                else if (i < 20)
                {
                    main2[1, i - 15] = new dcLevelCtrl(click_level + i, i, false, i - 15, 1);
                    fControls.Add(main2[1, i - 15]);
                }
                else if (i < 25)
                {
                    main3[0, i - 20] = new dcLevelCtrl(click_level + i, i, false, i - 20, 0);
                    fControls.Add(main3[0, i - 20]);
                }
                else if (i < 30)
                {
                    main3[1, i - 25] = new dcLevelCtrl(click_level + i, i, false, i - 25, 1);
                    fControls.Add(main3[1, i - 25]);
                }
                else if (i < 35)
                {
                    main4[0, i - 30] = new dcLevelCtrl(click_level + i, i, false, i - 30, 0);
                    fControls.Add(main4[0, i - 30]);
                }
                else if (i < 40)
                {
                    main4[1, i - 35] = new dcLevelCtrl(click_level + i, i, false, i - 35, 1);
                    fControls.Add(main4[1, i - 35]);
                }
                else if (i < 45)
                {
                    main5[0, i - 40] = new dcLevelCtrl(click_level + i, i, false, i - 40, 0);
                    fControls.Add(main5[0, i - 40]);
                }
                else if (i < 50)
                {
                    main5[1, i - 45] = new dcLevelCtrl(click_level + i, i, false, i - 45, 1);
                    fControls.Add(main5[1, i - 45]);
                }
                else if (i < 55)
                {
                    main6[0, i - 50] = new dcLevelCtrl(click_level + i, i, false, i - 50, 0);
                    fControls.Add(main6[0, i - 50]);
                }
                else if (i < 60)
                {
                    main6[1, i - 55] = new dcLevelCtrl(click_level + i, i, false, i - 55, 1);
                    fControls.Add(main6[1, i - 55]);
                }
                else if (i < 65)
                {
                    main7[0, i - 60] = new dcLevelCtrl(click_level + i, i, false, i - 60, 0);
                    fControls.Add(main7[0, i - 60]);
                }
                else if (i < 70)
                {
                    main7[1, i - 65] = new dcLevelCtrl(click_level + i, i, false, i - 65, 1);
                    fControls.Add(main7[1, i - 65]);
                }
                else if (i < 75)
                {
                    main8[0, i - 70] = new dcLevelCtrl(click_level + i, i, false, i - 70, 0);
                    fControls.Add(main8[0, i - 70]);
                }
                else if (i < 80)
                {
                    main8[1, i - 75] = new dcLevelCtrl(click_level + i, i, false, i - 75, 1);
                    fControls.Add(main8[1, i - 75]);
                }
            }
            mainStatus = MoveStatus.none;

            // Dots centred under the second row of main1. They start at four and keep that count
            // until the Collection setter sets the real number.
            levelDots = new dcDotDisplay(-1, new Vector2(dcXnaGameBase.widthDiv2, main1[1, 0].Rect.Bottom + dcXnaScaler.Factor2), 4, 0, dcControl.ControlAlign.centerTop);
            fControls.Add(levelDots);

            // Creates the 20 bonus controls, five per page, with ids 200–219; e.g. i = 12 becomes
            // bonus3[2] with id 212.
            for (int i = 0; i < 20; i++)
            {
                if (i < 5)
                {
                    bonus1[i] = new dcLevelCtrl(click_bonus + i, i, true, i, 0);
                    fControls.Add(bonus1[i]);
                }
                else if (i < 10)
                {
                    bonus2[i - 5] = new dcLevelCtrl(click_bonus + i, i, true, i - 5, 1);
                    fControls.Add(bonus2[i - 5]);
                }
                else if (i < 15)
                {
                    bonus3[i - 10] = new dcLevelCtrl(click_bonus + i, i, true, i - 10, 1);
                    fControls.Add(bonus3[i - 10]);
                }
                else if (i < 20)
                {
                    bonus4[i - 15] = new dcLevelCtrl(click_bonus + i, i, true, i - 15, 1);
                    fControls.Add(bonus4[i - 15]);
                }
            }
            bonusStatus = MoveStatus.none;

            // Bonus dots go just below the bonus row and start at two until a collection is
            // assigned.
            bonusDots = new dcDotDisplay(-1, new Vector2(dcXnaGameBase.widthDiv2, bonus1[0].Rect.Bottom + dcXnaScaler.Factor2), 2, 0, dcControl.ControlAlign.centerTop);
            fControls.Add(bonusDots);

            // The record label shows the connecting text until RefreshLeaderboard replaces it. The
            // label, the world icon and the rank label all share click_highscore, so a click on
            // any of them raises OnHighscoreClick.
            worldRecord = new dcLabel(click_highscore, new Vector2(dcXnaGameBase.widthDiv2, dcXnaScaler.Factor30 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcXnaGameBase.myLocalizer.GetString("Connecting"), dcControl.ControlAlign.center, dcXnaGfx.FontSize.big);
            fControls.Add(worldRecord);
            world = new dcImage(click_highscore, new Vector2(dcXnaGameBase.widthDiv2, dcXnaScaler.Factor35 + dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcImage.ImageType.world, dcControl.ControlAlign.rightCenter);
            fControls.Add(world);
            rank = new dcLabel(click_highscore, new Vector2(dcXnaGameBase.widthDiv2, (int)(2 * dcXnaScaler.Factor30 + dcXnaGameBase.mySystemSettings.SafeAreaVertical)),
                string.Empty, dcControl.ControlAlign.center, dcXnaGfx.FontSize.big);
            fControls.Add(rank);

            // Headings are placed from the bottom of the screen. The main heading is three steps
            // of (control height + Factor30) up and the bonus heading one step up, allowing for
            // the vertical safe-area margin.
            fControls.Add(new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, dcXnaGameBase.height - 3 * (dcLevelCtrl.LevelCtrlHeight + dcXnaScaler.Factor30) - dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcXnaGameBase.myLocalizer.GetString("LvlGrpMenu_Levelgroup"), dcControl.ControlAlign.center, dcXnaGfx.FontSize.big));
            dcLabel lbl = new dcLabel(-1, new Vector2(dcXnaGameBase.widthDiv2, dcXnaGameBase.height - (dcLevelCtrl.LevelCtrlHeight + dcXnaScaler.Factor30) - dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcXnaGameBase.myLocalizer.GetString("LvlGrpMenu_Bonus"), dcControl.ControlAlign.center, dcXnaGfx.FontSize.big);
            fControls.Add(lbl);
            // Captured once, after the label has been laid out, so Scroll can split the screen
            // without recomputing the layout.
            bonusLine = lbl.Rect.Top;

            // The ying-yang counter sits at the left on the main heading's line, and the star
            // counters sit at the right on each heading's line. Their texts stay empty until
            // RefreshData or the Collection setter fills them.
            yingYang = new dcImage(-1, new Vector2(dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaGameBase.height - 3 * (dcLevelCtrl.LevelCtrlHeight + dcXnaScaler.Factor30) - dcXnaGameBase.mySystemSettings.SafeAreaVertical + 3 * dcXnaScaler.Factor),
                dcImage.ImageType.yingYang1, dcControl.ControlAlign.leftCenter);
            fControls.Add(yingYang);
            yingYangs = new dcLabel(-1, new Vector2(dcXnaScaler.Factor20 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal + dcXnaGameBase.myGfx.YingYang1Image.width, dcXnaGameBase.height - 3 * (dcLevelCtrl.LevelCtrlHeight + dcXnaScaler.Factor30) - dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                string.Empty, dcControl.ControlAlign.leftCenter, dcXnaGfx.FontSize.small);
            fControls.Add(yingYangs);

            starsMain = new dcImage(-1, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor10 - dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaGameBase.height - 3 * (dcLevelCtrl.LevelCtrlHeight + dcXnaScaler.Factor30) - dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcImage.ImageType.star1, dcControl.ControlAlign.rightCenter);
            fControls.Add(starsMain);
            starsMainTxt = new dcLabel(-1, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor20 - dcXnaGameBase.mySystemSettings.SafeAreaHorizontal - dcXnaGameBase.myGfx.Star1Image.width, dcXnaGameBase.height - 3 * (dcLevelCtrl.LevelCtrlHeight + dcXnaScaler.Factor30) - dcXnaGameBase.mySystemSettings.SafeAreaVertical),                
                string.Empty, dcControl.ControlAlign.rightCenter, dcXnaGfx.FontSize.small);
            fControls.Add(starsMainTxt);

            starsBonus = new dcImage(-1, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor10 - dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaGameBase.height - (dcLevelCtrl.LevelCtrlHeight + dcXnaScaler.Factor30) - dcXnaGameBase.mySystemSettings.SafeAreaVertical),
                dcImage.ImageType.star1, dcControl.ControlAlign.rightCenter);
            fControls.Add(starsBonus);
            starsBonusTxt = new dcLabel(-1, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor20 - dcXnaGameBase.mySystemSettings.SafeAreaHorizontal - dcXnaGameBase.myGfx.Star1Image.width, dcXnaGameBase.height - (dcLevelCtrl.LevelCtrlHeight + dcXnaScaler.Factor30) - dcXnaGameBase.mySystemSettings.SafeAreaVertical),                
                string.Empty, dcControl.ControlAlign.rightCenter, dcXnaGfx.FontSize.small);
            fControls.Add(starsBonusTxt);

            // Built only without touch input. The four clickable strips have ids 4, 3, 6 and 5,
            // which match click_level_dec, click_level_inc, click_bonus_dec and click_bonus_inc.
            // Each has a darker copy with id -1 that is added just before it.
            if (!dcXnaGameBase.myInput.UseTouch)
            {
                // Each main strip is Factor20 wide at a screen edge and spans from the top of
                // main1's first row to the bottom of its second row.
                leftRectMain = new dcRectCtrl(4, new Rectangle(0, main1[0, 0].Rect.Top, dcXnaScaler.Factor20, main1[1, 0].Rect.Bottom - main1[0, 0].Rect.Top), new Color(40, 40, 40, 40));
                leftRect2Main = new dcRectCtrl(-1, leftRectMain.Rect, new Color(0, 0, 0, 200));
                rightRectMain = new dcRectCtrl(3, new Rectangle(dcXnaGameBase.width - dcXnaScaler.Factor20, leftRectMain.Rect.Top, dcXnaScaler.Factor20, leftRectMain.Rect.Height), new Color(40, 40, 40, 40));
                rightRect2Main = new dcRectCtrl(-1, rightRectMain.Rect, new Color(0, 0, 0, 200));

                // The bonus strips cover only the single bonus row.
                leftRectBonus = new dcRectCtrl(6, new Rectangle(0, bonus1[0].Rect.Top, dcXnaScaler.Factor20, bonus1[0].Rect.Height), new Color(40, 40, 40, 40));
                leftRect2Bonus = new dcRectCtrl(-1, leftRectBonus.Rect, new Color(0, 0, 0, 200));
                rightRectBonus = new dcRectCtrl(5, new Rectangle(dcXnaGameBase.width - dcXnaScaler.Factor20, leftRectBonus.Rect.Top, dcXnaScaler.Factor20, leftRectBonus.Rect.Height), new Color(40, 40, 40, 40));
                rightRect2Bonus = new dcRectCtrl(-1, rightRectBonus.Rect, new Color(0, 0, 0, 200));

                fControls.Add(leftRect2Main);
                fControls.Add(leftRectMain);
                fControls.Add(rightRect2Main);
                fControls.Add(rightRectMain);

                fControls.Add(leftRect2Bonus);
                fControls.Add(leftRectBonus);
                fControls.Add(rightRect2Bonus);
                fControls.Add(rightRectBonus);
            }


            // Hidden until RefreshLeaderboard has a world record to place it beside.
            world.Visible = false;

            // Both strips start on page 0 with no slide running. myCollection is still null, which
            // these two calls never read.
            NewMainIndex(0);
            NewBonusIndex(0);
        }

        //-------------------------------------------------------
        internal void RefreshData()
        {
            // Refreshes texts only on the pages that exist for the collection size. Small uses
            // main1–2 and bonus1, medium adds main3–4 and bonus2, large adds main5–6 and bonus3,
            // and very large adds main7–8 and bonus4.
            for (int y = 0; y < 2; y++)
            {
                for (int i = 0; i < 5; i++)
                {
                    main1[y, i].RefreshText();
                    main2[y, i].RefreshText();

                    if (myCollection.CollectionSize == dcCollection.ColSize.medium || myCollection.CollectionSize == dcCollection.ColSize.large ||  myCollection.CollectionSize == dcCollection.ColSize.veryLarge)
                    {
                        main3[y, i].RefreshText();
                        main4[y, i].RefreshText();

                        if (myCollection.CollectionSize == dcCollection.ColSize.large || myCollection.CollectionSize == dcCollection.ColSize.veryLarge)
                        {
                            main5[y, i].RefreshText();
                            main6[y, i].RefreshText();

                            if (myCollection.CollectionSize == dcCollection.ColSize.veryLarge)
                            {
                                main7[y, i].RefreshText();
                                main8[y, i].RefreshText();
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < 5; i++)
            {
                bonus1[i].RefreshText();

                if (myCollection.CollectionSize == dcCollection.ColSize.medium || myCollection.CollectionSize == dcCollection.ColSize.large || myCollection.CollectionSize == dcCollection.ColSize.veryLarge)
                {
                    bonus2[i].RefreshText();

                    if (myCollection.CollectionSize == dcCollection.ColSize.large || myCollection.CollectionSize == dcCollection.ColSize.veryLarge)
                    {
                        bonus3[i].RefreshText();

                        if (myCollection.CollectionSize == dcCollection.ColSize.veryLarge)
                        {
                            bonus4[i].RefreshText();
                        }
                    }
                }
            }

            // Counters read won/possible, with three stars possible per level; e.g. 45 stars won
            // in a 40-level main group reads 45/120.
            yingYangs.Text = string.Format("{0}/{1}", myCollection.YingYangCount, myCollection.MainGroup.Count);
            starsMainTxt.Text = string.Format("{0}/{1}", myCollection.MainGroup.StarsWon, 3 * myCollection.MainGroup.Count);
            starsBonusTxt.Text = string.Format("{0}/{1}", myCollection.BonusGroup.StarsWon, 3 * myCollection.BonusGroup.Count);

            RefreshExtras();
        }

        //-------------------------------------------------------
        internal void RefreshExtras()
        {
            // Shows the global extra count. RefreshData calls this, and the Collection setter
            // repeats the same assignment inline.
            extraText.Text = dcXnaGameBase.ExtraCount.ToString();
        }

        //-------------------------------------------------------
        internal void RefreshLeaderboard()
        {
            // Record and rank are shown only for collections whose ID maps to a positive
            // leaderboard number; for any other collection the record label, world icon and rank
            // label are all hidden.
            if (dcXnaGameBase.myLeaderboard.Guid2Int(myCollection.ID) > 0)
            {
                switch (myCollection.LeaderboardError)
                {
                    // No result has arrived yet, so only the connecting text is shown.
                    case dcLeaderboard.LeaderboardError.none:
                        worldRecord.Text = dcXnaGameBase.myLocalizer.GetString("Connecting");
                        world.Visible = false;
                        rank.Text = string.Empty;

                        worldRecord.Visible = true;
                        rank.Visible = false;
                        break;
                    // The player has no score: the no-rank text is shown, plus the record line
                    // with its holder's name when a world record above zero exists.
                    case dcLeaderboard.LeaderboardError.NoScoreFound:
                        rank.Text = dcXnaGameBase.myLocalizer.GetString("Menu_noRank");
                        rank.Visible = true;

                        int hs = myCollection.LeaderboardHighScore;
                        if (hs > 0)
                        {
                            worldRecord.Text = string.Format("{0}: {1} ({2})", dcXnaGameBase.myLocalizer.GetString("Menu_Highscore"), hs, myCollection.LeaderboardHighscoreName);
                            // The world icon is right-aligned. Setting its X Factor10 left of the
                            // label's RealX, read after the text has changed, keeps the icon just
                            // left of the new text.
                            world.X = worldRecord.RealX - dcXnaScaler.Factor10;
                            worldRecord.Visible = true;
                            world.Visible = true;
                        }
                        else
                        {
                            worldRecord.Text = string.Empty;
                            worldRecord.Visible = false;
                            world.Visible = false;
                        }
                        break;
                    case dcLeaderboard.LeaderboardError.ok:
                        // Rank is zero-based: -1 means the player is not ranked, and any other
                        // value is shown as rnk + 1.
                        int rnk = myCollection.LeaderboardRank;
                        int cnt = myCollection.LeaderboardCount;

                        if (rnk > -1)
                        {
                            // The total shown is at least rnk + 1, so the line never shows a rank
                            // above the total; e.g. rnk 11 with count 10 reads rank 12 of 12.
                            rank.Text = string.Format("{0}: {1}  {2}  {3} ({4} {5})", dcXnaGameBase.myLocalizer.GetString("LvlGrpMenu_YourHighscore"), myCollection.TotalScore, 
                                dcXnaGameBase.myLocalizer.GetString("Menu_Rank"), rnk + 1, dcXnaGameBase.myLocalizer.GetString("Menu_of"), Math.Max(rnk + 1, cnt));
                            rank.Visible = true;
                        }
                        else
                        {
                            rank.Text = string.Empty;
                            rank.Visible = false;
                        }

                        hs = myCollection.LeaderboardHighScore;
                        if (hs > 0)
                        {
                            worldRecord.Text = string.Format("{0}: {1} ({2})", dcXnaGameBase.myLocalizer.GetString("Menu_Highscore"), hs, myCollection.LeaderboardHighscoreName);
                            world.X = worldRecord.RealX - dcXnaScaler.Factor10;
                            worldRecord.Visible = true;
                            world.Visible = true;
                        }
                        else
                        {
                            worldRecord.Text = string.Empty;
                            worldRecord.Visible = false;
                            world.Visible = false;
                        }
                        break;
                    default:
                        // Any other error state shows the short could-not-connect text, with no
                        // rank and no icon.
                        worldRecord.Text = dcXnaGameBase.myLocalizer.GetString("CouldNotConnect_Short");
                        worldRecord.Visible = true;
                        world.Visible = false;
                        rank.Text = string.Empty;
                        rank.Visible = false;
                        break;
                }
            }
            else
            {
                world.Visible = false;
                worldRecord.Visible = false;
                rank.Visible = false;
            }
        }

        //-------------------------------------------------------
        internal dcLevelgroup SelectedLevelgroup
        {
            get
            {
                return selectedGroup;
            }
        }

        //-------------------------------------------------------
        internal int SelectedLevelIndex
        {
            get
            {
                return selectedLevelIndex;
            }
        }

        //-------------------------------------------------------
        internal dcLevel SelectedLevel
        {
            get
            {
                // Null unless ClickId stored a group and a non-negative index. Because every click
                // clears both first, only the latest click counts.
                if (selectedGroup != null && selectedLevelIndex >= 0)
                {
                    return selectedGroup.Level(selectedLevelIndex);
                }
                return null;
            }
        }

        //-------------------------------------------------------
        internal dcLevelgroup.NextLevelStatus NextLevelAvailable
        {
            get
            {
                if (selectedGroup != null && selectedLevelIndex >= 0)
                {
                    // Asks the group about the level after the selected one. With no selection the
                    // result is NotUnlocked, so GotoNextLevel does nothing.
                    return selectedGroup.CanPlayLevel(selectedLevelIndex + 1);
                }
                return dcLevelgroup.NextLevelStatus.NotUnlocked;
            }
        }

        //-------------------------------------------------------
        internal void GotoNextLevel()
        {
            // Acts only when the next level is playable.
            if (NextLevelAvailable == dcLevelgroup.NextLevelStatus.CanPlay) 
            {
                // In an unbought collection it advances only while the current index is below 4
                // (main) or 1 (bonus); past that, it raises OnBuyGroupClick instead.
                if (isColBought || (selectedGroup.IsBonus && selectedLevelIndex < 1) || (!selectedGroup.IsBonus && selectedLevelIndex < 4))
                {
                    selectedLevelIndex++;
                    if (selectedGroup.IsBonus)
                    {
                        // Remembers the old page to tell whether the new index crossed a page
                        // boundary.
                        int pi = bonusPageIndex;
                        // Page and slot come from the new index, e.g. bonus index 5 gives page 1,
                        // slot 0.
                        bonusPageIndex = selectedLevelIndex / BonusPerPage;
                        ActiveControl = getBonusPage(bonusPageIndex)[selectedLevelIndex % BonusPerPage];
                        // When the index crosses into the next page, every bonus control jumps one
                        // screen width left at once, with no animation, and then the page is
                        // settled with dots and visibility.
                        if (pi < bonusPageIndex)
                        {
                            MoveBonusCtrl(-dcXnaGameBase.width);
                            NewBonusIndex(bonusPageIndex);
                        }
                        else
                        {
                            // On the same page only the visibility is reapplied; the positions are
                            // already correct.
                            RemakeVisibleBonus();
                        }
                    }
                    else
                    {
                        int pi = mainPageIndex;
                        mainPageIndex = selectedLevelIndex / LevelsPerPage;
                        // Row and column on a main page, e.g. index 17 gives page 1, tmp 7, row 1
                        // and column 2.
                        int tmp = selectedLevelIndex % LevelsPerPage;
                        ActiveControl = getMainPage(mainPageIndex)[tmp / BonusPerPage, tmp % BonusPerPage];
                        if (pi < mainPageIndex)
                        {
                            // The main strip jumps one screen width left in a single step. A level
                            // increment crosses at most one page boundary.
                            MoveMainCtrl(-dcXnaGameBase.width);
                            NewMainIndex(mainPageIndex);
                        }
                        else
                        {
                            RemakeVisibleMain();
                        }
                    }
                }
                else 
                {
                    // The next level is playable but lies beyond the unbought range, so the
                    // listener is asked to offer the group purchase.
                    OnBuyGroupClick(this, dcEvent.withoutTouch);
                }
            }
        }

        //-------------------------------------------------------
        internal void ResetBought()
        {
            // Reads this collection's purchase state, then binds every used control to its level
            // together with that flag.
            isColBought = dcXnaGameBase.myProgress.IsCollectionBought(myCollection.ID);

            for (int y = 0; y < 2; y++)
            {
                for (int i = 0; i < 5; i++)
                {
                    // The main level for page p, row y, column i is p*10 + y*5 + i, e.g. main3[1,
                    // 4] gets level 29.
                    main1[y, i].SetLevel(myCollection.MainGroup.Level((y * 5) + i), isColBought);
                    main2[y, i].SetLevel(myCollection.MainGroup.Level((y * 5) + i + LevelsPerPage), isColBought);

                    if (myCollection.CollectionSize == dcCollection.ColSize.medium || myCollection.CollectionSize == dcCollection.ColSize.large || myCollection.CollectionSize == dcCollection.ColSize.veryLarge)
                    {
                        main3[y, i].SetLevel(myCollection.MainGroup.Level((y * 5) + i + 20), isColBought);
                        main4[y, i].SetLevel(myCollection.MainGroup.Level((y * 5) + i + 30), isColBought);

                        if (myCollection.CollectionSize == dcCollection.ColSize.large || myCollection.CollectionSize == dcCollection.ColSize.veryLarge)
                        {
                            main5[y, i].SetLevel(myCollection.MainGroup.Level((y * 5) + i + 40), isColBought);
                            main6[y, i].SetLevel(myCollection.MainGroup.Level((y * 5) + i + 50), isColBought);

                            if (myCollection.CollectionSize == dcCollection.ColSize.veryLarge)
                            {
                                main7[y, i].SetLevel(myCollection.MainGroup.Level((y * 5) + i + 60), isColBought);
                                main8[y, i].SetLevel(myCollection.MainGroup.Level((y * 5) + i + 70), isColBought);
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < 5; i++)
            {
                // The bonus level for page p, column i is p*5 + i, so bonus3[2] gets level 12.
                bonus1[i].SetLevel(myCollection.BonusGroup.Level(i), isColBought);

                if (myCollection.CollectionSize == dcCollection.ColSize.medium || myCollection.CollectionSize == dcCollection.ColSize.large || myCollection.CollectionSize == dcCollection.ColSize.veryLarge)
                {
                    bonus2[i].SetLevel(myCollection.BonusGroup.Level(i + 5), isColBought);

                    if (myCollection.CollectionSize == dcCollection.ColSize.large || myCollection.CollectionSize == dcCollection.ColSize.veryLarge)
                    {
                        bonus3[i].SetLevel(myCollection.BonusGroup.Level(i + 10), isColBought);

                        if (myCollection.CollectionSize == dcCollection.ColSize.veryLarge)
                        {
                            bonus4[i].SetLevel(myCollection.BonusGroup.Level(i + 15), isColBought);
                        }
                    }
                }
            }
        }

        //-------------------------------------------------------
        internal dcCollection Collection
        {
            get
            {
                return myCollection;
            }
            set
            {
                // State is rebuilt only when the collection really changes. Assigning the same
                // collection still refreshes the extra count and the leaderboard at the end.
                if (value != myCollection)
                {
                    myCollection = value;
                    for (int y = 0; y < 2; y++)
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            // Each control's ResetX gets its overall level index, on all eight
                            // main and four bonus pages whatever the collection size.
                            main1[y, i].ResetX(i + y * 5);
                            main2[y, i].ResetX(i + LevelsPerPage + y * 5);
                            main3[y, i].ResetX(i + 20 + y * 5);
                            main4[y, i].ResetX(i + 30 + y * 5);
                            main5[y, i].ResetX(i + 40 + y * 5);
                            main6[y, i].ResetX(i + 50 + y * 5);
                            main7[y, i].ResetX(i + 60 + y * 5);
                            main8[y, i].ResetX(i + 70 + y * 5);
                        }
                    }
                    for (int i = 0; i < 5; i++)
                    {
                        bonus1[i].ResetX(i);
                        bonus2[i].ResetX(i + 5);
                        bonus3[i].ResetX(i + LevelsPerPage);
                        bonus4[i].ResetX(i + 15);
                    }

                    // Dot counts match the page counts used elsewhere: 2/1, 4/2, 6/3 and 8/4
                    // main/bonus pages by size. A size outside these four cases leaves both counts
                    // as they were.
                    switch (myCollection.CollectionSize)
                    {
                        case dcCollection.ColSize.small:
                            levelDots.DotCount = 2;
                            bonusDots.DotCount = 1;
                            break;
                        case dcCollection.ColSize.medium:
                            levelDots.DotCount = 4;
                            bonusDots.DotCount = 2;
                            break;
                        case dcCollection.ColSize.large:
                            levelDots.DotCount = 6;
                            bonusDots.DotCount = 3;
                            break;
                        case dcCollection.ColSize.veryLarge:
                            levelDots.DotCount = 8;
                            bonusDots.DotCount = 4;
                            break;
                    }

                    // Both strips return to page 0 with no slide, no pending step and no drag in
                    // progress.
                    mainPageIndex = 0;
                    levelDots.ActiveDot = 0;
                    RemakeVisibleMain();
                    mainOffset = 0;
                    mainStatus = MoveStatus.none;
                    mainStep = 0;

                    bonusPageIndex = 0;
                    bonusDots.ActiveDot = 0;
                    bonusOffset = 0;
                    bonusStatus = MoveStatus.none;
                    RemakeVisibleBonus();
                    bonusStep = 0;
                    dragging = false;

                    // Binding runs after the size-dependent setup above and reads the purchase
                    // state afresh for the new collection.
                    ResetBought();

                    yingYangs.Text = string.Format("{0}/{1}", value.YingYangCount, value.MainGroup.Count);
                    starsMainTxt.Text = string.Format("{0}/{1}", value.MainGroup.StarsWon, 3 * value.MainGroup.Count);
                    starsBonusTxt.Text = string.Format("{0}/{1}", value.BonusGroup.StarsWon, 3 * value.BonusGroup.Count);
                }

                // Runs on every assignment, so reassigning the current collection is a way to
                // refresh the extra count and the leaderboard lines.
                extraText.Text = dcXnaGameBase.ExtraCount.ToString();
                RefreshLeaderboard();
            }
        }

        //-------------------------------------------------------
        private void IncMainPage(int delta)
        {
            // The upper bound comes from the group's level count, e.g. 40 levels give pages 0–3.
            // With integer division a partial last page is not counted: 45 levels also stop at
            // page 3.
            if (mainPageIndex < myCollection.MainGroup.Count / LevelsPerPage - 1)
            {
                // Starts a higher slide. The neighbouring pages are made visible before anything
                // moves, and delta, negative to move controls left, becomes the per-frame step.
                mainOffset = 0;
                mainStatus = MoveStatus.higher;
                RemakeVisibleMain();
                mainStep = delta;
            }
            else
            {
                // At the last page any pending slide is cancelled instead of starting.
                mainStatus = MoveStatus.none;
                mainStep = 0;
            }
        }

        //-------------------------------------------------------
        private void DecMainPage(int delta)
        {
            // Page 0 has nothing below it, so the decrement cancels the slide there; otherwise a
            // lower slide starts with a positive step.
            if (mainPageIndex > 0)
            {
                mainOffset = 0;
                mainStatus = MoveStatus.lower;
                RemakeVisibleMain();
                mainStep = delta;
            }
            else
            {
                mainStatus = MoveStatus.none;
                mainStep = 0;
            }
        }

        //-------------------------------------------------------
        private void NewMainIndex(int newIndex)
        {
            // Settles the main strip on a page by resetting dots, visibility and slide state.
            // Clearing dragging means the next Drag call of a gesture still in progress starts
            // afresh with a new starty.
            mainPageIndex = newIndex;
            levelDots.ActiveDot = newIndex;
            RemakeVisibleMain();
            mainOffset = 0;
            mainStatus = MoveStatus.none;
            mainStep = 0;
            dragging = false;
        }

        //-------------------------------------------------------
        //-------------------------------------------------------
        //-------------------------------------------------------
        private void RemakeVisibleMain()
        {
            // The current page is always visible. While a slide runs, both neighbours are too,
            // e.g. page 2 sliding shows pages 1–3, so the incoming page is on screen in either
            // direction.
            SetMainPageVisible(0, (mainPageIndex == 0) || (mainPageIndex == 1 && mainStatus != MoveStatus.none));
            SetMainPageVisible(1, (mainPageIndex == 1) || ((mainPageIndex == 2 || mainPageIndex == 0) && mainStatus != MoveStatus.none));
            SetMainPageVisible(2, (mainPageIndex == 2) || ((mainPageIndex == 3 || mainPageIndex == 1) && mainStatus != MoveStatus.none));
            SetMainPageVisible(3, (mainPageIndex == 3) || ((mainPageIndex == 4 || mainPageIndex == 2) && mainStatus != MoveStatus.none));
            SetMainPageVisible(4, (mainPageIndex == 4) || ((mainPageIndex == 5 || mainPageIndex == 3) && mainStatus != MoveStatus.none));
            SetMainPageVisible(5, (mainPageIndex == 5) || ((mainPageIndex == 6 || mainPageIndex == 4) && mainStatus != MoveStatus.none));
            SetMainPageVisible(6, (mainPageIndex == 6) || ((mainPageIndex == 7 || mainPageIndex == 5) && mainStatus != MoveStatus.none));
            SetMainPageVisible(7, (mainPageIndex == 7) || (mainPageIndex == 6 && mainStatus != MoveStatus.none));
        }

        //-------------------------------------------------------
        private void SetMainPageVisible(int index, bool visible)
        {
            // Maps a page index to its array and sets all ten controls. Indices outside 0–7 change
            // nothing.
            switch (index)
            {
                case 0:
                    for (int y = 0; y < 2; y++)
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            main1[y, i].Visible = visible;
                        }
                    }
                    break;
                case 1:
                    for (int y = 0; y < 2; y++)
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            main2[y, i].Visible = visible;
                        }
                    }
                    break;
                case 2:
                    for (int y = 0; y < 2; y++)
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            main3[y, i].Visible = visible;
                        }
                    }
                    break;
                case 3:
                    for (int y = 0; y < 2; y++)
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            main4[y, i].Visible = visible;
                        }
                    }
                    break;
                case 4:
                    for (int y = 0; y < 2; y++)
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            main5[y, i].Visible = visible;
                        }
                    }
                    break;
                case 5:
                    for (int y = 0; y < 2; y++)
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            main6[y, i].Visible = visible;
                        }
                    }
                    break;
                case 6:
                    for (int y = 0; y < 2; y++)
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            main7[y, i].Visible = visible;
                        }
                    }
                    break;
                case 7:
                    for (int y = 0; y < 2; y++)
                    {
                        for (int i = 0; i < 5; i++)
                        {
                            main8[y, i].Visible = visible;
                        }
                    }
                    break;
            }
        }

        //-------------------------------------------------------
        private void MoveMainCtrl(int delta)
        {
            // Shifts only the pages used by the collection size. With myCollection null the size
            // tests are false, so only main1 and main2 move.
            for (int y = 0; y < 2; y++)
            {
                for (int i = 0; i < 5; i++)
                {
                    main1[y, i].X += delta;
                    main2[y, i].X += delta;

                    if (myCollection?.CollectionSize == dcCollection.ColSize.medium || myCollection?.CollectionSize == dcCollection.ColSize.large || myCollection?.CollectionSize == dcCollection.ColSize.veryLarge)
                    {
                        main3[y, i].X += delta;
                        main4[y, i].X += delta;

                        if (myCollection?.CollectionSize == dcCollection.ColSize.large || myCollection?.CollectionSize == dcCollection.ColSize.veryLarge)
                        {
                            main5[y, i].X += delta;
                            main6[y, i].X += delta;

                            if (myCollection?.CollectionSize == dcCollection.ColSize.veryLarge)
                            {
                                main7[y, i].X += delta;
                                main8[y, i].X += delta;
                            }
                        }
                    }
                }
            }
        }

        //-------------------------------------------------------
        private void IncBonusPage(int delta)
        {
            // Same bound rule as the main strip, e.g. 15 bonus levels give bonus pages 0–2.
            if (bonusPageIndex < myCollection.BonusGroup.Count / BonusPerPage - 1)
            {
                bonusOffset = 0;
                bonusStatus = MoveStatus.higher;
                RemakeVisibleBonus();
                bonusStep = delta;
            }
            else
            {
                bonusStatus = MoveStatus.none;
                bonusStep = 0;
            }
        }

        //-------------------------------------------------------
        private void DecBonusPage(int delta)
        {
            // Page 0 cancels a lower bonus slide; any other page starts one with the given
            // positive step.
            if (bonusPageIndex > 0)
            {
                bonusOffset = 0;
                bonusStatus = MoveStatus.lower;
                RemakeVisibleBonus();
                bonusStep = delta;
            }
            else
            {
                bonusStatus = MoveStatus.none;
                bonusStep = 0;
            }
        }

        //-------------------------------------------------------
        private void NewBonusIndex(int newIndex)
        {
            // Settles the bonus strip. It also clears the shared dragging flag, which affects a
            // main-strip gesture in progress.
            bonusPageIndex = newIndex;
            bonusDots.ActiveDot = newIndex;
            RemakeVisibleBonus();
            bonusOffset = 0;
            bonusStatus = MoveStatus.none;
            bonusStep = 0;
            dragging = false;
        }

        //-------------------------------------------------------
        //-------------------------------------------------------
        //-------------------------------------------------------
        private void RemakeVisibleBonus()
        {
            // Unlike the main strip, all four bonus pages become visible while a bonus slide runs,
            // whichever page is current.
            SetBonusPageVisible(0, (bonusPageIndex == 0) || bonusStatus != MoveStatus.none);
            SetBonusPageVisible(1, (bonusPageIndex == 1) || bonusStatus != MoveStatus.none);
            SetBonusPageVisible(2, (bonusPageIndex == 2) || bonusStatus != MoveStatus.none);
            SetBonusPageVisible(3, (bonusPageIndex == 3) || bonusStatus != MoveStatus.none);
        }

        //-------------------------------------------------------
        private void SetBonusPageVisible(int index, bool visible)
        {
            // Indices outside 0–3 change nothing.
            switch (index)
            {
                case 0:
                    for (int i = 0; i < 5; i++)
                    {
                        bonus1[i].Visible = visible;
                    }
                    break;
                case 1:
                    for (int i = 0; i < 5; i++)
                    {
                        bonus2[i].Visible = visible;
                    }
                    break;
                case 2:
                    for (int i = 0; i < 5; i++)
                    {
                        bonus3[i].Visible = visible;
                    }
                    break;
                case 3:
                    for (int i = 0; i < 5; i++)
                    {
                        bonus4[i].Visible = visible;
                    }
                    break;
            }
        }

        //-------------------------------------------------------
        private void MoveBonusCtrl(int delta)
        {
            // As with the main strip, only the bonus pages used by the size move; with no
            // collection only bonus1 moves.
            for (int i = 0; i < 5; i++)
            {
                bonus1[i].X += delta;

                if (myCollection?.CollectionSize == dcCollection.ColSize.medium || myCollection?.CollectionSize == dcCollection.ColSize.large || myCollection?.CollectionSize == dcCollection.ColSize.veryLarge)
                {
                    bonus2[i].X += delta;

                    if (myCollection?.CollectionSize == dcCollection.ColSize.large || myCollection?.CollectionSize == dcCollection.ColSize.veryLarge)
                    {
                        bonus3[i].X += delta;

                        if (myCollection?.CollectionSize == dcCollection.ColSize.veryLarge)
                        {
                            bonus4[i].X += delta;
                        }
                    }
                }
            }
        }

        //-------------------------------------------------------
        internal override void Update(bool background)
        {
            // Runs the base update first, then advances each strip on its own by its current step.
            base.Update(background);
            switch (mainStatus)
            {
                case MoveStatus.lower:
                    // For a slide to the previous page the offset grows by a positive step.
                    mainOffset += mainStep;
                    MoveMainCtrl(mainStep);
                    // While a drag holds the strip, each step is used for one frame only, so the
                    // strip follows the deltas fed in by DoDragMain and stands still between them.
                    if (dragging)
                    {
                        mainStep = 0;
                    }
                    // After a full screen width the overshoot is moved back, e.g. width 800 and
                    // offset 840 move the controls by -40, leaving them exactly one width from
                    // where the slide began.
                    if (Math.Abs(mainOffset) >= dcXnaGameBase.width)
                    {
                        if (Math.Abs(mainOffset) - dcXnaGameBase.width != 0)
                        {
                            MoveMainCtrl(-(mainOffset - dcXnaGameBase.width));
                        }
                        // Settles on the previous page, which also resets offset, step and status.
                        NewMainIndex(mainPageIndex - 1);
                    }
                    break;
                case MoveStatus.higher:
                    mainOffset += mainStep;
                    MoveMainCtrl(mainStep);
                    if (dragging)
                    {
                        mainStep = 0;
                    }
                    // For a higher slide the offset is negative, so -(offset + width) is the
                    // correction, e.g. offset -840 with width 800 moves the controls by +40.
                    if (Math.Abs(mainOffset) >= dcXnaGameBase.width)
                    {
                        if (Math.Abs(mainOffset) - dcXnaGameBase.width != 0)
                        {
                            MoveMainCtrl(-(mainOffset + dcXnaGameBase.width));
                        }
                        NewMainIndex(mainPageIndex + 1);
                    }
                    break;
            }

            // The bonus strip follows the same steps with its own offset, step and status, and it
            // can slide at the same time as the main strip.
            switch (bonusStatus)
            {
                case MoveStatus.lower:
                    bonusOffset += bonusStep;
                    MoveBonusCtrl(bonusStep);
                    if (dragging)
                    {
                        bonusStep = 0;
                    }
                    if (Math.Abs(bonusOffset) >= dcXnaGameBase.width)
                    {
                        if (Math.Abs(bonusOffset) - dcXnaGameBase.width != 0)
                        {
                            MoveBonusCtrl(-(bonusOffset - dcXnaGameBase.width));
                        }
                        NewBonusIndex(bonusPageIndex - 1);
                    }
                    break;
                case MoveStatus.higher:
                    bonusOffset += bonusStep;
                    MoveBonusCtrl(bonusStep);
                    if (dragging)
                    {
                        bonusStep = 0;
                    }
                    if (Math.Abs(bonusOffset) >= dcXnaGameBase.width)
                    {
                        if (Math.Abs(bonusOffset) - dcXnaGameBase.width != 0)
                        {
                            MoveBonusCtrl(-(bonusOffset + dcXnaGameBase.width));
                        }
                        NewBonusIndex(bonusPageIndex + 1);
                    }
                    break;
            }
        }

        //-------------------------------------------------------
        protected override void DrawMenuBefore(bool background)
        {
        }

        //-------------------------------------------------------
        protected override void DrawMenuAfter(bool background)
        {
        }

        //-------------------------------------------------------
        internal override bool ClickId(int id, object tag)
        {
            // The selection is cleared on every click, so SelectedLevel is null after any
            // non-level click and after a level click ignored during a slide.
            selectedGroup = null;
            selectedLevelIndex = -1;

            switch (id)
            {
                case click_back:
                    // The back, record and extra clicks only raise their events; the listener
                    // decides what happens next.
                    OnBackClick(this, dcEvent.withoutTouch);
                    return true;
                case click_highscore:
                    OnHighscoreClick(this, dcEvent.withoutTouch);
                    return true;
                case click_extra:
                    OnBuyClick(this, dcEvent.withoutTouch);
                    return true;
                case click_level_inc:
                    {
                        int inc;
                        // inc is the last main page index for the size: 1 for small, 3 for medium
                        // and any other size, 5 for large and 7 for very large.
                        switch (Collection.CollectionSize)
                        {
                            case dcCollection.ColSize.veryLarge:
                                inc = 7;
                                break;
                            case dcCollection.ColSize.large:
                                inc = 5;
                                break;
                            case dcCollection.ColSize.small:
                                inc = 1;
                                break;
                            default:
                                inc = 3;
                                break;
                        }
                        
                        if (mainPageIndex < inc)
                        {
                            // Starts a slide toward the next page with a step of half widthDiv4
                            // per frame, negative so the controls move left.
                            IncMainPage(-dcXnaGameBase.widthDiv4 / 2);
                        }
                        return true;
                    }
                case click_level_dec:
                    if (mainPageIndex > 0)
                    {
                        // The decrement slides right at the same per-frame speed and is skipped on
                        // page 0.
                        DecMainPage(dcXnaGameBase.widthDiv4 / 2);
                    }
                    return true;
                case click_bonus_inc:
                    {
                        int inc;
                        // The last bonus page index for the size: 0, 1, 2 or 3.
                        switch (Collection.CollectionSize)
                        {
                            case dcCollection.ColSize.veryLarge:
                                inc = 3;
                                break;
                            case dcCollection.ColSize.large:
                                inc = 2;
                                break;
                            case dcCollection.ColSize.small:
                                inc = 0;
                                break;
                            default:
                                inc = 1;
                                break;
                        }

                        if (bonusPageIndex < inc)
                        {
                            IncBonusPage(-dcXnaGameBase.widthDiv4 / 2);
                        }
                        return true;
                    }
                case click_bonus_dec:
                    if (bonusPageIndex > 0)
                    {
                        DecBonusPage(dcXnaGameBase.widthDiv4 / 2);
                    }
                    return true;

                default:
                    // Ids 100–199 are main levels, e.g. id 113 selects main level 13.
                    if (id >= click_level && id < click_bonus)
                    {
                        // Clicks during a main slide are ignored but still reported as handled.
                        if (mainStatus == MoveStatus.none)
                        {
                            selectedGroup = myCollection.MainGroup;
                            selectedLevelIndex = id - click_level;
                            // A level that is not IsOk does nothing, but the group and index stay
                            // set.
                            if (SelectedLevel.IsOk)
                            {
                                // In an unbought collection main levels 0–3 play, and any other OK
                                // level raises OnBuyGroupClick.
                                if (isColBought || (selectedLevelIndex < 4))
                                {
                                    OnLevelClick(this, dcEvent.withoutTouch);
                                }
                                else
                                {
                                    OnBuyGroupClick(this, dcEvent.withoutTouch);
                                }
                            }
                        }
                        return true;
                    }
                    else if (id >= click_bonus)
                    {
                        // Ids from 200 up are bonus levels, e.g. id 203 is bonus level 3. Without
                        // the purchase only bonus level 0 plays.
                        if (bonusStatus == MoveStatus.none)
                        {
                            selectedGroup = myCollection.BonusGroup;
                            selectedLevelIndex = id - click_bonus;
                            if (SelectedLevel.IsOk)
                            {
                                if (isColBought || (selectedLevelIndex < 1))
                                {
                                    OnLevelClick(this, dcEvent.withoutTouch);
                                }
                                else
                                {
                                    OnBuyGroupClick(this, dcEvent.withoutTouch);
                                }
                            }
                        }
                        return true;
                    }
                    // Negative ids and ids 7–99 are not handled here and return false.
                    return false;
            }

        }

        //-------------------------------------------------------
        private void DoDragMain(int deltax)
        {
            // Turns the per-call drag deltas into a main slide, or steers the slide already
            // running.
            switch (mainStatus)
            {
                case MoveStatus.none:
                    // Before a slide starts, mainMaxDelta simply follows the latest delta. A slide
                    // begins only when one call moves more than Factor10 pixels, and a leftward
                    // (negative) move means the next page.
                    dragging = true;
                    mainMaxDelta = deltax;
                    if (deltax < -dcXnaScaler.Factor10)
                    {
                        // deltax becomes the first step. At the last page IncMainPage refuses, so
                        // the status stays none and later calls test the threshold again.
                        IncMainPage(deltax);
                    }
                    else if (deltax > dcXnaScaler.Factor10)
                    {
                        DecMainPage(deltax);
                    }
                    break;
                case MoveStatus.higher:
                    // During a higher slide only leftward deltas move the strip. Rightward ones
                    // are ignored, and since Update zeroes the step while dragging, the strip
                    // stops rather than reversing.
                    if (deltax < 0)
                    {
                        // Keeps the fastest leftward delta, e.g. deltas -12, -30 and -8 leave -30
                        // as the speed DragEnd will hand to the slide.
                        mainMaxDelta = Math.Min(deltax, mainMaxDelta);
                        mainStep = deltax;
                    }
                    break;
                case MoveStatus.lower:
                    if (deltax > 0)
                    {
                        // Mirror case for a lower slide: only rightward deltas count, and the
                        // largest positive one is kept.
                        mainMaxDelta = Math.Max(deltax, mainMaxDelta);
                        mainStep = deltax;
                    }
                    break;
            }
        }

        //-------------------------------------------------------
        private void DoDragBonus(int deltax)
        {
            // Same logic for the bonus strip, with its own status, step and max delta but the
            // shared dragging flag.
            switch (bonusStatus)
            {
                case MoveStatus.none:
                    dragging = true;
                    bonusMaxDelta = deltax;
                    if (deltax < -dcXnaScaler.Factor10)
                    {
                        IncBonusPage(deltax);
                    }
                    else if (deltax > dcXnaScaler.Factor10)
                    {
                        DecBonusPage(deltax);
                    }
                    break;
                case MoveStatus.higher:
                    if (deltax < 0)
                    {
                        bonusMaxDelta = Math.Min(deltax, bonusMaxDelta);
                        bonusStep = deltax;
                    }
                    break;
                case MoveStatus.lower:
                    if (deltax > 0)
                    {
                        bonusMaxDelta = Math.Max(deltax, bonusMaxDelta);
                        bonusStep = deltax;
                    }
                    break;
            }
        }
        //-------------------------------------------------------
        private dcLevelCtrl[,] getMainPage(int index)
        {
            // Maps a page index to its array; any index outside 0–7 falls back to main1.
            switch (index)
            {
                case 0:
                    return main1;
                case 1:
                    return main2;
                case 2:
                    return main3;
                case 3:
                    return main4;
                case 4:
                    return main5;
                case 5:
                    return main6;
                case 6:
                    return main7;
                case 7:
                    return main8;
            }
            return main1;
        }

        //-------------------------------------------------------
        private dcLevelCtrl[] getBonusPage(int index)
        {
            // Any index outside 0–3 falls back to bonus1.
            switch (index)
            {
                case 0:
                    return bonus1;
                case 1:
                    return bonus2;
                case 2:
                    return bonus3;
                case 3:
                    return bonus4;
            }
            return bonus1;
        }

        //-------------------------------------------------------
        internal override void Drag(int x, int y, int deltax, int deltay)
        {
            // The first call of a gesture records its start y and clears both max deltas. Later
            // calls keep driving the same strip even if the pointer leaves it.
            if (!dragging)
            {
                starty = y;
                dragging = true;
                mainMaxDelta = 0;
                bonusMaxDelta = 0;
            }
            // The main band spans main1's two rows. Sliding changes only X, so main1's vertical
            // bounds hold for every page. Drags that start outside both bands are ignored.
            if (starty >= main1[0, 0].Rect.Top && starty <= main1[1, 0].Rect.Bottom)
            {
                DoDragMain(deltax);
            }
            else if (starty >= bonus1[0].Rect.Top && starty <= bonus1[0].Rect.Bottom)
            {
                DoDragBonus(deltax);
            }
        }

        //-------------------------------------------------------
        internal override void DragEnd(int x, int y, int deltax, int deltay)
        {
            // After release the slide continues at the strongest delta seen in its direction. If
            // no slide started, the step is stored, but Update ignores it while the status is
            // none.
            dragging = false;
            mainStep = mainMaxDelta;
            bonusStep = bonusMaxDelta;
        }

        //-------------------------------------------------------
        internal override void Scroll(int x, int y, int delta)
        {
            // A positive delta moves to the next page and a negative one to the previous. -delta
            // becomes the step, so a larger wheel delta slides faster.
            if (delta > 0)
            {
                // Points above the bonus heading drive the main strip and the rest drive the bonus
                // strip. A strip that is already sliding ignores the wheel.
                if (y < bonusLine)
                {
                    if (mainStatus == MoveStatus.none)
                    {
                        IncMainPage(-delta);
                    }
                }
                else if (bonusStatus == MoveStatus.none)
                {
                    IncBonusPage(-delta);
                }
            }
            else if (delta < 0)
            {
                if (y < bonusLine)
                {
                    if (mainStatus == MoveStatus.none)
                    {
                        DecMainPage(-delta);
                    }
                }
                else if (bonusStatus == MoveStatus.none)
                {
                    DecBonusPage(-delta);
                }
            }
        }

        //-------------------------------------------------------
        internal override void KeyMenuUp()
        {
            // Acts only while the main strip is settled. If the focus is not a level control, the
            // as-cast gives null and the focus stays where it is.
            if (mainStatus == MoveStatus.none)
            {
                dcLevelCtrl lctrl = fActiveControl as dcLevelCtrl;
                if (lctrl != null)
                {
                    if (lctrl.Id >= click_bonus)
                    {
                        // From a bonus level, focus goes up to the same column of the current main
                        // page's lower row.
                        ActiveControl = getMainPage(mainPageIndex)[1, lctrl.lvlx];
                    }
                    else if (lctrl.Id >= click_level)
                    {
                        if (lctrl.lvly == 1)
                        {
                            ActiveControl = getMainPage(mainPageIndex)[0, lctrl.lvlx];
                        }
                        else if (lctrl.lvlx == 0)
                        {
                            // From the top row, column 0 leads to the back button, column 4 to the
                            // extra counter, and the middle columns to the record label.
                            ActiveControl = back;
                        }
                        else if (lctrl.lvlx == 4)
                        {
                            ActiveControl = extraText;
                        }
                        else
                        {
                            ActiveControl = worldRecord;
                        }
                    }
                }
            }
        }

        //-------------------------------------------------------
        internal override void KeyMenuDown()
        {
            if (fActiveControl != null && mainStatus == MoveStatus.none)
            {
                dcLevelCtrl lctrl = fActiveControl as dcLevelCtrl;
                if (lctrl != null)
                {
                    // From the top row focus goes down to the bottom row, and from the bottom row
                    // to the same column of the current bonus page. Bonus levels have nothing
                    // below them.
                    if (lctrl.Id < click_bonus && lctrl.Id >= click_level)
                    {
                        if (lctrl.lvly == 0)
                        {
                            ActiveControl = getMainPage(mainPageIndex)[1, lctrl.lvlx];
                        }
                        else
                        {
                            ActiveControl = getBonusPage(bonusPageIndex)[lctrl.lvlx];
                        }
                    }
                }
                else
                {
                    // Header controls drop to the top row: back to column 0, record to column 2,
                    // extra to column 4. The extra image and its label share an id, so either one
                    // works.
                    switch (fActiveControl.Id)
                    {
                        case click_back:
                            ActiveControl = getMainPage(mainPageIndex)[0, 0];
                            break;
                        case click_highscore:
                            ActiveControl = getMainPage(mainPageIndex)[0, 2];
                            break;
                        case click_extra:
                            ActiveControl = getMainPage(mainPageIndex)[0, 4];
                            break;
                    }
                }
            }
        }

        //-------------------------------------------------------
        internal override void KeyMenuLeft()
        {
            if (fActiveControl != null && mainStatus == MoveStatus.none)
            {
                dcLevelCtrl lctrl = fActiveControl as dcLevelCtrl;
                if (lctrl != null)
                {
                    // At column 0 of a bonus page, focus jumps to the last slot of the previous
                    // page and a slide there begins. On page 0 nothing happens.
                    if (lctrl.Id >= click_bonus)
                    {
                        if (lctrl.lvlx > 0)
                        {
                            ActiveControl = getBonusPage(bonusPageIndex)[lctrl.lvlx - 1];
                        }
                        else if (bonusPageIndex > 0)
                        {
                            ActiveControl = getBonusPage(bonusPageIndex - 1)[BonusPerPage - 1];
                            DecBonusPage(dcXnaGameBase.widthDiv4 / 2);
                        }
                    }
                    else if (lctrl.Id >= click_level)
                    {
                        if (lctrl.lvlx > 0)
                        {
                            ActiveControl = getMainPage(mainPageIndex)[lctrl.lvly, lctrl.lvlx - 1];
                        }
                        else if (mainPageIndex > 0)
                        {
                            // Same for main pages, keeping the row, e.g. from main3[1, 0] focus
                            // moves to main2[1, 4] and the strip slides right.
                            ActiveControl = getMainPage(mainPageIndex - 1)[lctrl.lvly, BonusPerPage - 1];
                            DecMainPage(dcXnaGameBase.widthDiv4 / 2);
                        }
                    }
                }
                else
                {
                    // Across the header, focus moves from the record label to back and from the
                    // extra counter to the record label.
                    switch (fActiveControl.Id)
                    {
                        case click_highscore:
                            ActiveControl = back;
                            break;
                        case click_extra:
                            ActiveControl = worldRecord;
                            break;
                    }
                }
            }
        }

        //-------------------------------------------------------
        internal override void KeyMenuRight()
        {
            // Unlike the other arrow keys, this handler does not wait for the main strip to
            // settle.
            if (fActiveControl != null)
            {
                dcLevelCtrl lctrl = fActiveControl as dcLevelCtrl;
                if (lctrl != null)
                {
                    int last;
                    int lastBonus;
                    // Last page indices per size, matching the arrow-strip handling in ClickId.
                    switch (Collection.CollectionSize)
                    {
                        case dcCollection.ColSize.veryLarge:
                            last = 7; lastBonus = 3;
                            break;
                        case dcCollection.ColSize.large:
                            last = 5; lastBonus = 2;
                            break;
                        case dcCollection.ColSize.small:
                            last = 1; lastBonus = 0;
                            break;
                        default:
                            last = 3; lastBonus = 1;
                            break;
                    }

                    if (lctrl.Id >= click_bonus)
                    {
                        if (lctrl.lvlx < BonusPerPage - 1)
                        {
                            ActiveControl = getBonusPage(bonusPageIndex)[lctrl.lvlx + 1];
                        }
                        else if (bonusPageIndex < lastBonus)
                        {
                            // From the last slot, focus moves to the first slot of the next bonus
                            // page and a slide there begins.
                            ActiveControl = getBonusPage(bonusPageIndex + 1)[0];
                            IncBonusPage(-dcXnaGameBase.widthDiv4 / 2);
                        }
                    }
                    else if (lctrl.Id >= click_level)
                    {
                        if (lctrl.lvlx < BonusPerPage - 1)
                        {
                            ActiveControl = getMainPage(mainPageIndex)[lctrl.lvly, lctrl.lvlx + 1];
                        }
                        else if (mainPageIndex < last)
                        {
                            // Same for main pages, keeping the row; on the last page for the size
                            // nothing happens.
                            ActiveControl = getMainPage(mainPageIndex + 1)[lctrl.lvly, 0];
                            IncMainPage(-dcXnaGameBase.widthDiv4 / 2);
                        }
                    }
                }
                else
                {
                    // Header moves go from back to the record label and from the record label to
                    // the extra counter.
                    switch (fActiveControl.Id)
                    {
                        case click_back:
                            ActiveControl = worldRecord;
                            break;
                        case click_highscore:
                            ActiveControl = extraText;
                            break;
                    }
                }
            }
        }

        //-------------------------------------------------------
        internal override void Activate(dcMenu parentMenu)
        {
            // Focuses the first main level on first activation; a focus kept from an earlier visit
            // is left as it was.
            if (ActiveControl == null)
            {
                ActiveControl = main1[0, 0];
            }
        }
    }
}
