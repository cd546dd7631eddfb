/*
 * Builds an on-screen keyboard on top of a message menu and runs it as a slide-in panel for
 * entering one line of text. InitKeyboard creates every key control off-screen, and StartInput
 * makes the keys visible and starts the appearing state. Update then moves all keys, the input
 * label and the backing rectangle by a fixed step each frame until the keyboard is visible, and
 * moves them back after OK or Cancel. Touch input reaches keys through CheckKeyboardClick, and
 * directional navigation moves focus between controls by id, with KeyMenuSelect pressing the
 * focused key. KeyClicked edits the label text within the length limits from StartInput and
 * reports the result through OnInputFinished.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using DiamondCaves;
using DiamondCaves.gameEngine;


#endregion

namespace DiamondCaves.menu
{
    /// <summary>
    /// Abstract base for menus that need text entry. A subclass calls StartInput, forwards taps to
    /// CheckKeyboardClick and handles OnInputFinished. The key controls are added to fControls
    /// alongside the subclass's own controls, so they share one focus and drawing list.
    /// </summary>
    internal abstract class dcKeyboardMenu : dcMessageMenu
    {
        /// <summary>
        /// Result of one input session: ok is false and text is null after Cancel; ok is true and
        /// text holds the label text after OK.
        /// </summary>
        protected class InputFinishedEventArgs : EventArgs
        {
            internal bool ok;
            internal string text;

            internal InputFinishedEventArgs(bool ok, string text)
            {
                this.ok = ok;
                this.text = text;
            }
        }

        protected delegate void InputFinishedDelegate(object sender, InputFinishedEventArgs e);

        /// <summary>
        /// Raised at most once per session, from KeyClicked, at the moment the slide-out starts.
        /// HideMenu ends a session without raising it.
        /// </summary>
        protected event EventHandler<InputFinishedEventArgs> OnInputFinished;

        /// <summary>
        /// Control id given to the rectangle behind the input label. KeyMenuDown and KeyMenuRight
        /// match on it to move focus from that rectangle onto the keys.
        /// </summary>
        private const int click_rect = 3000;

        internal enum InputMode { Name, Email, Password }
        /// <summary>
        /// Life cycle driven by StartInput, KeyClicked and Update: hidden, then appearing, visible,
        /// disappearing and hidden again. Only the visible state accepts key presses.
        /// </summary>
        internal enum KeypadMode { hidden, appearing, visible, disapearing }

        /// <summary>
        /// One control per key, looked up by key value for layout, animation, the Shift flag and
        /// focus moves. Every key is also in fControls.
        /// </summary>
        private Dictionary<dcKeyboardKey.dcKey, dcKeyboardKey> keys;

        private KeypadMode keyboardMode;
        private InputMode inputMode;
        /// <summary>
        /// Lower limit on text length; the OK key is shown and accepted only once the text reaches
        /// this length.
        /// </summary>
        private int minLength;
        /// <summary>
        /// Upper limit enforced when characters or spaces are appended; text passed to StartInput
        /// is not trimmed to it.
        /// </summary>
        private int maxLength;
        private dcLabel inputCtrl;
        private dcRectCtrl rectCtrl;

        /// <summary>
        /// Control that had focus when StartInput ran; Update gives focus back to it once the
        /// slide-out ends.
        /// </summary>
        private dcControl prevActive;

        protected KeypadMode KeyboardMode
        {
            get { return keyboardMode; }
        }

        internal dcKeyboardMenu(GraphicsDevice gfd, int width, int height,
                                bool logo, bool fadeIn, bool fadeOut, bool logoFadeIn, bool logoFadeOut, dcMenu.MenuStatus initialStatus,
                                TransferType appearType, TransferType disappearType)
            :base(gfd, width, height, logo, fadeIn, fadeOut, logoFadeIn, logoFadeOut, initialStatus, appearType, disappearType)
        {
            // Each constructor builds the keyboard after the base menu has set up fControls, which
            // AddKey and InitKeyboard append to.
            InitKeyboard();
        }

        internal dcKeyboardMenu(GraphicsDevice gfd,
                                bool logo, bool fadeIn, bool fadeOut, bool logoFadeIn, bool logoFadeOut,
                                TransferType appearType, TransferType disappearType)
            :base(gfd, logo, fadeIn, fadeOut, logoFadeIn, logoFadeOut, appearType, disappearType)
        {
            InitKeyboard();
        }

        internal dcKeyboardMenu(GraphicsDevice gfd, int width, int height)
            : base(gfd, width, height)
        {
            InitKeyboard();
        }

        /// <summary>
        /// Lays out rows 0 to 4 as digits, three letter rows and a bottom row with shift and space,
        /// plus backspace, OK and cancel on row -1 at columns 7 to 9, above the digits. The letter
        /// rows follow QWERTY, and the German setting swaps Y and Z to give QWERTZ. Each key gets
        /// its position from AddKey, so each can be told apart only by its dictionary key.
        /// </summary>
        private void InitKeyboard()
        {
            keys = new Dictionary<dcKeyboardKey.dcKey, dcKeyboardKey>();
            AddKey(dcKeyboardKey.dcKey.k1, 0, 0, 1);
            AddKey(dcKeyboardKey.dcKey.k2, 1, 0, 1);
            AddKey(dcKeyboardKey.dcKey.k3, 2, 0, 1);
            AddKey(dcKeyboardKey.dcKey.k4, 3, 0, 1);
            AddKey(dcKeyboardKey.dcKey.k5, 4, 0, 1);
            AddKey(dcKeyboardKey.dcKey.k6, 5, 0, 1);
            AddKey(dcKeyboardKey.dcKey.k7, 6, 0, 1);
            AddKey(dcKeyboardKey.dcKey.k8, 7, 0, 1);
            AddKey(dcKeyboardKey.dcKey.k9, 8, 0, 1);
            AddKey(dcKeyboardKey.dcKey.k0, 9, 0, 1);

            AddKey(dcKeyboardKey.dcKey.kQ, 0, 1, 1);
            AddKey(dcKeyboardKey.dcKey.kW, 1, 1, 1);
            AddKey(dcKeyboardKey.dcKey.kE, 2, 1, 1);
            AddKey(dcKeyboardKey.dcKey.kR, 3, 1, 1);
            AddKey(dcKeyboardKey.dcKey.kT, 4, 1, 1);
            // German layout puts Z in the top letter row and Y at the start of the bottom letter
            // row. The other languages do the reverse.
            if(dcXnaGameBase.myPrefs.Language == dcHelper.language.german)
            {
                AddKey(dcKeyboardKey.dcKey.kZ, 5, 1, 1);
            }
            else
            {
                AddKey(dcKeyboardKey.dcKey.kY, 5, 1, 1);
            }
            AddKey(dcKeyboardKey.dcKey.kU, 6, 1, 1);
            AddKey(dcKeyboardKey.dcKey.kI, 7, 1, 1);
            AddKey(dcKeyboardKey.dcKey.kO, 8, 1, 1);
            AddKey(dcKeyboardKey.dcKey.kP, 9, 1, 1);

            AddKey(dcKeyboardKey.dcKey.kA, 0, 2, 1);
            AddKey(dcKeyboardKey.dcKey.kS, 1, 2, 1);
            AddKey(dcKeyboardKey.dcKey.kD, 2, 2, 1);
            AddKey(dcKeyboardKey.dcKey.kF, 3, 2, 1);
            AddKey(dcKeyboardKey.dcKey.kG, 4, 2, 1);
            AddKey(dcKeyboardKey.dcKey.kH, 5, 2, 1);
            AddKey(dcKeyboardKey.dcKey.kJ, 6, 2, 1);
            AddKey(dcKeyboardKey.dcKey.kK, 7, 2, 1);
            AddKey(dcKeyboardKey.dcKey.kL, 8, 2, 1);
            // The @ key is always created; StartInput shows it only in Email mode.
            AddKey(dcKeyboardKey.dcKey.kAt, 9, 2, 1);

            
            if (dcXnaGameBase.myPrefs.Language == dcHelper.language.german)
            {
                AddKey(dcKeyboardKey.dcKey.kY, 0, 3, 1);
            }
            else
            {
                AddKey(dcKeyboardKey.dcKey.kZ, 0, 3, 1);
            }
            AddKey(dcKeyboardKey.dcKey.kX, 1, 3, 1);
            AddKey(dcKeyboardKey.dcKey.kC, 2, 3, 1);
            AddKey(dcKeyboardKey.dcKey.kV, 3, 3, 1);
            AddKey(dcKeyboardKey.dcKey.kB, 4, 3, 1);
            AddKey(dcKeyboardKey.dcKey.kN, 5, 3, 1);
            AddKey(dcKeyboardKey.dcKey.kM, 6, 3, 1);
            AddKey(dcKeyboardKey.dcKey.kDot, 7, 3, 1);
            AddKey(dcKeyboardKey.dcKey.kMinus, 8, 3, 1);
            AddKey(dcKeyboardKey.dcKey.kUnderscore, 9, 3, 1);

            // Shift spans two columns from column 0, so space starts at column 2 and is given a
            // width of 7.
            AddKey(dcKeyboardKey.dcKey.kShift, 0, 4, 2);
            AddKey(dcKeyboardKey.dcKey.kSpace, 2, 4, 7);
            // Row -1 places these three keys one row above the digits. Because -1 % 2 is -1 in C#,
            // this row gets no WidthDiv shift in AddKey.
            AddKey(dcKeyboardKey.dcKey.kBackspace, 7, -1, 1);
            AddKey(dcKeyboardKey.dcKey.kOk, 8, -1, 1);
            AddKey(dcKeyboardKey.dcKey.kCancel, 9, -1, 1);

            // A Down value below zero is never counted down by Update, so the shift key stays
            // drawn as pressed until KeyClicked resets it to 0.
            keys[dcKeyboardKey.dcKey.kShift].Down = -1;        // lock shift

            // The rectangle sits behind the input label, starting Factor4 left of the first key
            // and at the same top as the label. Its visibility is not changed by ChangeVisible,
            // but it moves with the keys during every slide.
            rectCtrl = new dcRectCtrl(click_rect, new Rectangle(dcKeyboardKey.LeftOffset - dcXnaScaler.Factor4 + (int)dcXnaGameBase.mySystemSettings.SafeAreaHorizontal,
                                                                dcXnaScaler.realScreenHeight - dcXnaScaler.Factor4 - (int)dcXnaGameBase.mySystemSettings.SafeAreaVertical,
                                                                7 * dcKeyboardKey.Width + dcKeyboardKey.WidthDiv - 2 * dcXnaScaler.Factor4, dcKeyboardKey.Height),
                                      dcKeyboardKey.backColor);
            fControls.Add(rectCtrl);

            // The label holds the text being typed. It has id -1, so none of the navigation
            // switches match it, and it stays hidden until StartInput.
            inputCtrl = new dcLabel(-1, new Vector2(dcKeyboardKey.LeftOffset + (int)dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.realScreenHeight - dcXnaScaler.Factor4 - (int)dcXnaGameBase.mySystemSettings.SafeAreaVertical), string.Empty, dcControl.ControlAlign.leftTop, dcXnaGfx.FontSize.small);
            fControls.Add(inputCtrl);
            inputCtrl.Visible = false;

            keyboardMode = KeypadMode.hidden;
        }

        /// <summary>
        /// Starts a session only from the hidden state; calls made while the keyboard is moving or
        /// visible are ignored. text must not be null, since its Length is read.
        /// </summary>
        protected void StartInput(int minLength, int maxLength, string text, InputMode inputMode)
        {
            if (keyboardMode == KeypadMode.hidden)
            {
                // Saved so that focus can return to it after the slide-out; Update moves focus to
                // the rectangle once the keyboard is up.
                prevActive = fActiveControl;
                this.minLength = minLength;
                this.maxLength = maxLength;
                inputCtrl.Text = text;
                // ChangeVisible shows every key, so the @ and OK visibility must be set after this
                // call or it would be overwritten.
                ChangeVisible(true);
                keyboardMode = KeypadMode.appearing;
                this.inputMode = inputMode;
                keys[dcKeyboardKey.dcKey.kAt].Visible = inputMode == InputMode.Email;
                // Example: with minLength 3 and initial text "ab", OK stays hidden until one more
                // character is typed.
                keys[dcKeyboardKey.dcKey.kOk].Visible = text.Length >= minLength;
            }
        }

        /// <summary>
        /// Places a key by column and row. left = LeftOffset + horizontal safe area + col × (Width
        /// + SpaceX), plus WidthDiv on even rows, so rows 0, 2 and 4 are staggered against rows 1
        /// and 3. top starts one key height below the screen bottom minus the vertical safe area
        /// and adds row × (Height + SpaceY).
        /// </summary>
        private void AddKey(dcKeyboardKey.dcKey key, int col, int row, int width)
        {
            int left = dcKeyboardKey.LeftOffset + (int)dcXnaGameBase.mySystemSettings.SafeAreaHorizontal;

            left += col * dcKeyboardKey.Width;
            left += col * dcKeyboardKey.SpaceX;

            // Only rows 0, 2 and 4 match here. Row -1 gives a remainder of -1, and odd rows give
            // 1.
            if (row % 2 == 0) left += dcKeyboardKey.WidthDiv;

            // Rows 0 and up start below the visible screen. Row -1 works out to realScreenHeight -
            // safe area - SpaceY, just above the bottom edge, so those keys rely on being
            // invisible until StartInput.
            int top = dcXnaScaler.realScreenHeight + dcKeyboardKey.Height - (int)dcXnaGameBase.mySystemSettings.SafeAreaVertical;

            top += row * dcKeyboardKey.Height;
            top += row * dcKeyboardKey.SpaceY;

            dcKeyboardKey ctrl = new dcKeyboardKey(key, new Vector2(left, top), width);
            // Keys stay hidden until ChangeVisible(true), so neither taps nor drawing reach them
            // before a session starts.
            ctrl.Visible = false;

            // Adding the same key twice would throw, because Dictionary.Add rejects duplicate
            // keys.
            keys.Add(key, ctrl);
            fControls.Add(ctrl);
        }

        /// <summary>
        /// Returns true when a tap landed on a visible keyboard key and was handled, so the caller
        /// can skip its own hit tests. In any state other than visible it returns false without
        /// testing.
        /// </summary>
        protected bool CheckKeyboardClick(int x, int y)
        {
            if (keyboardMode == KeypadMode.visible)
            {
                // fControls is searched in order and the first visible key hit wins. A visible
                // non-key control that is hit does not stop the search.
                foreach (dcControl ctrl in fControls)
                {
                    if (ctrl.Visible && ctrl.Hit(x, y))
                    {
                        dcKeyboardKey key = ctrl as dcKeyboardKey;

                        if (keyboardMode == KeypadMode.visible && key != null)
                        {
                            KeyClicked(key);
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Applies one key press. Most keys set Down to 16, which Update counts down one per frame
        /// to show a short press. After each change to the text it recomputes whether OK is shown
        /// against minLength.
        /// </summary>
        private void KeyClicked(dcKeyboardKey keyCtrl)
        {
            dcKeyboardKey.dcKey key = keyCtrl.Key;

            switch (key)
            {
                case dcKeyboardKey.dcKey.kBackspace: keyCtrl.Down = 16;
                    // Backspace on empty text does nothing beyond the press highlight.
                    if (inputCtrl.Text.Length > 0)
                    {
                        inputCtrl.Text = inputCtrl.Text.Substring(0, inputCtrl.Text.Length - 1);
                        keys[dcKeyboardKey.dcKey.kOk].Visible = inputCtrl.Text.Length >= minLength;
                    }
                    break;
                // Cancel is accepted at any text length and starts the slide-out before listeners
                // run, so a handler sees KeyboardMode as disappearing.
                case dcKeyboardKey.dcKey.kCancel: keyboardMode = KeypadMode.disapearing;
                    OnInputFinished?.Invoke(this, new InputFinishedEventArgs(false, null)); break;
                case dcKeyboardKey.dcKey.kOk:                                      //OK
                    // Repeats the length check because KeyMenuSelect can reach this case only
                    // through focus, not through the OK key's visibility.
                    if (inputCtrl.Text.Length >= minLength)
                    {
                        keyboardMode = KeypadMode.disapearing;
                        OnInputFinished?.Invoke(this, new InputFinishedEventArgs(true, inputCtrl.Text));
                    }
                    break;
                case dcKeyboardKey.dcKey.kShift:           //Shift
                    // Toggles between 0 and -1. The -1 value is held, not counted down, so shift
                    // stays lit until pressed again or used once.
                    if (keyCtrl.Down == 0) keyCtrl.Down = -1;
                    else keyCtrl.Down = 0;

                    // The Shift flag is copied to every key, including the function keys, so each
                    // key can render and type its shifted form.
                    foreach (dcKeyboardKey ctrl in keys.Values)
                    {
                        ctrl.Shift = keyCtrl.Down != 0;
                    }
                
                break;
                case dcKeyboardKey.dcKey.kSpace: keyCtrl.Down = 16;
                    // A space is refused while the text is empty, so input cannot start with a
                    // space, and it is also refused at maxLength.
                    if (inputCtrl.Text.Length < maxLength && inputCtrl.Text.Length > 0)
                    {
                        inputCtrl.Text += " ";
                        keys[dcKeyboardKey.dcKey.kOk].Visible = inputCtrl.Text.Length >= minLength;
                    }
                    break;
                // Character keys append the key's ToString() text. Example: with maxLength 8 and 8
                // characters typed, the press only flashes the key.
                default: keyCtrl.Down = 16;
                    if (inputCtrl.Text.Length < maxLength)
                    {
                        inputCtrl.Text += keyCtrl.ToString();
                        keys[dcKeyboardKey.dcKey.kOk].Visible = inputCtrl.Text.Length >= minLength;
                    }
                    // Shift works once: after one shifted key press every key returns to unshifted
                    // and the shift key is released, even when the character was refused at
                    // maxLength.
                    if (keyCtrl.Shift)
                    {
                        foreach (dcKeyboardKey ctrl in keys.Values)
                        {
                            ctrl.Shift = false;
                        }
                        keys[dcKeyboardKey.dcKey.kShift].Down = 0;
                    }
                break;
            }
        }

        /// <summary>
        /// Runs the base menu update first, then advances the slide animation by one step of
        /// Factor10 per call, then counts down the press highlight of each key.
        /// </summary>
        internal override void Update(bool background)
        {
            base.Update(background);

            switch (keyboardMode)
            {
                // Appearing ends once the space key has risen to at most one key height above the
                // screen bottom. Until then, keys, label and rectangle all move up together.
                case KeypadMode.appearing: if (keys[dcKeyboardKey.dcKey.kSpace].Y > dcXnaScaler.realScreenHeight - dcKeyboardKey.Height)
                    {
                        foreach (dcKeyboardKey ctrl in keys.Values)
                        {
                            ctrl.Y -= dcXnaScaler.Factor10;
                        }
                        inputCtrl.Y -= dcXnaScaler.Factor10;
                        rectCtrl.Y -= dcXnaScaler.Factor10;
                    }
                    else
                    {
                        keyboardMode = KeypadMode.visible;
                        // Focus moves to the rectangle so that directional navigation starts
                        // there; Down and Right lead from it onto the keys.
                        ActiveControl = rectCtrl;
                    }
                    break;
                // Disappearing ends once the backspace row has reached or passed the screen
                // bottom. Since the moves go in steps of Factor10, the keys can end up slightly
                // lower than where InitKeyboard put them.
                case KeypadMode.disapearing: if (keys[dcKeyboardKey.dcKey.kBackspace].Y < dcXnaScaler.realScreenHeight)
                    {
                        foreach (dcKeyboardKey ctrl in keys.Values)
                        {
                            ctrl.Y += dcXnaScaler.Factor10;
                        }
                        inputCtrl.Y += dcXnaScaler.Factor10;
                        rectCtrl.Y += dcXnaScaler.Factor10;
                    }
                    else
                    {
                        // Keys are hidden only after the slide is finished, so they stay visible
                        // while moving out.
                        ChangeVisible(false);
                        keyboardMode = KeypadMode.hidden;
                        ActiveControl = prevActive;
                    }
                    break;
            }

            // Counts down every press highlight by one per frame in every mode. Example: Down 16
            // reaches 0 after 16 updates, while the held -1 on shift is left as it is.
            foreach (dcKeyboardKey key in keys.Values)
            {
                if (key.Down > 0) key.Down--;
            }
        }

        /// <summary>
        /// Shows or hides all keys and the input label together. The rectangle is left as it is.
        /// </summary>
        private void ChangeVisible(bool value)
        {
            foreach (dcKeyboardKey ctrl in keys.Values)
            {
                ctrl.Visible = value;
            }
            inputCtrl.Visible = value;
        }

        /// <summary>
        /// Ends any session at once, without animation. It moves everything down in a loop until
        /// the backspace row is off-screen. Unlike the slide-out in Update, it raises no
        /// OnInputFinished and does not restore prevActive as the active control.
        /// </summary>
        protected void HideMenu()
        {
            if (keyboardMode != KeypadMode.hidden)
            {
                while (keys[dcKeyboardKey.dcKey.kBackspace].Y < dcXnaScaler.realScreenHeight)
                {
                    foreach (dcKeyboardKey ctrl in keys.Values)
                    {
                        ctrl.Y += dcXnaScaler.Factor10;
                    }
                    inputCtrl.Y += dcXnaScaler.Factor10;
                    rectCtrl.Y += dcXnaScaler.Factor10;
                }
                ChangeVisible(false);
                keyboardMode = KeypadMode.hidden;
            }
        }

        /// <summary>
        /// Moves focus to the control above the focused one by matching its id. Ids not listed
        /// leave focus unchanged. Some targets depend on the language because of the Y/Z swap.
        /// </summary>
        internal override void KeyMenuUp()
        {
            if (fActiveControl != null)
            {
                switch (fActiveControl.Id)
                {
                    case 1027: ActiveControl = rectCtrl; break;
                    case 1028: ActiveControl = rectCtrl; break;
                    case 1029: ActiveControl = rectCtrl; break;
                    case 1030: ActiveControl = rectCtrl; break;
                    case 1031: ActiveControl = rectCtrl; break;
                    case 1032: ActiveControl = rectCtrl; break;
                    case 1033: ActiveControl = keys[dcKeyboardKey.dcKey.kBackspace]; break;
                    // Goes to OK only when OK is shown, so focus never lands on a hidden key.
                    // Otherwise it goes to backspace.
                    case 1034: if (keys[dcKeyboardKey.dcKey.kOk].Visible)
                        {
                            ActiveControl = keys[dcKeyboardKey.dcKey.kOk];
                        }
                        else
                        {
                            ActiveControl = keys[dcKeyboardKey.dcKey.kBackspace];
                        }
                        break;
                    case 1026: ActiveControl = keys[dcKeyboardKey.dcKey.kCancel]; break;
                    case 1035: ActiveControl = keys[dcKeyboardKey.dcKey.kCancel]; break;
                    case 1016: ActiveControl = keys[dcKeyboardKey.dcKey.k1]; break;
                    case 1022: ActiveControl = keys[dcKeyboardKey.dcKey.k2]; break;
                    case 1004: ActiveControl = keys[dcKeyboardKey.dcKey.k3]; break;
                    case 1017: ActiveControl = keys[dcKeyboardKey.dcKey.k4]; break;
                    case 1019: ActiveControl = keys[dcKeyboardKey.dcKey.k5]; break;
                    // The target depends on where the German layout put Y and Z in InitKeyboard.
                    case 1025: if (dcXnaGameBase.myPrefs.Language == dcHelper.language.german)
                        {
                            ActiveControl = keys[dcKeyboardKey.dcKey.k6];
                        }
                        else
                        {
                            ActiveControl = keys[dcKeyboardKey.dcKey.kA];
                        }
                        break;
                    case 1020: ActiveControl = keys[dcKeyboardKey.dcKey.k7]; break;
                    case 1008: ActiveControl = keys[dcKeyboardKey.dcKey.k8]; break;
                    case 1014: ActiveControl = keys[dcKeyboardKey.dcKey.k9]; break;
                    case 1015: ActiveControl = keys[dcKeyboardKey.dcKey.k0]; break;
                    case 1000: ActiveControl = keys[dcKeyboardKey.dcKey.kW]; break;
                    case 1018: ActiveControl = keys[dcKeyboardKey.dcKey.kE]; break;
                    case 1003: ActiveControl = keys[dcKeyboardKey.dcKey.kR]; break;
                    case 1005: ActiveControl = keys[dcKeyboardKey.dcKey.kT]; break;
                    case 1006:
                        if (dcXnaGameBase.myPrefs.Language == dcHelper.language.german)
                        {
                            ActiveControl = keys[dcKeyboardKey.dcKey.kZ];
                        }
                        else
                        {
                            ActiveControl = keys[dcKeyboardKey.dcKey.kY];
                        }
                        break;
                    case 1007: ActiveControl = keys[dcKeyboardKey.dcKey.kU]; break;
                    case 1009: ActiveControl = keys[dcKeyboardKey.dcKey.kI]; break;
                    case 1010: ActiveControl = keys[dcKeyboardKey.dcKey.kO]; break;
                    case 1011: ActiveControl = keys[dcKeyboardKey.dcKey.kP]; break;
                    case 1024:
                        if (dcXnaGameBase.myPrefs.Language == dcHelper.language.german)
                        {
                            ActiveControl = keys[dcKeyboardKey.dcKey.kA];
                        }
                        else
                        {
                            ActiveControl = keys[dcKeyboardKey.dcKey.k6];
                        }
                        break;
                    case 1023: ActiveControl = keys[dcKeyboardKey.dcKey.kS]; break;
                    case 1002: ActiveControl = keys[dcKeyboardKey.dcKey.kD]; break;
                    case 1021: ActiveControl = keys[dcKeyboardKey.dcKey.kF]; break;
                    case 1001: ActiveControl = keys[dcKeyboardKey.dcKey.kG]; break;
                    case 1013: ActiveControl = keys[dcKeyboardKey.dcKey.kH]; break;
                    case 1012: ActiveControl = keys[dcKeyboardKey.dcKey.kJ]; break;
                    case 1038: ActiveControl = keys[dcKeyboardKey.dcKey.kK]; break;
                    case 1039: ActiveControl = keys[dcKeyboardKey.dcKey.kL]; break;
                    case 1040: ActiveControl = keys[dcKeyboardKey.dcKey.kL]; break;
                    case 1036:ActiveControl=keys[dcKeyboardKey.dcKey.kX]; break;
                    case 1037: ActiveControl = keys[dcKeyboardKey.dcKey.kN]; break;
                    default:  break;
                }
            }
        }

        /// <summary>
        /// Moves focus to the control below the focused one, chosen by id as in KeyMenuUp. Unlike
        /// Left and Right, this runs even while a message is shown.
        /// </summary>
        internal override void KeyMenuDown()
        {
            if (fActiveControl != null)
            {
                switch (fActiveControl.Id)
                {
                    case 1027: ActiveControl = keys[dcKeyboardKey.dcKey.kQ]; break;
                    case 1028: ActiveControl = keys[dcKeyboardKey.dcKey.kW]; break;
                    case 1029: ActiveControl = keys[dcKeyboardKey.dcKey.kE]; break;
                    case 1030: ActiveControl = keys[dcKeyboardKey.dcKey.kR]; break;
                    case 1031: ActiveControl = keys[dcKeyboardKey.dcKey.kT]; break;
                    case 1032: if (dcXnaGameBase.myPrefs.Language == dcHelper.language.german)
                        {
                            ActiveControl = keys[dcKeyboardKey.dcKey.kZ];
                        }
                        else
                        {
                            ActiveControl = keys[dcKeyboardKey.dcKey.kY];
                        }
                        break;
                    case 1033: ActiveControl = keys[dcKeyboardKey.dcKey.kU]; break;
                    case 1034: ActiveControl = keys[dcKeyboardKey.dcKey.kI]; break;
                    case 1035: ActiveControl = keys[dcKeyboardKey.dcKey.kO]; break;
                    case 1026: ActiveControl = keys[dcKeyboardKey.dcKey.kP]; break;
                    case 1022: ActiveControl = keys[dcKeyboardKey.dcKey.kA]; break;
                    case 1004: ActiveControl = keys[dcKeyboardKey.dcKey.kS]; break;
                    case 1017: ActiveControl = keys[dcKeyboardKey.dcKey.kD]; break;
                    case 1019: ActiveControl = keys[dcKeyboardKey.dcKey.kF]; break;
                    case 1025: if (dcXnaGameBase.myPrefs.Language == dcHelper.language.german)
                        {
                            ActiveControl = keys[dcKeyboardKey.dcKey.kG];
                        }
                        else
                        {
                            // Outside the German layout this id leads straight to shift. With
                            // German it leads to a letter key instead.
                            ActiveControl = keys[dcKeyboardKey.dcKey.kShift];
                        }
                        break;
                    case 1020: ActiveControl = keys[dcKeyboardKey.dcKey.kH]; break;
                    case 1008: ActiveControl = keys[dcKeyboardKey.dcKey.kJ]; break;
                    case 1014: ActiveControl = keys[dcKeyboardKey.dcKey.kK]; break;
                    case 1015: ActiveControl = keys[dcKeyboardKey.dcKey.kL]; break;
                    case 1000: if (dcXnaGameBase.myPrefs.Language == dcHelper.language.german)
                        {
                            ActiveControl = keys[dcKeyboardKey.dcKey.kY];
                        }
                        else
                        {
                            ActiveControl = keys[dcKeyboardKey.dcKey.kZ];
                        }
                        break;
                    case 1018: ActiveControl = keys[dcKeyboardKey.dcKey.kX]; break;
                    case 1003: ActiveControl = keys[dcKeyboardKey.dcKey.kC]; break;
                    case 1005: ActiveControl = keys[dcKeyboardKey.dcKey.kV]; break;
                    case 1006: ActiveControl = keys[dcKeyboardKey.dcKey.kB]; break;
                    case 1007: ActiveControl = keys[dcKeyboardKey.dcKey.kN]; break;
                    case 1009: ActiveControl = keys[dcKeyboardKey.dcKey.kM]; break;
                    case 1010: ActiveControl = keys[dcKeyboardKey.dcKey.kDot]; break;
                    case 1011: ActiveControl = keys[dcKeyboardKey.dcKey.kMinus]; break;
                    case 1042: ActiveControl = keys[dcKeyboardKey.dcKey.kUnderscore]; break;
                    case 1024: if (dcXnaGameBase.myPrefs.Language == dcHelper.language.german)
                        {
                            ActiveControl = keys[dcKeyboardKey.dcKey.kShift];
                        }
                        else
                        {
                            ActiveControl = keys[dcKeyboardKey.dcKey.kG];
                        }
                        break;
                    // Several ids in the lower letter row lead down to shift, and the wider run
                    // after them leads to space, which spans seven columns.
                    case 1002: ActiveControl = keys[dcKeyboardKey.dcKey.kShift]; break;
                    case 1023: ActiveControl = keys[dcKeyboardKey.dcKey.kShift]; break;
                    case 1001: ActiveControl = keys[dcKeyboardKey.dcKey.kSpace]; break;
                    case 1012: ActiveControl = keys[dcKeyboardKey.dcKey.kSpace]; break;
                    case 1013: ActiveControl = keys[dcKeyboardKey.dcKey.kSpace]; break;
                    case 1021: ActiveControl = keys[dcKeyboardKey.dcKey.kSpace]; break;
                    case 1038: ActiveControl = keys[dcKeyboardKey.dcKey.kSpace]; break;
                    case 1039: ActiveControl = keys[dcKeyboardKey.dcKey.kSpace]; break;
                    case 1040: ActiveControl = keys[dcKeyboardKey.dcKey.kSpace]; break;
                    case 1041: ActiveControl = keys[dcKeyboardKey.dcKey.k7]; break;
                    case 2000: ActiveControl = keys[dcKeyboardKey.dcKey.k8]; break;
                    case 2001: ActiveControl = keys[dcKeyboardKey.dcKey.k9]; break;
                    // From the rectangle behind the label, Down enters the key grid.
                    case click_rect: ActiveControl = keys[dcKeyboardKey.dcKey.k4]; break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// While a message is shown, the base menu handles Left. Otherwise focus moves by id to the
        /// control on the left.
        /// </summary>
        internal override void KeyMenuLeft()
        {
            if (MessageVisible)
            {
                base.KeyMenuLeft();
            }
            else
            {
                if (fActiveControl != null)
                {
                    switch (fActiveControl.Id)
                    {
                        case 1041: ActiveControl = rectCtrl; break;
                        case 2000: ActiveControl = keys[dcKeyboardKey.dcKey.kBackspace]; break;
                        // Skips a hidden OK key and goes to backspace instead.
                        case 2001: if (keys[dcKeyboardKey.dcKey.kOk].Visible)
                            {
                                ActiveControl = keys[dcKeyboardKey.dcKey.kOk];
                            }
                            else
                            {
                                ActiveControl = keys[dcKeyboardKey.dcKey.kBackspace];
                            }
                            break;
                        case 1026: ActiveControl = keys[dcKeyboardKey.dcKey.k9]; break;
                        case 1035: ActiveControl = keys[dcKeyboardKey.dcKey.k8]; break;
                        case 1034: ActiveControl = keys[dcKeyboardKey.dcKey.k7]; break;
                        case 1033: ActiveControl = keys[dcKeyboardKey.dcKey.k6]; break;
                        case 1032: ActiveControl = keys[dcKeyboardKey.dcKey.k5]; break;
                        case 1031: ActiveControl = keys[dcKeyboardKey.dcKey.k4]; break;
                        case 1030: ActiveControl = keys[dcKeyboardKey.dcKey.k3]; break;
                        case 1029: ActiveControl = keys[dcKeyboardKey.dcKey.k2]; break;
                        case 1028: ActiveControl = keys[dcKeyboardKey.dcKey.k1]; break;
                        case 1015: ActiveControl = keys[dcKeyboardKey.dcKey.kO]; break;
                        case 1014: ActiveControl = keys[dcKeyboardKey.dcKey.kI]; break;
                        case 1008: ActiveControl = keys[dcKeyboardKey.dcKey.kU]; break;
                        case 1020:
                            if (dcXnaGameBase.myPrefs.Language == dcHelper.language.german)
                            {
                                ActiveControl = keys[dcKeyboardKey.dcKey.kZ];
                            }
                            else
                            {
                                ActiveControl = keys[dcKeyboardKey.dcKey.kY];
                            }
                            break;
                        // Only the German layout has a target here. For the other languages focus
                        // stays where it is, and id 1024 in the case further down handles the
                        // mirror case.
                        case 1025: if (dcXnaGameBase.myPrefs.Language == dcHelper.language.german)
                            {
                                ActiveControl = keys[dcKeyboardKey.dcKey.kT];
                            }
                            break;
                        case 1019: ActiveControl = keys[dcKeyboardKey.dcKey.kR]; break;
                        case 1017: ActiveControl = keys[dcKeyboardKey.dcKey.kE]; break;
                        case 1004: ActiveControl = keys[dcKeyboardKey.dcKey.kW]; break;
                        case 1022: ActiveControl = keys[dcKeyboardKey.dcKey.kQ]; break;
                        case 1011: ActiveControl = keys[dcKeyboardKey.dcKey.kK]; break;
                        case 1010: ActiveControl = keys[dcKeyboardKey.dcKey.kJ]; break;
                        case 1009: ActiveControl = keys[dcKeyboardKey.dcKey.kH]; break;
                        case 1007: ActiveControl = keys[dcKeyboardKey.dcKey.kG]; break;
                        case 1006: ActiveControl = keys[dcKeyboardKey.dcKey.kF]; break;
                        case 1005: ActiveControl = keys[dcKeyboardKey.dcKey.kD]; break;
                        case 1003: ActiveControl = keys[dcKeyboardKey.dcKey.kS]; break;
                        case 1018: ActiveControl = keys[dcKeyboardKey.dcKey.kA]; break;
                        case 1040: ActiveControl = keys[dcKeyboardKey.dcKey.kMinus]; break;
                        case 1039: ActiveControl = keys[dcKeyboardKey.dcKey.kDot]; break;
                        case 1038: ActiveControl = keys[dcKeyboardKey.dcKey.kM]; break;
                        case 1012: ActiveControl = keys[dcKeyboardKey.dcKey.kN]; break;
                        case 1013: ActiveControl = keys[dcKeyboardKey.dcKey.kB]; break;
                        case 1001: ActiveControl = keys[dcKeyboardKey.dcKey.kV]; break;
                        case 1021: ActiveControl = keys[dcKeyboardKey.dcKey.kC]; break;
                        case 1002: ActiveControl = keys[dcKeyboardKey.dcKey.kX]; break;
                        case 1023: ActiveControl = keys[dcKeyboardKey.dcKey.kY]; break;
                        case 1024: if (dcXnaGameBase.myPrefs.Language != dcHelper.language.german)
                            {
                                ActiveControl = keys[dcKeyboardKey.dcKey.kT];
                            }
                            break;
                        case 1037: ActiveControl = keys[dcKeyboardKey.dcKey.kShift]; break;
                        default: break;
                    }
                }
            }
        }

        /// <summary>
        /// While a message is shown, the base menu handles Right. Otherwise focus moves by id to
        /// the control on the right, skipping OK or @ when they are hidden.
        /// </summary>
        internal override void KeyMenuRight()
        {
            if (MessageVisible)
            {
                base.KeyMenuRight();
            }
            else
            {
                if (fActiveControl != null)
                {
                    switch (fActiveControl.Id)
                    {
                        // Falls through to cancel when OK is hidden, so Right never leaves focus
                        // on an invisible key.
                        case 1041: if (keys[dcKeyboardKey.dcKey.kOk].Visible)
                            {
                                ActiveControl = keys[dcKeyboardKey.dcKey.kOk];
                            }
                            else
                            {
                                ActiveControl = keys[dcKeyboardKey.dcKey.kCancel];
                            }
                            break;
                        case 2000: ActiveControl = keys[dcKeyboardKey.dcKey.kCancel]; break;
                        case 1027: ActiveControl = keys[dcKeyboardKey.dcKey.k2]; break;
                        case 1028: ActiveControl = keys[dcKeyboardKey.dcKey.k3]; break;
                        case 1029: ActiveControl = keys[dcKeyboardKey.dcKey.k4]; break;
                        case 1030: ActiveControl = keys[dcKeyboardKey.dcKey.k5]; break;
                        case 1031: ActiveControl = keys[dcKeyboardKey.dcKey.k6]; break;
                        case 1032: ActiveControl = keys[dcKeyboardKey.dcKey.k7]; break;
                        case 1033: ActiveControl = keys[dcKeyboardKey.dcKey.k8]; break;
                        case 1034: ActiveControl = keys[dcKeyboardKey.dcKey.k9]; break;
                        case 1035: ActiveControl = keys[dcKeyboardKey.dcKey.k0]; break;
                        case 1016: ActiveControl = keys[dcKeyboardKey.dcKey.kW]; break;
                        case 1022: ActiveControl = keys[dcKeyboardKey.dcKey.kE]; break;
                        case 1004: ActiveControl = keys[dcKeyboardKey.dcKey.kR]; break;
                        case 1017: ActiveControl = keys[dcKeyboardKey.dcKey.kT]; break;
                        case 1019:
                            if (dcXnaGameBase.myPrefs.Language == dcHelper.language.german)
                            {
                                ActiveControl = keys[dcKeyboardKey.dcKey.kZ];
                            }
                            else
                            {
                                ActiveControl = keys[dcKeyboardKey.dcKey.kY];
                            }
                            break;
                        case 1025: if (dcXnaGameBase.myPrefs.Language == dcHelper.language.german)
                            {
                                ActiveControl = keys[dcKeyboardKey.dcKey.kU];
                            }
                            else
                            {
                                ActiveControl = keys[dcKeyboardKey.dcKey.kX];
                            }
                            break;
                        case 1020: ActiveControl = keys[dcKeyboardKey.dcKey.kI]; break;
                        case 1008: ActiveControl = keys[dcKeyboardKey.dcKey.kO]; break;
                        case 1014: ActiveControl = keys[dcKeyboardKey.dcKey.kP]; break;
                        case 1000: ActiveControl = keys[dcKeyboardKey.dcKey.kS]; break;
                        case 1018: ActiveControl = keys[dcKeyboardKey.dcKey.kD]; break;
                        case 1003: ActiveControl = keys[dcKeyboardKey.dcKey.kF]; break;
                        case 1005: ActiveControl = keys[dcKeyboardKey.dcKey.kG]; break;
                        case 1006: ActiveControl = keys[dcKeyboardKey.dcKey.kH]; break;
                        case 1007: ActiveControl = keys[dcKeyboardKey.dcKey.kJ]; break;
                        case 1009: ActiveControl = keys[dcKeyboardKey.dcKey.kK]; break;
                        case 1010: ActiveControl = keys[dcKeyboardKey.dcKey.kL]; break;
                        // The @ key is only a target in Email mode, when StartInput made it
                        // visible. Otherwise focus does not move.
                        case 1011: if (keys[dcKeyboardKey.dcKey.kAt].Visible)
                            {
                                ActiveControl = keys[dcKeyboardKey.dcKey.kAt];
                            }
                            break;
                        case 1024:  if (dcXnaGameBase.myPrefs.Language == dcHelper.language.german)
                            {
                                ActiveControl = keys[dcKeyboardKey.dcKey.kX];
                            }
                            else
                            {
                                ActiveControl = keys[dcKeyboardKey.dcKey.kU];
                            }
                            break;
                        case 1023: ActiveControl = keys[dcKeyboardKey.dcKey.kC]; break;
                        case 1002: ActiveControl = keys[dcKeyboardKey.dcKey.kV]; break;
                        case 1021: ActiveControl = keys[dcKeyboardKey.dcKey.kB]; break;
                        case 1001: ActiveControl = keys[dcKeyboardKey.dcKey.kN]; break;
                        case 1013: ActiveControl = keys[dcKeyboardKey.dcKey.kM]; break;
                        case 1012: ActiveControl = keys[dcKeyboardKey.dcKey.kDot]; break;
                        case 1038: ActiveControl = keys[dcKeyboardKey.dcKey.kMinus]; break;
                        case 1039: ActiveControl = keys[dcKeyboardKey.dcKey.kUnderscore]; break;
                        // From the rectangle, Right jumps to the function keys on the row above
                        // the digits.
                        case click_rect: ActiveControl = keys[dcKeyboardKey.dcKey.kBackspace]; break;
                        default: break;
                    }
                }
            }
        }

        /// <summary>
        /// While the keyboard is visible, Select presses the focused key. The control's id is cast
        /// to a key value, so it must also be a key in the dictionary. In every other state,
        /// including while sliding, the base menu handles Select.
        /// </summary>
        internal override void KeyMenuSelect()
        {
            if (keyboardMode == KeypadMode.visible)
            {
                if (fActiveControl != null)
                {
                    // Controls whose id is not a defined key value, such as the rectangle, are
                    // ignored here, so Select on them does nothing while the keyboard is up.
                    if(Enum.IsDefined(typeof(dcKeyboardKey.dcKey), fActiveControl.Id))
                    {
                        KeyClicked(keys[(dcKeyboardKey.dcKey)fActiveControl.Id]);
                    }
                }
            }
            else
            {
                base.KeyMenuSelect();
            }
        }
    }
}
