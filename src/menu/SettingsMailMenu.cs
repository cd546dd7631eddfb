/*
 * Runs a two-field account settings screen that, depending on the mode, sets a new email with a
 * password, changes the email after checking the current password, or changes the password. Init
 * fills in the captions, starting texts, keyboard input modes and length limits, and attaches the
 * keyboard handler. Tapping a field opens the on-screen keyboard, and the finished text is written
 * back to whichever field inputUpper marks. Submit runs CheckInput, shows a wait spinner and calls
 * the leaderboard's SetEmail; MailPwChangeCompleted later hides the spinner and shows a result
 * message, whose dismissal raises OnBackClick only after success.
 */
using System;
using System.Linq;
using System.Text;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using DiamondCaves.gameEngine;

namespace DiamondCaves.menu
{
    internal class SettingsMailMenu : dcKeyboardMenu
    {
        #region Enums
        internal enum SettingsMailMode { newMail, editMail, editPw };
        #endregion

        #region Constants
        /// <summary>
        /// Control ids routed through ClickId; labels that must not react to clicks use -1 instead.
        /// </summary>
        private const int click_back = 0;
        private const int click_edit1 = 1;
        private const int click_edit2 = 2;
        private const int click_ok = 3;
        #endregion

        #region Variables
        internal static SettingsMailMenu mySettingsMailMenu;
        /// <summary>
        /// Chooses the captions, the validation rules in CheckInput and the arguments passed to
        /// SetEmail.
        /// </summary>
        private SettingsMailMode mode = SettingsMailMode.newMail;
        /// <summary>
        /// True while the keyboard edits the first field and false for the second;
        /// SettingsMailMenu_OnInputFinished reads it to decide which label receives the typed text.
        /// </summary>
        private bool inputUpper = false;
        #endregion

        #region Controls
        private readonly dcLabelImage back;
        private dcLabel title, subtitle;
        private dcLabel edit1Title, edit1, edit2Title, edit2;
        private dcLabel submit;
        private dcRotateImage wait;
        /// <summary>
        /// Kept equal to edit1.Text and handed to StartInput as the starting text, so reopening the
        /// keyboard continues from what was already entered.
        /// </summary>
        private string edit1text;
        private dcKeyboardMenu.InputMode inputMode1;
        /// <summary>
        /// Upper length limit for the keyboard: 64 when the field holds an email, 20 when it holds
        /// a password.
        /// </summary>
        private int maxLen1;
        private string edit2text;
        private dcKeyboardMenu.InputMode inputMode2;
        private int maxLen2;
        /// <summary>
        /// Set right before every ShowOk; only the success messages set it true, so only dismissing
        /// those leaves the menu through OnBackClick.
        /// </summary>
        private bool quitAfterMessage = false;
        #endregion

        #region Events
        /// <summary>
        /// Raised by the back button and after a success message is dismissed, letting the owner
        /// switch screens.
        /// </summary>
        internal event EventHandler<menuHelper.dcEvent> OnBackClick;
        #endregion

