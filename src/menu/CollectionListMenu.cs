/*
 * Shows the game's level collections one at a time as a horizontal pager and raises events for
 * back, help, choosing a collection and opening its highscores. RefreshCollections builds one
 * control per collection from three lists, keeping the ones meant for the current single or team
 * mode. Clicks, arrow strips, the scroll wheel, drags and menu keys only start or steer a slide by
 * setting moveStatus and moveStep. Update then shifts all controls each frame and calls NewIndex
 * once the shift reaches widthDiv2, which also updates the focus, the dot display and which
 * controls are visible. After a rebuild, IMenuInit.InitGfx must run once to give the new controls
 * their graphics.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DiamondCaves.gameEngine;

namespace DiamondCaves.menu
{
    /// <summary>
    /// Collectionsmenu.
    /// </summary>
    class CollectionListMenu : dcMenu, IMenuInit
    {
        internal static CollectionListMenu myCollectionListMenu;

        /// <summary>
        /// Control ids passed to ClickId. Only the centred collection control carries click_col;
        /// all other collection controls have -1, so only it reacts to clicks and menu keys.
        /// </summary>
        private const int click_back = 0;
        private const int click_col = 1;
        private const int click_inc = 2;
        private const int click_dec = 3;
        private const int click_help = 4;

        #region Fields
        private bool initFinished = false;
        private dcCollectionCtrl[] colCtrls;

        /// <summary>
        /// Index into colCtrls of the centred collection; it changes only in NewIndex.
        /// </summary>
        private int colIndex;
        /// <summary>
        /// Total horizontal shift of the slide in progress. It is negative when moving higher and
        /// positive when moving lower, and it is compared against widthDiv2 in Update.
        /// </summary>
        private int moveOffset;
        private MoveStatus moveStatus;
        /// <summary>
        /// Pixels added to every collection control's X per Update. Negative values move toward
        /// higher indices and positive values toward lower ones.
        /// </summary>
        private int moveStep;
        private bool dragging = false;
        /// <summary>
        /// Largest delta seen in the current slide direction during a drag. DragEnd turns it into
        /// moveStep, so the slide finishes at that speed.
        /// </summary>
        private int maxdelta;

        private dcDotDisplay dots;
        private readonly dcLabelImage back;
		private readonly dcImage help;

        /// <summary>
        /// Player mode the controls were last built for. RefreshCollections rebuilds only when this
        /// differs from the input's current mode.
        /// </summary>
        private bool is2PlayerGame;
        private dcRectCtrl leftRect;
        private dcRectCtrl leftRect2;
        private dcRectCtrl rightRect;
        private dcRectCtrl rightRect2;
        #endregion

        #region Events
        internal event EventHandler<menuHelper.dcEvent> OnBackClick;
        internal event EventHandler<menuHelper.dcEvent> OnCollectionClick;
        internal event EventHandler<menuHelper.dcEvent> OnHighscoreClick;
		internal event EventHandler<menuHelper.dcEvent> OnHelpClick;
        #endregion

        #region Enums
        private enum MoveStatus { @none, lower, higher };
        #endregion

        #region Init

        #region CollectionListMenu(GraphicsDevice)
        internal CollectionListMenu(GraphicsDevice gfd)
            : base(gfd, true, true, true, false, false, TransferType.none, TransferType.none)
        {
            back = new dcLabelImage(click_back, new Vector2(dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical), dcImage.ImageType.backUp, dcControl.ControlAlign.leftTop, dcXnaGameBase.myLocalizer.GetString("Menu_back"));
			help = new dcImage(click_help, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor10 - dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical), dcImage.ImageType.help, dcControl.ControlAlign.rightTop);

			// Without touch, clickable strips of width Factor20 sit at the left and right edges.
			// Their bottom is height - 40*Factor, since the top (120*Factor + safe area) plus the
			// height (height - 160*Factor - safe area) cancels the safe area. Each strip is paired
			// with a darker copy that has id -1, so clicks on the copy go nowhere.
			if (!dcXnaGameBase.myInput.UseTouch)
            {
                leftRect = new dcRectCtrl(click_dec, new Rectangle(0, (int)(dcXnaScaler.Factor * 120f + dcXnaGameBase.mySystemSettings.SafeAreaVertical), dcXnaScaler.Factor20, dcXnaGameBase.height - (int)(dcXnaScaler.Factor * 160f + dcXnaGameBase.mySystemSettings.SafeAreaVertical)), new Color(40, 40, 40, 40));
                leftRect2 = new dcRectCtrl(-1, leftRect.Rect, new Color(0, 0, 0, 200));

                rightRect = new dcRectCtrl(click_inc, new Rectangle(dcXnaGameBase.width - dcXnaScaler.Factor20, (int)(dcXnaScaler.Factor * 120f + dcXnaGameBase.mySystemSettings.SafeAreaVertical), dcXnaScaler.Factor20, dcXnaGameBase.height - (int)(dcXnaScaler.Factor * 160f + dcXnaGameBase.mySystemSettings.SafeAreaVertical)), new Color(40, 40, 40, 40));
                rightRect2 = new dcRectCtrl(-1, rightRect.Rect, new Color(0, 0, 0, 200));
            }

            // Stores the inverse of the current mode so the following RefreshCollections call
            // always sees a change and builds the controls.
            is2PlayerGame = !dcXnaGameBase.myInput.Is2PlayerGame;

            RefreshCollections();
        }
        #endregion

        #endregion

        #region Internal properties
        internal int CollectionIndex { get { return colIndex; } }
        /// <summary>
        /// Requires colCtrls to hold an element at colIndex, i.e. at least one collection built.
        /// </summary>
        internal dcCollection SelectedCollection { get { return colCtrls[colIndex].Collection; } }
        #endregion

        #region Private methods

        #region RemakeVisible()
        /// <summary>
        /// Shows the centred collection plus up to three on each side and hides all others. For
        /// example, with colIndex 5, indices 2 to 8 are visible. The middle loop's bounds check
        /// handles the first and last three indices.
        /// </summary>
        private void RemakeVisible()
        {
            for (int i = 0; i < colIndex - 3; i++)
            {
                colCtrls[i].Visible = false;
            }
            for (int i = colIndex - 3; i < colIndex + 4; i++)
            {
                if (i >= 0 && i < colCtrls.Length)
                {
                    colCtrls[i].Visible = true;
                }
            }
            for (int i = colIndex + 4; i < colCtrls.Length; i++)
            {
                colCtrls[i].Visible = false;
            }
        }

        #endregion

        #region NewIndex(int)
        /// <summary>
        /// Moves the focus to newIndex. The old control is cleared only if colIndex is in range,
        /// since after a rebuild it may point past a shorter array. The slide state is reset at the
        /// end, so Update stops moving controls.
        /// </summary>
        private void NewIndex(int newIndex)
        {
            if (colIndex >= colCtrls.GetLowerBound(0) && colIndex <= colCtrls.GetUpperBound(0))
            {
                colCtrls[colIndex].Id = -1;
            }
            
            colIndex = newIndex;
            dots.ActiveDot = newIndex;

            colCtrls[colIndex].Id = click_col;
            this.ActiveControl = colCtrls[colIndex];
            colCtrls[colIndex].Activate();
            
            RemakeVisible();

            moveOffset = 0;
            moveStep = 0;
            dragging = false;
            moveStatus = MoveStatus.none;
        }
        #endregion

        #region IncIndex()
        /// <summary>
        /// Starts a slide toward the next collection, moving controls by delta (negative) each
        /// Update. At the last collection it stops instead, so a request there does nothing.
        /// RemakeVisible runs here only to refresh visibility from the current colIndex.
        /// </summary>
        private void IncIndex(int delta)
        {
            if (colIndex < colCtrls.Length - 1)
            {
                moveOffset = 0;
                moveStatus = MoveStatus.higher;
                RemakeVisible();
                moveStep = delta;
            }
            else
            {
                moveStatus = MoveStatus.none;
                moveStep = 0;
            }
        }
        #endregion

        #region DecIndex()
        /// <summary>
        /// Mirror of IncIndex toward the previous collection. Delta is positive and the slide is
        /// refused at index 0.
        /// </summary>
        private void DecIndex(int delta)
        {
            if (colIndex > 0)
            {
                moveOffset = 0;
                moveStatus = MoveStatus.lower;
                RemakeVisible();
                moveStep = delta;
            }
            else
            {
                moveStatus = MoveStatus.none;
                moveStep = 0;
            }
        }
        #endregion

        #region MoveCtrls()
        /// <summary>
        /// Shifts every collection control, not just the visible ones, so hidden controls stay in
        /// line for when RemakeVisible shows them.
        /// </summary>
        private void MoveCtrls(int step)
        {
            for (int i = 0; i < colCtrls.Length; i++)
            {
                colCtrls[i].X += step;
            }
        }
        #endregion

        #endregion

        #region dcMenu

        internal override void Update(bool background)
        {
            base.Update(background);

            // Advances a running slide. While dragging, moveStep is zeroed after use, so controls
            // move only by the delta of each new drag event. After DragEnd, moveStep keeps its
            // value and the slide runs on alone.
            switch (moveStatus)
            {
                case MoveStatus.lower:
                    moveOffset += moveStep;
                    MoveCtrls(moveStep);

                    if (dragging)
                    {
                        moveStep = 0;
                    }

                    // Finishing a lower slide. For example, with widthDiv2 400 and moveOffset 450,
                    // the controls are moved back by 50, so the net shift is exactly 400, which
                    // the code takes as one step to the previous collection.
                    if (Math.Abs(moveOffset) >= dcXnaGameBase.widthDiv2)
                    {
                        moveStatus = MoveStatus.none;

                        if (Math.Abs(moveOffset) - dcXnaGameBase.widthDiv2 != 0)
                        {
                            MoveCtrls(-(moveOffset - dcXnaGameBase.widthDiv2));
                        }
                        if (colIndex > colCtrls.GetLowerBound(0))
                        {
                            NewIndex(colIndex - 1);
                        }
                        else
                        {
                            // A drag reversed at the first collection: back onto it.
                            MoveCtrls(-dcXnaGameBase.widthDiv2);
                            NewIndex(colIndex);
                        }
                    }
                    break;
                // Mirror of the lower case. With widthDiv2 400 and moveOffset -450,
                // MoveCtrls(-(-450 + 400)) moves the controls forward by 50, leaving a net -400.
                case MoveStatus.higher:
                    moveOffset += moveStep;
                    MoveCtrls(moveStep);

                    if (dragging)
                    {
                        moveStep = 0;
                    }

                    if (Math.Abs(moveOffset) >= dcXnaGameBase.widthDiv2)
                    {
                        moveStatus = MoveStatus.none;

                        if (Math.Abs(moveOffset) - dcXnaGameBase.widthDiv2 != 0)
                        {
                            MoveCtrls(-(moveOffset + dcXnaGameBase.widthDiv2));
                        }

                        if (colIndex < colCtrls.GetUpperBound(0))
                        {
                            NewIndex(colIndex + 1);
                        }
                        else
                        {
                            MoveCtrls(dcXnaGameBase.widthDiv2);
                            NewIndex(colIndex);
                        }
                    }
                    break;
            }
        }

        protected override void DrawMenuBefore(bool background)
        {
        }

        protected override void DrawMenuAfter(bool background)
        {
        }

        #endregion

        #region Internal methods
        /// <summary>
        /// Does nothing while the player mode is unchanged. Otherwise it rebuilds the control list
        /// with back and help first, the collection controls in the order of the three source
        /// lists, then the dots and the edge strips. Entries in the plain collection list always
        /// read MainGroup, while workshop and own entries without a MainGroup count as not
        /// matching. It needs at least one matching collection, since colCtrls[0] is used directly.
        /// </summary>
        internal void RefreshCollections()
        {
            if (is2PlayerGame != dcXnaGameBase.myInput.Is2PlayerGame)
            {
                is2PlayerGame = dcXnaGameBase.myInput.Is2PlayerGame;
                // The new controls get their graphics at the next InitGfx.
                initFinished = false;

                fControls.Clear();

                fControls.Add(back);
                fControls.Add(help);

                //Einzelspieler/ Teamspieler zählen
                int visibleCols = 0;
                // First pass only counts matches to size the array. The second pass must use the
                // same conditions, or index would not fill the array exactly.
                for (int i = 0; i < dcXnaGameBase.myCollections.Count; i++)
                {
                    if (is2PlayerGame)
                    {
                        if (dcXnaGameBase.myCollections[i].MainGroup.TeamMode)
                        {
                            visibleCols += 1;
                        }
                    }
                    else
                    {
                        if (dcXnaGameBase.myCollections[i].MainGroup.SingleMode)
                        {
                            visibleCols += 1;
                        }
                    }
                }
                for (int i = 0; i < dcXnaGameBase.myWorkshopCollections.Count; i++)
                {
                    if (is2PlayerGame)
                    {
                        if (dcXnaGameBase.myWorkshopCollections[i].MainGroup?.TeamMode??false)
                        {
                            visibleCols += 1;
                        }
                    }
                    else
                    {
                        if (dcXnaGameBase.myWorkshopCollections[i].MainGroup?.SingleMode ?? false)
                        {
                            visibleCols += 1;
                        }
                    }
                }
                for (int i = 0; i < dcXnaGameBase.myOwnCollections.Count; i++)
                {
                    if (is2PlayerGame)
                    {
                        if (dcXnaGameBase.myOwnCollections[i].MainGroup?.TeamMode ?? false)
                        {
                            visibleCols += 1;
                        }
                    }
                    else
                    {
                        if (dcXnaGameBase.myOwnCollections[i].MainGroup?.SingleMode ?? false)
                        {
                            visibleCols += 1;
                        }
                    }
                }
                colCtrls = new dcCollectionCtrl[visibleCols];

                //Steuerelemente erstellen
                int index = 0;
                for (int i = 0; i < dcXnaGameBase.myCollections.Count; i++)
                {
                    if ((is2PlayerGame && dcXnaGameBase.myCollections[i].MainGroup.TeamMode) ||
                        (!is2PlayerGame && dcXnaGameBase.myCollections[i].MainGroup.SingleMode))
                    {
                        colCtrls[index] = new dcCollectionCtrl(-1, index, dcXnaGameBase.myCollections[i]);
                        fControls.Add(colCtrls[index]);
                        index += 1;
                    }
                }
                for (int i = 0; i < dcXnaGameBase.myWorkshopCollections.Count; i++)
                {
                    if ((is2PlayerGame && (dcXnaGameBase.myWorkshopCollections[i].MainGroup?.TeamMode ?? false)) ||
                        (!is2PlayerGame && (dcXnaGameBase.myWorkshopCollections[i].MainGroup?.SingleMode ?? false)))
                    {
                        colCtrls[index] = new dcCollectionCtrl(-1, index, dcXnaGameBase.myWorkshopCollections[i]);
                        fControls.Add(colCtrls[index]);
                        index += 1;
                    }
                }
                for (int i = 0; i < dcXnaGameBase.myOwnCollections.Count; i++)
                {
                    if ((is2PlayerGame && (dcXnaGameBase.myOwnCollections[i].MainGroup?.TeamMode ?? false)) ||
                        (!is2PlayerGame && (dcXnaGameBase.myOwnCollections[i].MainGroup?.SingleMode ?? false)))
                    {
                        colCtrls[index] = new dcCollectionCtrl(-1, index, dcXnaGameBase.myOwnCollections[i]);
                        fControls.Add(colCtrls[index]);
                        index += 1;
                    }
                }

                // The dot row is placed just above the first collection control and has one dot
                // per built collection.
                colCtrls[0].Id = click_col;

                dots = new dcDotDisplay(-1, new Vector2(dcXnaGameBase.widthDiv2, colCtrls[0].Rect.Top - dcXnaScaler.Factor10), visibleCols, 0, dcControl.ControlAlign.centerTop);
                fControls.Add(dots);
                // The darker copies are added before the active strips, so Click reaches the id -1
                // copy first and moves on to the strip that handles the click.
                if (!dcXnaGameBase.myInput.UseTouch)
                {
                    fControls.Add(leftRect2);
                    fControls.Add(leftRect);
                    fControls.Add(rightRect2);
                    fControls.Add(rightRect);
                }
                moveStatus = MoveStatus.none;
                // Resets the pager to the first collection, clears any running slide and refreshes
                // visibility and focus.
                NewIndex(0);
            }
        }

        internal void RefreshCollection(Guid groupId)
        {
            // The null-conditional means unset slots never match, and every control with the given
            // id gets refreshed.
            for (int i = 0; i < colCtrls.Length; i++)
            {
                if (colCtrls[i]?.CollectionID == groupId)
                {
                    colCtrls[i].RefreshText();
                }
            }
        }

        internal void RefreshCollectionHighscore(Guid groupId)
        {
            for (int i = 0; i < colCtrls.Length; i++)
            {
                if (colCtrls[i]?.CollectionID == groupId)
                {
                    colCtrls[i].RefreshHighscore();
                }
            }
        }

        /// <summary>
        /// Returns true when the id was handled, which stops Click from checking further controls.
        /// Arrow strips start a slide only when none is running. Their step is widthDiv4 / 2 per
        /// Update. For example, if widthDiv2 is 640 and widthDiv4 is 320, a step of 160 reaches the
        /// threshold in four updates.
        /// </summary>
        internal override bool ClickId(int id, object tag)
        {
            switch (id)
            {
                case click_back:
                    OnBackClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                    return true;
                case click_inc:
                    if (moveStatus == MoveStatus.none)
                    {
                        IncIndex(-dcXnaGameBase.widthDiv4 / 2);
                    }
                    return true;
                case click_dec:
                    if (moveStatus == MoveStatus.none)
                    {
                        DecIndex(dcXnaGameBase.widthDiv4 / 2);
                    }
                    return true;
			case click_help:
				OnHelpClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
				return true;
			default:
                    return false;
            }
        }

        /// <summary>
        /// Tests controls in list order. Hitting the centred collection raises the highscore or
        /// collection event only when no slide is running, and it does not stop the loop. Any other
        /// hit control goes through ClickId, and the loop breaks only when ClickId reports it
        /// handled the id.
        /// </summary>
        internal override void Click(int x, int y)
        {
            bool doBreak = false;
            foreach (dcControl tmpControl in fControls)
            {
                if (tmpControl.Visible)
                {
                    if (tmpControl.Hit(x, y))
                    {
                        if (tmpControl.Id == click_col)
                        {
                            if (moveStatus == MoveStatus.none)
                            {
                                if (colCtrls[colIndex].IsHighscoreHit(x, y))
                                {
                                    OnHighscoreClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                                }
                                else
                                {
                                    OnCollectionClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                                }
                            }
                        }
                        else
                        {
                            doBreak = ClickId(tmpControl.Id, tmpControl.Tag);
                        }
                    }
                }

                if (doBreak)
                {
                    break;
                }
            }
        }

        #region DoDrag
        /// <summary>
        /// With no slide running, a delta within ±Factor10 is ignored as jitter. A larger negative
        /// delta starts a slide toward higher indices, and a larger positive one toward lower
        /// indices. During a slide, a delta in the same direction sets the speed, while a delta
        /// past the threshold in the other direction reverses the slide without resetting
        /// moveOffset. Small opposite deltas are ignored.
        /// </summary>
        private void DoDrag(int deltax)
        {
            switch (moveStatus)
            {
                case MoveStatus.none:
                    dragging = true;
                    maxdelta = deltax;
                    if (deltax < -dcXnaScaler.Factor10)
                    {
                        IncIndex(deltax);
                    }
                    else if (deltax > dcXnaScaler.Factor10)
                    {
                        DecIndex(deltax);
                    }
                    break;
                case MoveStatus.higher:
                    if (deltax < 0)
                    {
                        maxdelta = Math.Min(deltax, maxdelta);
                        moveStep = deltax;
                    }
                    else if (deltax > dcXnaScaler.Factor10)
                    {
                        moveStatus = MoveStatus.lower;
                        maxdelta = Math.Max(deltax, maxdelta);
                        moveStep = deltax;
                    }
                    break;
                case MoveStatus.lower:
                    if (deltax > 0)
                    {
                        maxdelta = Math.Max(deltax, maxdelta);
                        moveStep = deltax;
                    }
                    else if (deltax < -dcXnaScaler.Factor10)
                    {
                        moveStatus = MoveStatus.higher;
                        maxdelta = Math.Min(deltax, maxdelta);
                        moveStep = deltax;
                    }
                    break;
            }
        }
        #endregion

        /// <summary>
        /// The first event of a drag resets maxdelta. NewIndex clears dragging when a slide ends,
        /// so a drag that continues past a finished slide starts fresh here.
        /// </summary>
        internal override void Drag(int x, int y, int deltax, int deltay)
        {
            if (!dragging)
            {
                dragging = true;
                maxdelta = 0;
            }

            DoDrag(deltax);
        }

        /// <summary>
        /// The slide keeps going at the largest delta seen in its direction until Update reaches
        /// the threshold. If no slide is running, moveStep is not used.
        /// </summary>
        internal override void DragEnd(int x, int y, int deltax, int deltay)
        {
            dragging = false;
            moveStep = maxdelta;
        }

        /// <summary>
        /// Positive wheel deltas go to the next collection and negative ones to the previous. The
        /// step per Update equals the wheel delta: for example, a delta of 120 gives moveStep -120.
        /// </summary>
        internal override void Scroll(int x, int y, int delta)
        {
            if (moveStatus == MoveStatus.none)
            {
                if (delta > 0)
                {
                    IncIndex(-delta);
                }
                else if (delta < 0)
                {
                    DecIndex(-delta);
                }
            }
        }

        /// <summary>
        /// Up first moves within the centred collection while its highscore part is selected;
        /// otherwise the focus goes to the back button.
        /// </summary>
        internal override void KeyMenuUp()
        {
            if (fActiveControl != null)
            {
                if (fActiveControl.Id == click_col)
                {
                    dcCollectionCtrl collCtrl = fActiveControl as dcCollectionCtrl;
                    if (collCtrl != null)
                    {
                        if (collCtrl.IsHighscoreSelected)
                        {
                            collCtrl.KeyUp();
                        }
                        else
                        {
                            ActiveControl = back;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Down from back returns the focus to the centred collection. Down on a collection is
        /// passed to the control itself, for example to select its highscore part.
        /// </summary>
        internal override void KeyMenuDown()
        {
            if (fActiveControl != null)
            {
                switch (fActiveControl.Id)
                {
                    case click_back:
                        if (colCtrls.Length >= colIndex)
                        {
                            ActiveControl = colCtrls[colIndex];
                            colCtrls[colIndex].Activate();
                            break;
                        }
                        break;
                    case click_col:
                        dcCollectionCtrl collCtrl = fActiveControl as dcCollectionCtrl;
                        if (collCtrl != null)
                        {
                            collCtrl.KeyDown();
                        }
                        break;
                }
            }
        }

        internal override void KeyMenuLeft()
        {
            // Left and right paging only work while the focus is on the collection, not on back,
            // and, as for the arrows, not while a slide is running.
            if (fActiveControl != null && fActiveControl.Id == click_col && moveStatus == MoveStatus.none)
            {
                DecIndex(dcXnaGameBase.widthDiv4 / 2);
            }
        }

        /// <summary>
        /// Mirror of KeyMenuLeft, starting a slide toward the next collection.
        /// </summary>
        internal override void KeyMenuRight()
        {
            if (fActiveControl != null && fActiveControl.Id == click_col && moveStatus == MoveStatus.none)
            {
                IncIndex(-dcXnaGameBase.widthDiv4 / 2);
            }
        }

        /// <summary>
        /// With a collection focused, the selected part decides which event is raised. Any other
        /// focused control, such as back, is handled by the base menu.
        /// </summary>
        internal override void KeyMenuSelect()
        {
            dcCollectionCtrl collCtrl = fActiveControl as dcCollectionCtrl;
            if (collCtrl != null)
            {
                if (collCtrl.IsHighscoreSelected)
                {
                    OnHighscoreClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                }
                else
                {
                    OnCollectionClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                }
            }
            else
            {
                base.KeyMenuSelect();
            }
        }

        /// <summary>
        /// Focus is reset to the centred collection when nothing is focused or when the menu is
        /// entered from the main menu. Returning from any other menu keeps the previous focus.
        /// </summary>
        internal override void Activate(dcMenu parentMenu)
        {
            if (ActiveControl == null || parentMenu == MainMenu.myMainMenu)
            {
                if (colCtrls.Length >= colIndex)
                {
                    ActiveControl = colCtrls[colIndex];
                    colCtrls[colIndex].Activate();
                }
                else
                {
                    ActiveControl = back;
                }
            }
        }
        #endregion

        #region IMenuInit Members

        /// <summary>
        /// Graphics for the collection controls are created once after each RefreshCollections
        /// that builds them.
        /// </summary>
        void IMenuInit.InitGfx(GraphicsDevice gd, SpriteBatch spriteBatch)
        {
            // If the player mode has not changed, the flag stays set, so repeated calls do
            // nothing.
            if (!initFinished)
            {
                foreach (dcCollectionCtrl tmpCtrl in this.colCtrls)
                {
                    tmpCtrl.Init(gd, spriteBatch);
                }
                initFinished = true;
            }                       
        }

        #endregion
    }
}
