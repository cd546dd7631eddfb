/*
 * Shows a modal message over a menu using its own title, line, button and spinner controls.
 * SetMessageText fills in the text, and ShowOk, ShowOkCancel or ShowWaitMessage set which buttons
 * show and raise messageVisible. LayoutMessage places everything again after each of these calls.
 * While messageVisible is set, Click and the key overrides send input only to the message buttons,
 * and DrawOnTop paints the message over the finished menu. HideMessage clears the flag and the
 * button highlight, and it is the only place here that does so.
 */
using System.Collections.Generic;
using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DiamondCaves.menu
{
    /// <summary>
    /// A menu that can show a message box over itself: a title and lines of text with an OK
    /// button, OK and Cancel, or a wait spinner. While it shows, clicks and keys go to its
    /// buttons, which reach ClickId as msgOk and msgCancel.
    /// </summary>
    internal abstract class dcMessageMenu : dcMenu
    {
        /// <summary>
        /// These ids reach ClickId just like a control id would, so a subclass can only tell a
        /// message answer from its own controls if none of those controls uses 1000 or 1001.
        /// </summary>
        internal const int msgOk = 1000;
        internal const int msgCancel = 1001;

        /// <summary>
        /// None of these controls is added to the container's control list in the constructor, so
        /// the base Draw and Click never see them; they are reached only through DrawOnTop, Click
        /// and the key overrides below.
        /// </summary>
        private readonly dcRectCtrl msgShade;
        private readonly dcRectCtrl msgBox;
        private readonly dcLabel msgTitle;
        /// <summary>
        /// Not readonly because SetMessageText replaces the whole list.
        /// </summary>
        private List<dcLabel> msgLines;
        private readonly dcImage msgOkBtn;
        private readonly dcImage msgCancelBtn;
        private readonly dcRotateImage msgWait;

        /// <summary>
        /// Switches input routing and the extra drawing in DrawOnTop.
        /// </summary>
        private bool messageVisible;
        /// <summary>
        /// The message button that key select presses.
        /// </summary>
        private dcImage msgActive;

        internal dcMessageMenu(GraphicsDevice gfd, int width, int height,
                               bool logo, bool fadeIn, bool fadeOut, bool logoFadeIn, bool logoFadeOut, MenuStatus initialStatus,
                               TransferType appearType, TransferType disappearType)
            : base(gfd, width, height, logo, fadeIn, fadeOut, logoFadeIn, logoFadeOut, initialStatus, appearType, disappearType)
        {
            // The shade covers the whole render rectangle and darkens the menu beneath the box.
            msgShade = new dcRectCtrl(-1, fRenderRect, new Color(0, 0, 0, 150));
            // Left empty here; LayoutMessage gives it its real size and position.
            msgBox = new dcRectCtrl(-1, new Rectangle(), new Color(30, 30, 40, 230));
            msgTitle = new dcLabel(-1, Vector2.Zero, string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            msgLines = new List<dcLabel>();
            // The button size follows the display scale: a factor of 1.5 gives 72 pixels.
            int size = (int)(48 * dcXnaScaler.Factor);
            msgOkBtn = new dcImage(msgOk, new Rectangle(0, 0, size, size), dcImage.ImageType.ok, ControlAlign.centerTop);
            msgOkBtn.SizeToFit = true;
            msgCancelBtn = new dcImage(msgCancel, new Rectangle(0, 0, size, size), dcImage.ImageType.cancel, ControlAlign.centerTop);
            msgCancelBtn.SizeToFit = true;
            msgWait = new dcRotateImage(-1, Vector2.Zero, dcImage.ImageType.wait, ControlAlign.center);
            messageVisible = false;
        }

        internal dcMessageMenu(GraphicsDevice gfd,
                               bool logo, bool fadeIn, bool fadeOut, bool logoFadeIn, bool logoFadeOut,
                               TransferType appearType, TransferType disappearType)
            : this(gfd, dcXnaGameBase.width, dcXnaGameBase.height, logo, fadeIn, fadeOut, logoFadeIn, logoFadeOut,
                   MenuStatus.appearing, appearType, disappearType)
        {
        }

        internal dcMessageMenu(GraphicsDevice gfd, int width, int height)
            : this(gfd, width, height, false, true, true, false, false, MenuStatus.appearing, TransferType.none, TransferType.none)
        {
        }

        internal bool MessageVisible
        {
            get { return messageVisible; }
        }

        internal void SetMessageText(string title, params string[] lines)
        {
            msgTitle.Text = title;
            // Answers of the store and the leaderboard set messages from their own threads, so the
            // lines being drawn are replaced, not changed.
            List<dcLabel> newLines = new List<dcLabel>();
            foreach (string line in lines)
            {
                newLines.Add(new dcLabel(-1, Vector2.Zero, line, ControlAlign.centerTop, dcXnaGfx.FontSize.small));
            }
            msgLines = newLines;
            // The size of the box depends on the new labels, so the layout has to run again.
            LayoutMessage();
        }

        /// <summary>
        /// A message of text lines without a title.
        /// </summary>
        internal void SetMessageText(string[] lines)
        {
            SetMessageText(string.Empty, lines);
        }

        internal void ShowOk()
        {
            ShowMessage(true, false, false);
        }

        internal void ShowOkCancel()
        {
            ShowMessage(true, true, false);
        }

        /// <summary>
        /// A spinner alone, no text and no button, for as long as an answer is awaited.
        /// </summary>
        internal void ShowWaitMessage()
        {
            // With no lines passed, the title and the lines are both cleared, so only the spinner
            // shows.
            SetMessageText(string.Empty);
            ShowMessage(false, false, true);
        }

        internal void HideMessage()
        {
            messageVisible = false;
            SetMsgActive(null);
        }

        private void ShowMessage(bool ok, bool cancel, bool wait)
        {
            msgOkBtn.Visible = ok;
            msgCancelBtn.Visible = cancel;
            msgWait.Visible = wait;
            messageVisible = true;
            // OK starts highlighted when it is shown. With only the spinner, nothing is active, so
            // select does nothing.
            SetMsgActive(ok ? msgOkBtn : null);
            // The layout runs after the visibility is set because the button positions depend on
            // whether Cancel is visible.
            LayoutMessage();
        }

        private void SetMsgActive(dcImage btn)
        {
            msgOkBtn.isHighlight = btn == msgOkBtn;
            msgCancelBtn.isHighlight = btn == msgCancelBtn;
            msgActive = btn;
        }

        /// <summary>
        /// Centres the box on the menu and stacks title, lines and buttons (or spinner) in it.
        /// </summary>
        private void LayoutMessage()
        {
            // Example: with a menu 800 wide, pad 20, Factor10 10 and text 300 wide, boxWidth =
            // min(max(340, 400), 780) = 400. The box is never narrower than half the menu or wider
            // than the menu minus 20.
            int pad = dcXnaScaler.Factor20;
            int centerX = fRenderRect.Width / 2;
            int textWidth = msgTitle.Rect.Width;
            // The title's height and gap count only when it has text, so an empty title takes no
            // vertical space.
            int textHeight = msgTitle.Text.Length > 0 ? msgTitle.Rect.Height + dcXnaScaler.Factor10 : 0;
            foreach (dcLabel line in msgLines)
            {
                textWidth = System.Math.Max(textWidth, line.Rect.Width);
                textHeight += line.Rect.Height;
            }
            int buttonHeight = msgOkBtn.Rect.Height;
            int boxWidth = System.Math.Min(System.Math.Max(textWidth + 2 * pad, fRenderRect.Width / 2), fRenderRect.Width - 2 * dcXnaScaler.Factor10);
            // Room for the button row is always kept, even for the spinner, which is centred
            // inside it.
            int boxHeight = pad + textHeight + pad + buttonHeight + pad;
            int top = (fRenderRect.Height - boxHeight) / 2;
            msgBox.Rect = new Rectangle(centerX - boxWidth / 2, top, boxWidth, boxHeight);

            int y = top + pad;
            // The labels are aligned centerTop, so X is the centre of the text and Y is its top
            // edge.
            msgTitle.X = centerX;
            msgTitle.Y = y;
            if (msgTitle.Text.Length > 0)
            {
                y += msgTitle.Rect.Height + dcXnaScaler.Factor10;
            }
            foreach (dcLabel line in msgLines)
            {
                line.X = centerX;
                line.Y = y;
                y += line.Rect.Height;
            }
            y += pad;
            if (msgCancelBtn.Visible)
            {
                // Example: with buttons 48 wide and pad 20, OK is centred at centerX-44 and Cancel
                // at centerX+44, which leaves a gap of 40 between them.
                msgOkBtn.X = centerX - pad - msgOkBtn.Rect.Width / 2;
                msgCancelBtn.X = centerX + pad + msgCancelBtn.Rect.Width / 2;
            }
            else
            {
                msgOkBtn.X = centerX;
            }
            msgOkBtn.Y = y;
            msgCancelBtn.Y = y;
            msgWait.X = centerX;
            // The spinner is aligned center, so it sits in the middle of the button row.
            msgWait.Y = y + buttonHeight / 2;
        }

        /// <summary>
        /// While the message shows, only its buttons take clicks.
        /// </summary>
        internal override void Click(int x, int y)
        {
            // Clicks that miss the buttons are swallowed. A button press does not close the
            // message here; that is up to ClickId.
            if (messageVisible)
            {
                if (msgOkBtn.Visible && msgOkBtn.Hit(x, y))
                {
                    ClickId(msgOk, null);
                }
                else if (msgCancelBtn.Visible && msgCancelBtn.Hit(x, y))
                {
                    ClickId(msgCancel, null);
                }
            }
            else
            {
                base.Click(x, y);
            }
        }

        /// <summary>
        /// Left and right move between the message's buttons.
        /// </summary>
        internal override void KeyMenuLeft()
        {
            // With no message showing these overrides do nothing, so any key movement for the menu
            // itself has to come from a subclass.
            if (messageVisible && msgOkBtn.Visible)
            {
                SetMsgActive(msgOkBtn);
            }
        }

        internal override void KeyMenuRight()
        {
            if (messageVisible && msgCancelBtn.Visible)
            {
                SetMsgActive(msgCancelBtn);
            }
        }

        internal override void KeyMenuSelect()
        {
            if (messageVisible)
            {
                if (msgActive != null)
                {
                    // The tag is null for message buttons, just as it is in Click.
                    ClickId(msgActive.Id, null);
                }
            }
            else
            {
                base.KeyMenuSelect();
            }
        }

        protected override void DrawOnTop(bool background, bool doHighlight)
        {
            // This runs inside the sprite batch that dcMenu.Draw opened, after DrawMenuAfter, so
            // the shade and box cover everything the menu drew.
            if (messageVisible)
            {
                msgShade.Draw(background);
                msgBox.Draw(background);
                msgTitle.Draw(background);
                foreach (dcLabel line in msgLines)
                {
                    line.Draw(background);
                }
                // The spinner's rotation only moves forward on frames when it is visible and
                // drawn.
                foreach (dcImage ctrl in new dcImage[] { msgOkBtn, msgCancelBtn, msgWait })
                {
                    if (ctrl.Visible)
                    {
                        ctrl.Draw(background);
                    }
                }
                // The highlight is drawn last so it lies above both buttons.
                if (doHighlight && msgActive != null)
                {
                    ((IHighlightable)msgActive).DrawHighlight();
                }
            }
        }
    }
}
