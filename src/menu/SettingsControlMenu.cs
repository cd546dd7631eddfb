/*
 * Builds and runs a screen where two players can rebind six actions each: up, down, left, right,
 * touch and ignit. The constructor lays out a grid with row captions on the left, player one's
 * column at 3/7 of the width and player two's at 5/7, and one value label per cell that shows the
 * stored key from the shared prefs. Choosing a value label in ClickId puts it into capture mode:
 * it blinks a prompt, its id goes into whichKey, a raw key is requested from the shared input
 * object and a spinner is shown. The next raw key then reaches MyInput_OnRawKeyPressed, which
 * stores it in the matching prefs slot unless it is Escape, calls RemoveDuplicateKey and redraws
 * every label. The KeyMenu methods move focus around the grid, and the back control raises
 * OnCancelClick.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using DiamondCaves.gameEngine;

namespace DiamondCaves.menu
{
    /// <summary>
    /// Steuerungsmenu des Spiels
    /// </summary>
    class SettingsControlMenu : dcMenu
    {
        internal static SettingsControlMenu mySettingsControlMenu;
        /// <summary>
        /// Raised by ClickId when the back control is chosen, with menuHelper.dcEvent.withoutTouch.
        /// It is invoked without a null check, so a handler has to be attached before back can be
        /// clicked.
        /// </summary>
        internal event EventHandler<menuHelper.dcEvent> OnCancelClick;

        /// <summary>
        /// Control ids: 0 is back, 1 to 6 are player one's rows and 7 to 12 are player two's, both
        /// in screen order from top to bottom. Each id is given to its control, comes back as
        /// ClickId's id and as fActiveControl.Id, and is kept in whichKey. Controls built with -1
        /// match no case in any switch here.
        /// </summary>
        const int click_back = 0;
        const int click_play1_up = 1;
        const int click_play1_down = 2;
        const int click_play1_left = 3;
        const int click_play1_right = 4;
        const int click_play1_touch = 5;
        const int click_play1_ignit = 6;
        const int click_play2_up = 7;
        const int click_play2_down = 8;
        const int click_play2_left = 9;
        const int click_play2_right = 10;
        const int click_play2_touch = 11;
        const int click_play2_ignit = 12;

        /// <summary>
        /// The interactive controls are kept in fields so that RefreshKeys, the key handler and the
        /// navigation methods can change their text, blink state and focus.
        /// </summary>
        readonly dcLabelImage back;
        readonly dcLabel play1_up;
        readonly dcLabel play1_down;
        readonly dcLabel play1_left;
        readonly dcLabel play1_right;
        readonly dcLabel play1_touch;
        readonly dcLabel play1_ignit;
        readonly dcLabel play2_up;
        readonly dcLabel play2_down;
        readonly dcLabel play2_left;
        readonly dcLabel play2_right;
        readonly dcLabel play2_touch;
        readonly dcLabel play2_ignit;
        /// <summary>
        /// Spinner that is visible only while a key capture is pending.
        /// </summary>
        readonly dcRotateImage wait;

        /// <summary>
        /// Id of the label that is waiting for a key. It starts at 0, which is click_back and
        /// matches no case in the key handler, so a raw key that arrives before any label is chosen
        /// changes no binding. It keeps its value after a key has been stored.
        /// </summary>
        int whichKey;

        /// <summary>
        /// Konstruktor
        /// </summary>
        internal SettingsControlMenu(GraphicsDevice gfd)
            : base(gfd, true, true, true, false, false, TransferType.down, TransferType.down)
        {
            // The handler is subscribed on the shared static input object. Removing it first means
            // this instance's handler is attached at most once. Delegates of other instances have
            // a different target and are not affected by the removal.
            dcXnaGameBase.myInput.OnRawKeyPressed -= MyInput_OnRawKeyPressed;
            dcXnaGameBase.myInput.OnRawKeyPressed += MyInput_OnRawKeyPressed;

            // The back control sits in the top-left corner, inset by the platform safe area on
            // both axes.
            back = new dcLabelImage(click_back, new Vector2(dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical), dcImage.ImageType.backUp, ControlAlign.leftTop, dcXnaGameBase.myLocalizer.GetString("Menu_back"));
            fControls.Add(back);

            // Left-column captions, one per row. Row n, for n from 1 to 6, sits at Factor30 +
            // Factor70 * n, the same y as the value labels built below, so each caption lines up
            // with both players' cells.
            fControls.Add(new dcLabel(-1, new Vector2(dcXnaScaler.Factor20 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor30 + dcXnaScaler.Factor70), dcXnaGameBase.myLocalizer.GetString("ctrl_up"), ControlAlign.leftTop, dcXnaGfx.FontSize.big));
            fControls.Add(new dcLabel(-1, new Vector2(dcXnaScaler.Factor20 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor30 + dcXnaScaler.Factor70 * 2), dcXnaGameBase.myLocalizer.GetString("ctrl_down"), ControlAlign.leftTop, dcXnaGfx.FontSize.big));
            fControls.Add(new dcLabel(-1, new Vector2(dcXnaScaler.Factor20 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor30 + dcXnaScaler.Factor70 * 3), dcXnaGameBase.myLocalizer.GetString("ctrl_left"), ControlAlign.leftTop, dcXnaGfx.FontSize.big));
            fControls.Add(new dcLabel(-1, new Vector2(dcXnaScaler.Factor20 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor30 + dcXnaScaler.Factor70 * 4), dcXnaGameBase.myLocalizer.GetString("ctrl_right"), ControlAlign.leftTop, dcXnaGfx.FontSize.big));
            fControls.Add(new dcLabel(-1, new Vector2(dcXnaScaler.Factor20 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor30 + dcXnaScaler.Factor70 * 5), dcXnaGameBase.myLocalizer.GetString("ctrl_touch"), ControlAlign.leftTop, dcXnaGfx.FontSize.big));
            fControls.Add(new dcLabel(-1, new Vector2(dcXnaScaler.Factor20 + dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor30 + dcXnaScaler.Factor70 * 6), dcXnaGameBase.myLocalizer.GetString("ctrl_ignit"), ControlAlign.leftTop, dcXnaGfx.FontSize.big));

            // Column headers are centred at 3/7 and 5/7 of the screen width. With a width of 1400,
            // for example, they land at 600 and 1000. The value labels below use the same x
            // positions so that each column stays centred under its header.
            fControls.Add(new dcLabel(-1, new Vector2(dcXnaGameBase.width * 3 / 7, dcXnaScaler.Factor10), dcXnaGameBase.myLocalizer.GetString("ctrl_player") + " 1", ControlAlign.centerTop, dcXnaGfx.FontSize.big));
            fControls.Add(new dcLabel(-1, new Vector2(dcXnaGameBase.width * 5 / 7, dcXnaScaler.Factor10), dcXnaGameBase.myLocalizer.GetString("ctrl_player") + " 2", ControlAlign.centerTop, dcXnaGfx.FontSize.big));

            // Value labels start with empty text. RefreshKeys fills them in at the end of the
            // constructor.
            play1_up = new dcLabel(click_play1_up, new Vector2(dcXnaGameBase.width * 3 / 7, dcXnaScaler.Factor30 + dcXnaScaler.Factor70), string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(play1_up);
            play1_down = new dcLabel(click_play1_down, new Vector2(dcXnaGameBase.width * 3 / 7, dcXnaScaler.Factor30 + dcXnaScaler.Factor70 * 2), string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(play1_down);
            play1_left = new dcLabel(click_play1_left, new Vector2(dcXnaGameBase.width * 3 / 7, dcXnaScaler.Factor30 + dcXnaScaler.Factor70 * 3), string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(play1_left);
            play1_right = new dcLabel(click_play1_right, new Vector2(dcXnaGameBase.width * 3 / 7, dcXnaScaler.Factor30 + dcXnaScaler.Factor70 * 4), string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(play1_right);
            play1_touch = new dcLabel(click_play1_touch, new Vector2(dcXnaGameBase.width * 3 / 7, dcXnaScaler.Factor30 + dcXnaScaler.Factor70 * 5), string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(play1_touch);
            play1_ignit = new dcLabel(click_play1_ignit, new Vector2(dcXnaGameBase.width * 3 / 7, dcXnaScaler.Factor30 + dcXnaScaler.Factor70 * 6), string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(play1_ignit);

            play2_up = new dcLabel(click_play2_up, new Vector2(dcXnaGameBase.width * 5 / 7, dcXnaScaler.Factor30 + dcXnaScaler.Factor70), string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(play2_up);
            play2_down = new dcLabel(click_play2_down, new Vector2(dcXnaGameBase.width * 5 / 7, dcXnaScaler.Factor30 + dcXnaScaler.Factor70 * 2), string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(play2_down);
            play2_left = new dcLabel(click_play2_left, new Vector2(dcXnaGameBase.width * 5 / 7, dcXnaScaler.Factor30 + dcXnaScaler.Factor70 * 3), string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(play2_left);
            play2_right = new dcLabel(click_play2_right, new Vector2(dcXnaGameBase.width * 5 / 7, dcXnaScaler.Factor30 + dcXnaScaler.Factor70 * 4), string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(play2_right);
            play2_touch = new dcLabel(click_play2_touch, new Vector2(dcXnaGameBase.width * 5 / 7, dcXnaScaler.Factor30 + dcXnaScaler.Factor70 * 5), string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(play2_touch);
            play2_ignit = new dcLabel(click_play2_ignit, new Vector2(dcXnaGameBase.width * 5 / 7, dcXnaScaler.Factor30 + dcXnaScaler.Factor70 * 6), string.Empty, ControlAlign.centerTop, dcXnaGfx.FontSize.big);
            fControls.Add(play2_ignit);

            // Placed at the top-right corner and aligned by its right edge, mirroring the back
            // control. It stays hidden until ClickId starts a capture.
            wait = new dcRotateImage(-1, new Vector2(dcXnaGameBase.width - dcXnaScaler.Factor10 - dcXnaGameBase.mySystemSettings.SafeAreaHorizontal, dcXnaScaler.Factor10 + dcXnaGameBase.mySystemSettings.SafeAreaVertical), dcImage.ImageType.wait, ControlAlign.rightTop);
            fControls.Add(wait);
            wait.Visible = false;

            // Fills the value labels from the stored prefs. This has to happen after all twelve
            // labels exist, because RefreshKeys writes to each of them.
            RefreshKeys();
        }

        /// <summary>
        /// Aktualisiert die Anzeige der Tasten
        /// </summary>
        private void RefreshKeys()
        {
            // Each label shows the enum name of the stored Keys value in brackets; Keys.Up, for
            // example, becomes "[Up]". All twelve labels are rewritten on every call, which
            // replaces any "press key" prompt and also shows slots that RemoveDuplicateKey may
            // have changed.
            play1_up.Text = "[" + dcXnaGameBase.myPrefs.Player1_KeyUp.ToString() + "]";
            play1_down.Text = "[" + dcXnaGameBase.myPrefs.Player1_KeyDown.ToString() + "]";
            play1_left.Text = "[" + dcXnaGameBase.myPrefs.Player1_KeyLeft.ToString() + "]";
            play1_right.Text = "[" + dcXnaGameBase.myPrefs.Player1_KeyRight.ToString() + "]";
            play1_touch.Text = "[" + dcXnaGameBase.myPrefs.Player1_KeyTouch.ToString() + "]";
            play1_ignit.Text = "[" + dcXnaGameBase.myPrefs.Player1_KeyIgnit.ToString() + "]";

            play2_up.Text = "[" + dcXnaGameBase.myPrefs.Player2_KeyUp.ToString() + "]";
            play2_down.Text = "[" + dcXnaGameBase.myPrefs.Player2_KeyDown.ToString() + "]";
            play2_left.Text = "[" + dcXnaGameBase.myPrefs.Player2_KeyLeft.ToString() + "]";
            play2_right.Text = "[" + dcXnaGameBase.myPrefs.Player2_KeyRight.ToString() + "]";
            play2_touch.Text = "[" + dcXnaGameBase.myPrefs.Player2_KeyTouch.ToString() + "]";
            play2_ignit.Text = "[" + dcXnaGameBase.myPrefs.Player2_KeyIgnit.ToString() + "]";
        }

        /// <summary>
        /// EIne Taste wurde gedrückt
        /// </summary>
        void MyInput_OnRawKeyPressed(Keys key)
        {
            // These two steps run for every raw key, whatever whichKey holds, so the spinner is
            // hidden even when no slot matches.
            dcXnaGameBase.myInput.waitForKeysUp = true;
            wait.Visible = false;

            // Selects the slot chosen in ClickId. Each case follows the same pattern: stop the
            // label's blinking, then, unless the key is Escape, store the key in the matching
            // prefs property and call RemoveDuplicateKey with that slot's KeyType.
            switch (whichKey)
            {
                case (click_play1_up):
                    play1_up.blink = false;
                    // Escape cancels the capture. The stored key stays as it was, and RefreshKeys
                    // below turns the prompt back into that key.
                    if (key != Keys.Escape)
                    {
                        dcXnaGameBase.myPrefs.Player1_KeyUp = key;
                        // Called after the assignment and with the KeyType of the slot that was
                        // just set, so it works against the new key.
                        dcXnaGameBase.myPrefs.RemoveDuplicateKey(dcXnaPrefs.KeyType.up1);
                    }
                    break;
                case (click_play1_down):
                    play1_down.blink = false;
                    if (key != Keys.Escape)
                    {
                        dcXnaGameBase.myPrefs.Player1_KeyDown = key;
                        dcXnaGameBase.myPrefs.RemoveDuplicateKey(dcXnaPrefs.KeyType.down1);
                    }
                    break;
                case (click_play1_left):
                    play1_left.blink = false;
                    if (key != Keys.Escape)
                    {
                        dcXnaGameBase.myPrefs.Player1_KeyLeft = key;
                        dcXnaGameBase.myPrefs.RemoveDuplicateKey(dcXnaPrefs.KeyType.left1);
                    }
                    break;
                case (click_play1_right):
                    play1_right.blink = false;
                    if (key != Keys.Escape)
                    {
                        dcXnaGameBase.myPrefs.Player1_KeyRight = key;
                        dcXnaGameBase.myPrefs.RemoveDuplicateKey(dcXnaPrefs.KeyType.right1);
                    }
                    break;
                case (click_play1_touch):
                    play1_touch.blink = false;
                    if (key != Keys.Escape)
                    {
                        dcXnaGameBase.myPrefs.Player1_KeyTouch = key;
                        dcXnaGameBase.myPrefs.RemoveDuplicateKey(dcXnaPrefs.KeyType.touch1);
                    }
                    break;
                case (click_play1_ignit):
                    play1_ignit.blink = false;
                    if (key != Keys.Escape)
                    {
                        dcXnaGameBase.myPrefs.Player1_KeyIgnit = key;
                        dcXnaGameBase.myPrefs.RemoveDuplicateKey(dcXnaPrefs.KeyType.ignit1);
                    }
                    break;
                
                // Player two's cases mirror player one's, using the KeyType values with suffix 2.
                case (click_play2_up):
                    play2_up.blink = false;
                    if (key != Keys.Escape)
                    {
                        dcXnaGameBase.myPrefs.Player2_KeyUp = key;
                        dcXnaGameBase.myPrefs.RemoveDuplicateKey(dcXnaPrefs.KeyType.up2);
                    }
                    break;
                case (click_play2_down):
                    play2_down.blink = false;
                    if (key != Keys.Escape)
                    {
                        dcXnaGameBase.myPrefs.Player2_KeyDown = key;
                        dcXnaGameBase.myPrefs.RemoveDuplicateKey(dcXnaPrefs.KeyType.down2);
                    }
                    break;
                case (click_play2_left):
                    play2_left.blink = false;
                    if (key != Keys.Escape)
                    {
                        dcXnaGameBase.myPrefs.Player2_KeyLeft = key;
                        dcXnaGameBase.myPrefs.RemoveDuplicateKey(dcXnaPrefs.KeyType.left2);
                    }
                    break;
                case (click_play2_right):
                    play2_right.blink = false;
                    if (key != Keys.Escape)
                    {
                        dcXnaGameBase.myPrefs.Player2_KeyRight = key;
                        dcXnaGameBase.myPrefs.RemoveDuplicateKey(dcXnaPrefs.KeyType.right2);
                    }
                    break;
                case (click_play2_touch):
                    play2_touch.blink = false;
                    if (key != Keys.Escape)
                    {
                        dcXnaGameBase.myPrefs.Player2_KeyTouch = key;
                        dcXnaGameBase.myPrefs.RemoveDuplicateKey(dcXnaPrefs.KeyType.touch2);
                    }
                    break;
                case (click_play2_ignit):
                    play2_ignit.blink = false;
                    if (key != Keys.Escape)
                    {
                        dcXnaGameBase.myPrefs.Player2_KeyIgnit = key;
                        dcXnaGameBase.myPrefs.RemoveDuplicateKey(dcXnaPrefs.KeyType.ignit2);
                    }
                    break;

                // Reached when whichKey is 0 (back) or any id outside 1 to 12. No prefs are
                // written in that case.
                default: break;
            }

            // Runs on every path, including Escape and the default case, so the label that blinked
            // the prompt always shows a key again.
            RefreshKeys();
        }

        /// <summary>
        /// Wird alle 'fTimeToUpdate' Millisekunden aufgerufen
        /// </summary>
        internal override void Update(bool background)
        {
            // Adds no behaviour of its own and defers entirely to the base menu update.
            base.Update(background);
        }

        /// <summary>
        /// Zeichnet das Menü vor allen anderen Controls
        /// </summary>
        protected override void DrawMenuBefore(bool background)
        {
        }

        /// <summary>
        /// Zeichnet das Menü nachdem alle anderen Controls gezeichnet wurden
        /// </summary>
        protected override void DrawMenuAfter(bool background)
        {
        }

        /// <summary>
        /// Click auf einen Menüpunkt
        /// </summary>
        internal override bool ClickId(int id, object tag)
        {
            // Returns true when the id belongs to this menu and false otherwise, so that -1 and
            // unknown ids fall through.
            switch (id)
            {
                case (click_back):
                    // Back leaves the screen through the event only; no prefs are saved or changed
                    // here.
                    OnCancelClick(this, menuHelper.dcEvent.withoutTouch);
                    return true;

                // All twelve key ids share one block, and only the label they address differs
                // between them.
                case (click_play1_up):
                case (click_play1_down):
                case (click_play1_left):
                case (click_play1_right):
                case (click_play1_touch):
                case (click_play1_ignit):

                case (click_play2_up):
                case (click_play2_down):
                case (click_play2_left):
                case (click_play2_right):
                case (click_play2_touch):
                case (click_play2_ignit):
                    {
                        // Localized prompt that stays on the label until the next raw key arrives.
                        string pressKey = dcXnaGameBase.myLocalizer.GetString("ctrl_press");
                        dcLabel lb = null;

                        // Maps the id to its value label. Because the outer switch lets only ids 1
                        // to 12 reach this block, the default branch is never taken and lb is set
                        // before it is used.
                        switch (id)
                        {
                            case (click_play1_up): lb = play1_up; break;
                            case (click_play1_down): lb = play1_down; break;
                            case (click_play1_left): lb = play1_left; break;
                            case (click_play1_right): lb = play1_right; break;
                            case (click_play1_touch): lb = play1_touch; break;
                            case (click_play1_ignit): lb = play1_ignit; break;

                            case (click_play2_up): lb = play2_up; break;
                            case (click_play2_down): lb = play2_down; break;
                            case (click_play2_left): lb = play2_left; break;
                            case (click_play2_right): lb = play2_right; break;
                            case (click_play2_touch): lb = play2_touch; break;
                            case (click_play2_ignit): lb = play2_ignit; break;

                            default:
                                break;
                        }

                        // The label shows the prompt and blinks. The key handler clears blink and
                        // RefreshKeys restores the text.
                        lb.Text = pressKey;
                        lb.blink = true;
                        // whichKey is stored before the raw key is requested, so the handler
                        // already knows the slot when the key arrives. Choosing another label
                        // before pressing a key makes that label the target, while the first one
                        // keeps blinking its prompt.
                        whichKey = id;

                        // Asks the input object to deliver the next raw key through
                        // OnRawKeyPressed, and shows the spinner until it does.
                        dcXnaGameBase.myInput.needRawKey = true;
                        wait.Visible = true;

                        return true;
                    }

                default:
                    break;
            }

            // Reached only for ids outside 0 to 12, such as the -1 of the captions and headers.
            return false;
        }

        /// <summary>
        /// Click
        /// </summary>
        internal override void Click(int x, int y)
        {
            // Adds no behaviour of its own; the base class handles the click, presumably passing
            // control ids on to ClickId.
            base.Click(x, y);
        }

        /// <summary>
        /// Die Maus wurde bewegt
        /// </summary>
        internal override void Drag(int x, int y, int deltax, int deltay)
        {
        }

        /// <summary>
        /// Die Maus wurde bewegt
        /// </summary>
        internal override void DragEnd(int x, int y, int deltax, int deltay)
        {
        }

        /// <summary>
        /// Das Mausrad wurde gedreht
        /// </summary>
        internal override void Scroll(int x, int y, int delta)
        {
        }

        /// <summary>
        /// Taste nach oben
        /// </summary>
        internal override void KeyMenuUp()
        {
            // Moves focus one row up in the same column. The top row of either column goes to
            // back. Back itself has no case, so pressing up there leaves the focus unchanged, and
            // nothing happens when no control is active.
            if (fActiveControl != null)
            {
                switch (fActiveControl.Id)
                {
                    case ((int)click_play1_up):
                    case ((int)click_play2_up): ActiveControl = back; break;

                    case ((int)click_play1_down): ActiveControl = play1_up; break;
                    case ((int)click_play1_left): ActiveControl = play1_down; break;
                    case ((int)click_play1_right): ActiveControl = play1_left; break;
                    case ((int)click_play1_touch): ActiveControl = play1_right; break;
                    case ((int)click_play1_ignit): ActiveControl = play1_touch; break;

                    case ((int)click_play2_down): ActiveControl = play2_up; break;
                    case ((int)click_play2_left): ActiveControl = play2_down; break;
                    case ((int)click_play2_right): ActiveControl = play2_left; break;
                    case ((int)click_play2_touch): ActiveControl = play2_right; break;
                    case ((int)click_play2_ignit): ActiveControl = play2_touch; break;
                }
            }
        }

        /// <summary>
        /// Taste nach unten
        /// </summary>
        internal override void KeyMenuDown()
        {
            // Moves focus one row down in the same column; from back, focus goes to player one's
            // top row. The ignit rows have no case, so down stops at the bottom. For example,
            // three presses from back reach play1_left.
            if (fActiveControl != null)
            {
                switch (fActiveControl.Id)
                {
                    case ((int)click_back): ActiveControl = play1_up; break;
                    case ((int)click_play1_up): ActiveControl = play1_down; break;
                    case ((int)click_play1_down): ActiveControl = play1_left; break;
                    case ((int)click_play1_left): ActiveControl = play1_right; break;
                    case ((int)click_play1_right): ActiveControl = play1_touch; break;
                    case ((int)click_play1_touch): ActiveControl = play1_ignit; break;

                    case ((int)click_play2_up): ActiveControl = play2_down; break;
                    case ((int)click_play2_down): ActiveControl = play2_left; break;
                    case ((int)click_play2_left): ActiveControl = play2_right; break;
                    case ((int)click_play2_right): ActiveControl = play2_touch; break;
                    case ((int)click_play2_touch): ActiveControl = play2_ignit; break;
                }
            }
        }

        /// <summary>
        /// Taste nach links
        /// </summary>
        internal override void KeyMenuLeft()
        {
            // Moves focus from player two's column to the same row in player one's. Player one's
            // column and back have no case, so left does nothing there.
            if (fActiveControl != null)
            {
                switch (fActiveControl.Id)
                {
                    case ((int)click_play2_up): ActiveControl = play1_up; break;
                    case ((int)click_play2_down): ActiveControl = play1_down; break;
                    case ((int)click_play2_left): ActiveControl = play1_left; break;
                    case ((int)click_play2_right): ActiveControl = play1_right; break;
                    case ((int)click_play2_touch): ActiveControl = play1_touch; break;
                    case ((int)click_play2_ignit): ActiveControl = play1_ignit; break;
                }
            }
        }

        /// <summary>
        /// Taste nach rechts
        /// </summary>
        internal override void KeyMenuRight()
        {
            // Moves focus from player one's column to the same row in player two's; from back,
            // focus goes to player one's top row. Player two's column has no case, so right stops
            // there.
            if (fActiveControl != null)
            {
                switch (fActiveControl.Id)
                {
                    case ((int)click_back): ActiveControl = play1_up; break;
                    case ((int)click_play1_up): ActiveControl = play2_up; break;
                    case ((int)click_play1_down): ActiveControl = play2_down; break;
                    case ((int)click_play1_left): ActiveControl = play2_left; break;
                    case ((int)click_play1_right): ActiveControl = play2_right; break;
                    case ((int)click_play1_touch): ActiveControl = play2_touch; break;
                    case ((int)click_play1_ignit): ActiveControl = play2_ignit; break;
                }
            }
        }

        /// <summary>
        /// Ein Menü wird aktiv
        /// </summary>
        internal override void Activate(dcMenu parentMenu)
        {
            // Every time the menu becomes active, focus starts on back, whatever control was
            // focused before. parentMenu is not used.
            ActiveControl = back;
        }
    }
}