        #region Properties
        /// <summary>
        /// Current contents of the first field as shown on screen.
        /// </summary>
        internal string Text1
        {
            get { return edit1.Text; }
        }
        internal string Text2
        {
            get { return edit2.Text; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Positions are multiplied by the scaler factor, and the top controls are shifted by the
        /// safe-area margins so they stay visible on screens with insets.
        /// </summary>
        internal SettingsMailMenu(GraphicsDevice gfd) : base(gfd, true, true, true, false, false, dcMenu.TransferType.right, dcMenu.TransferType.right)
        {
            back = new dcLabelImage(click_back, new Vector2(dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical), dcImage.ImageType.backLeft, dcControl.ControlAlign.leftTop, dcXnaGameBase.myLocalizer.GetString("Menu_back"));
            fControls.Add(back);

            title = new dcLabel(-1, new Vector2((float)dcXnaGameBase.widthDiv2, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical), string.Empty, dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(title);
            subtitle = new dcLabel(-1, new Vector2((float)dcXnaGameBase.widthDiv2, 40 * dcXnaScaler.Factor + dcXnaGameBase.mySystemSettings.SafeAreaVertical), string.Empty, dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.small);
            fControls.Add(subtitle);

            // The caption and the value label share click_edit1, so tapping either one opens the
            // keyboard for the first field; the same holds for the second pair.
            edit1Title = new dcLabel(click_edit1, new Vector2((float)dcXnaGameBase.widthDiv2, 100 * dcXnaScaler.Factor), string.Empty, dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.small);
            fControls.Add(edit1Title);
            edit1 = new dcLabel(click_edit1, new Vector2((float)dcXnaGameBase.widthDiv2, 120 * dcXnaScaler.Factor), string.Empty, dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(edit1);

            edit2Title = new dcLabel(click_edit2, new Vector2((float)dcXnaGameBase.widthDiv2, 180 * dcXnaScaler.Factor), string.Empty, dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.small);
            fControls.Add(edit2Title);
            edit2 = new dcLabel(click_edit2, new Vector2((float)dcXnaGameBase.widthDiv2, 200 * dcXnaScaler.Factor), string.Empty, dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(edit2);

            submit = new dcLabel(click_ok, new Vector2((float)dcXnaGameBase.widthDiv2, 350 * dcXnaScaler.Factor), dcXnaGameBase.myLocalizer.GetString("SetMenu_submit"), dcControl.ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(submit);

            // The centred spinner marks a pending server request; while it is visible, Click, Drag
            // and Scroll return early.
            wait = new dcRotateImage(-1, new Vector2(dcXnaGameBase.widthDiv2, dcXnaGameBase.heightDiv2), dcImage.ImageType.wait, dcControl.ControlAlign.center);
            fControls.Add(wait);
            wait.Visible = false;
        }
        #endregion

        #region Init
        /// <summary>
        /// Must run before the screen is used, because it sets the limits and input modes that
        /// ClickId passes to StartInput and attaches the handler that writes keyboard text back
        /// into the fields.
        /// </summary>
        internal void Init(SettingsMailMode mode)
        {
            this.mode = mode;

            wait.Visible = false;

            // For editMail, for example, the first field starts with the stored Prefs.Email and
            // the second asks for the old password, whereas newMail starts both fields empty.
            switch (mode)
            {
                case SettingsMailMode.newMail:
                    title.Text = dcXnaGameBase.myLocalizer.GetString("SetMenu_newMail");
                    subtitle.Text = dcXnaGameBase.myLocalizer.GetString("SetMenu_newMail2");

                    edit1Title.Text = dcXnaGameBase.myLocalizer.GetString("SetMenu_Mail");
                    edit1text = string.Empty;
                    inputMode1 = dcKeyboardMenu.InputMode.Email;
                    maxLen1 = 64;
                    edit2Title.Text = dcXnaGameBase.myLocalizer.GetString("SetMenu_PasswordNew");
                    edit2text = string.Empty;
                    inputMode2 = dcKeyboardMenu.InputMode.Password;
                    maxLen2 = 20;
                    break;
                case SettingsMailMode.editMail:
                    title.Text = dcXnaGameBase.myLocalizer.GetString("SetMenu_editMail");
                    subtitle.Text = dcXnaGameBase.myLocalizer.GetString("SetMenu_editMail2");

                    edit1Title.Text = dcXnaGameBase.myLocalizer.GetString("SetMenu_Mail");
                    edit1text = dcXnaGameBase.myPrefs.Email;
                    inputMode1 = dcKeyboardMenu.InputMode.Email;
                    maxLen1 = 64;
                    edit2Title.Text = dcXnaGameBase.myLocalizer.GetString("SetMenu_PasswordOld");
                    edit2text = string.Empty;
                    inputMode2 = dcKeyboardMenu.InputMode.Password;
                    maxLen2 = 20;
                    break;
                case SettingsMailMode.editPw:
                    title.Text = dcXnaGameBase.myLocalizer.GetString("SetMenu_editPw");
                    subtitle.Text = dcXnaGameBase.myLocalizer.GetString("SetMenu_editPw2");

                    edit1Title.Text = dcXnaGameBase.myLocalizer.GetString("SetMenu_PasswordOld");
                    edit1text = string.Empty;
                    inputMode1 = dcKeyboardMenu.InputMode.Password;
                    maxLen1 = 20;
                    edit2Title.Text = dcXnaGameBase.myLocalizer.GetString("SetMenu_PasswordNew");
                    edit2text = string.Empty;
                    inputMode2 = dcKeyboardMenu.InputMode.Password;
                    maxLen2 = 20;
                    break;
                default: break;
            }
            // Copies the starting texts into the visible labels, which CheckInput and SetEmail
            // read later.
            edit1.Text = edit1text;
            edit2.Text = edit2text;
            // Attaching the handler here means text from the keyboard only reaches the fields once
            // Init has run.
            OnInputFinished += SettingsMailMenu_OnInputFinished;
        }
        #endregion


        #region OnInputFinished
        /// <summary>
        /// When e.ok is false the keyboard was cancelled and the field keeps its old text; in
        /// either case the submit button is shown again.
        /// </summary>
        private void SettingsMailMenu_OnInputFinished(object sender, InputFinishedEventArgs e)
        {
            if (e.ok)
            {
                if (inputUpper) { edit1.Text = e.text; edit1text = e.text; }
                else { edit2.Text = e.text; edit2text = e.text; }
            }
            ChangeVisibleSettings(true);
        }
        #endregion

        #region Finish
        /// <summary>
        /// Closes the menu and makes the submit button visible again, so it is not still hidden
        /// from an unfinished keyboard session.
        /// </summary>
        internal void Finish()
        {
            HideMenu();
            ChangeVisibleSettings(true);
        }
        #endregion

        #region MailPwChangeCompleted
        /// <summary>
        /// Receives the result of the SetEmail request and hides the spinner first so input works
        /// again. A result of ok shows a mode-specific success text, AlreadyExists shows a
        /// three-line message, and any other error shows the connection-failure text.
        /// </summary>
        internal void MailPwChangeCompleted(dcLeaderboard.LeaderboardError error)
        {
            wait.Visible = false;
            switch (error)
            {
                case dcLeaderboard.LeaderboardError.ok:
                    switch (mode)
                    {
                        // Every success branch sets quitAfterMessage, so pressing OK on the
                        // message leaves the screen.
                        case SettingsMailMode.newMail:
                            quitAfterMessage = true;
                            SetMessageText(dcXnaGameBase.myLocalizer.GetString("Ok"), string.Empty, dcXnaGameBase.myLocalizer.GetString("SetMenu_MailSetOk1"), dcXnaGameBase.myLocalizer.GetString("SetMenu_MailSetOk2"));
                            ShowOk();
                            break;
                        case SettingsMailMode.editMail:
                            quitAfterMessage = true;
                            SetMessageText(dcXnaGameBase.myLocalizer.GetString("Ok"), string.Empty, dcXnaGameBase.myLocalizer.GetString("SetMenu_MailChangeOk1"), dcXnaGameBase.myLocalizer.GetString("SetMenu_MailChangeOk2"));
                            ShowOk();
                            break;
                        case SettingsMailMode.editPw:
                            quitAfterMessage = true;
                            SetMessageText(dcXnaGameBase.myLocalizer.GetString("Ok"), string.Empty, dcXnaGameBase.myLocalizer.GetString("SetMenu_PWChangeOk1"), dcXnaGameBase.myLocalizer.GetString("SetMenu_PWChangeOk2"));
                            ShowOk();
                            break;
                        default: break;
                    }
                    break;
                case dcLeaderboard.LeaderboardError.AlreadyExists:
                    quitAfterMessage = false;
                    SetMessageText(dcXnaGameBase.myLocalizer.GetString("Error"), string.Empty, dcXnaGameBase.myLocalizer.GetString("SetMenu_MailAlreadyExists1"), dcXnaGameBase.myLocalizer.GetString("SetMenu_MailAlreadyExists2"), dcXnaGameBase.myLocalizer.GetString("SetMenu_MailAlreadyExists3"));
                    ShowOk();
                    break;
                default:
                    quitAfterMessage = false;
                    SetMessageText(dcXnaGameBase.myLocalizer.GetString("Error"), string.Empty, dcXnaGameBase.myLocalizer.GetString("CouldNotConnect_Long1"), dcXnaGameBase.myLocalizer.GetString("CouldNotConnect_Long2"));
                    ShowOk();
                    break;
            }
        }
        #endregion

        #region CheckInput
        /// <summary>
        /// Checks the fields for the current mode in order and stops at the first failure, shows an
        /// error message with quitAfterMessage cleared, and returns false; a mode without a case
        /// passes. Passwords are verified by comparing the stored PwHash with GetPwHash of the
        /// typed text.
        /// </summary>
        protected bool CheckInput()
        {
            switch (mode)
            {
                case SettingsMailMode.newMail:
                    // An email needs at least four characters and an "@": "a@b" has length 3 and
                    // fails, while "ab@c" passes.
                    if (edit1.Text.Length < 4 || !edit1.Text.Contains("@"))
                    {
                        quitAfterMessage = false;
                        SetMessageText(dcXnaGameBase.myLocalizer.GetString("Error"), string.Empty, dcXnaGameBase.myLocalizer.GetString("SetMenu_ValidMail1"), dcXnaGameBase.myLocalizer.GetString("SetMenu_ValidMail2"));
                        ShowOk();
                        return false;
                    }
                    else if (edit2.Text.Length < 4)
                    {
                        quitAfterMessage = false;
                        SetMessageText(dcXnaGameBase.myLocalizer.GetString("Error"), string.Empty, dcXnaGameBase.myLocalizer.GetString("SetMenu_ValidPw1"), dcXnaGameBase.myLocalizer.GetString("SetMenu_ValidPw2"));
                        ShowOk();
                        return false;
                    }
                    break;
                case SettingsMailMode.editMail:
                    if (edit1.Text.Length < 4 || !edit1.Text.Contains("@"))
                    {
                        quitAfterMessage = false;
                        SetMessageText(dcXnaGameBase.myLocalizer.GetString("Error"), string.Empty, dcXnaGameBase.myLocalizer.GetString("SetMenu_ValidMail1"), dcXnaGameBase.myLocalizer.GetString("SetMenu_ValidMail2"));
                        ShowOk();
                        return false;
                    }
                    else if (dcXnaGameBase.myPrefs.PwHash != dcXnaGameBase.myLeaderboard.GetPwHash(edit2.Text))
                    {
                        quitAfterMessage = false;
                        SetMessageText(dcXnaGameBase.myLocalizer.GetString("Error"), string.Empty, dcXnaGameBase.myLocalizer.GetString("SetMenu_WrongPw1"), dcXnaGameBase.myLocalizer.GetString("SetMenu_WrongPw2"));
                        ShowOk();
                        return false;
                    }
                    break;
                case SettingsMailMode.editPw:
                    // In editPw the first field is the old password; only when it matches is the
                    // new password in the second field checked.
                    if (dcXnaGameBase.myPrefs.PwHash != dcXnaGameBase.myLeaderboard.GetPwHash(edit1.Text))
                    {
                        quitAfterMessage = false;
                        SetMessageText(dcXnaGameBase.myLocalizer.GetString("Error"), string.Empty, dcXnaGameBase.myLocalizer.GetString("SetMenu_WrongPw1"), dcXnaGameBase.myLocalizer.GetString("SetMenu_WrongPw2"));
                        ShowOk();
                        return false;
                    }
                    else if (edit2.Text.Length < 4)
                    {
                        quitAfterMessage = false;
                        SetMessageText(dcXnaGameBase.myLocalizer.GetString("Error"), string.Empty, dcXnaGameBase.myLocalizer.GetString("SetMenu_ValidPw1"), dcXnaGameBase.myLocalizer.GetString("SetMenu_ValidPw2"));
                        ShowOk();
                        return false;
                    }
                    break;
                default: break;
            }
            return true;
        }
        #endregion

        #region ChangeVisibleSettings
        /// <summary>
        /// Only the submit label is toggled; hiding it while the keyboard is open keeps the form
        /// from being sent in the middle of an edit.
        /// </summary>
        private void ChangeVisibleSettings(bool value)
        {
            submit.Visible = value;
        }
        #endregion

        #region Update
        /// <summary>
        /// Adds no behaviour of its own; all per-frame work happens in the base menu.
        /// </summary>
        internal override void Update(bool background)
        {
            base.Update(background);
        }
        #endregion


        #region DrawMenu
        /// <summary>
        /// Both drawing hooks are empty, so the screen shows only its controls and the base menu's
        /// own drawing.
        /// </summary>
        protected override void DrawMenuBefore(bool background)
        { }
        protected override void DrawMenuAfter(bool background)
        { }
        #endregion

        #region Click
        /// <summary>
        /// While a message is shown, only msgOk and msgCancel are handled, and every other id
        /// returns false. Otherwise the id chooses between back, opening the keyboard for a field,
        /// and submitting.
        /// </summary>
        internal override bool ClickId(int id, object tag)
        {
            if (MessageVisible)
            {
                switch (id)
                {
                    case msgOk:
                    case msgCancel:
                        HideMessage();
                        if (quitAfterMessage){ OnBackClick?.Invoke(this, menuHelper.dcEvent.withoutTouch); }
                        return true;
                }
            }
            else
            {
                switch (id)
                {
                    case click_back:
                        HideMenu();
                        OnBackClick?.Invoke(this, menuHelper.dcEvent.withoutTouch);
                        return true;
                    case click_edit1:
                        // The keyboard opens only when it is hidden, so tapping a field while
                        // typing does not restart the input.
                        if (KeyboardMode == dcKeyboardMenu.KeypadMode.hidden)
                        {
                            inputUpper = true;
                            StartInput(4, maxLen1, edit1text, inputMode1);
                            ChangeVisibleSettings(false);
                        }
                        return true;
                    case click_edit2:
                        if (KeyboardMode == dcKeyboardMenu.KeypadMode.hidden)
                        {
                            inputUpper = false;
                            StartInput(4, maxLen2, edit2text, inputMode2);
                            ChangeVisibleSettings(false);
                        }
                        return true;
                    // When CheckInput passes, the spinner shows and blocks further clicks until
                    // MailPwChangeCompleted hides it. In editPw the stored email is sent with the
                    // new password from the second field.
                    case click_ok:
                        HideMenu();
                        if (CheckInput())
                        {
                            wait.Visible = true;
                            switch (mode)
                            {
                                case SettingsMailMode.newMail: dcXnaGameBase.myLeaderboard.SetEmail(edit1.Text, edit2.Text); break;
                                case SettingsMailMode.editMail: dcXnaGameBase.myLeaderboard.SetEmail(edit1.Text, edit2.Text); break;
                                case SettingsMailMode.editPw: dcXnaGameBase.myLeaderboard.SetEmail(dcXnaGameBase.myPrefs.Email, edit2.Text); break;
                                default: break;
                            }
                        }
                        return true;
                    default: break;
                }
            }
            // Reached for ids this menu does not handle, such as the -1 of the title labels.
            return false;
        }
        /// <summary>
        /// Clicks are ignored while a request is pending; otherwise the on-screen keyboard gets the
        /// first chance to handle them, and only clicks it does not take go to the base menu's
        /// control hit test.
        /// </summary>
        internal override void Click(int x, int y)
        {
            if (wait.Visible) return;
            if (!CheckKeyboardClick(x, y)) base.Click(x, y);
        }
        #endregion

        #region Drag
        /// <summary>
        /// Dragging does nothing on this screen; the spinner check is its only statement.
        /// </summary>
        internal override void Drag(int x, int y, int deltax, int deltay)
        {
            if (wait.Visible) return;
        }
        #endregion

        #region DragEnd
        internal override void DragEnd(int x, int y, int deltax, int deltay)
        { }
        #endregion

        #region Scroll
        /// <summary>
        /// Scrolling does nothing on this screen either, apart from the spinner check.
        /// </summary>
        internal override void Scroll(int x, int y, int delta)
        {
            if (wait.Visible) return;
        }
        #endregion

        #region KeyMenuUp
        /// <summary>
        /// Focus moves upward through submit, the second caption, the first caption and back. Any
        /// other focused id is passed to the base menu only while the keyboard is visible, so
        /// pressing up on back has no effect.
        /// </summary>
        internal override void KeyMenuUp()
        {
            if (fActiveControl != null)
            {
                switch (fActiveControl.Id)
                {
                    case click_edit1: ActiveControl = back; break;
                    case click_edit2: ActiveControl = edit1Title; break;
                    case click_ok: ActiveControl = edit2Title; break;
                    default:
                        if (KeyboardMode == KeypadMode.visible) base.KeyMenuUp();
                        break;
                }
            }
        }
        #endregion

        #region KeyMenuDown
        /// <summary>
        /// Mirrors KeyMenuUp going down: back, the first caption, the second caption, then submit.
        /// From submit or any other id, the key goes to the base menu only while the keyboard is
        /// visible.
        /// </summary>
        internal override void KeyMenuDown()
        {
            if (fActiveControl != null)
            {
                switch (fActiveControl.Id)
                {
                    case click_back: ActiveControl = edit1Title; break;
                    case click_edit1: ActiveControl = edit2Title; break;
                    case click_edit2: ActiveControl = submit; break;
                    default:
                        if (KeyboardMode == KeypadMode.visible) base.KeyMenuDown();
                        break;
                }
            }
        }
        #endregion

        #region KeyMenuLeft
        /// <summary>
        /// This screen has no left/right navigation of its own; the key is forwarded to the base
        /// menu only while the keyboard or a message is showing.
        /// </summary>
        internal override void KeyMenuLeft()
        {
            if (fActiveControl != null)
            {
                switch (fActiveControl.Id)
                {
                    default:
                        if (KeyboardMode == KeypadMode.visible || MessageVisible) base.KeyMenuLeft();
                        break;
                }
            }
        }
        #endregion

        #region KeyMenuRight
        /// <summary>
        /// Same rule as KeyMenuLeft: the key reaches the base menu only while the keyboard or a
        /// message is visible.
        /// </summary>
        internal override void KeyMenuRight()
        {
            if (fActiveControl != null)
            {
                switch (fActiveControl.Id)
                {
                    default:
                        if (KeyboardMode == KeypadMode.visible || MessageVisible) base.KeyMenuRight();
                        break;
                }
            }
        }
        #endregion

        #region Activate
        /// <summary>
        /// Puts focus on the back button each time the menu becomes active, so key navigation
        /// always starts at the top; parentMenu is not used.
        /// </summary>
        internal override void Activate(dcMenu parentMenu)
        {
            ActiveControl = back;
        }
        #endregion
    }
}
