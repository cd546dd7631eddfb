/*
 * Tests run inside OnDevice, which hands them to the game's thread through the RunningGame fixture
 * and passes in the program's graphics device, so menus are built and driven where the game runs
 * them. ProbeMenu and ProbeKeyboard subclass the framework's message and keyboard menus and stub
 * out drawing and the input handlers a test does not use. They record what reaches them: the ids
 * passed to ClickId, or the text each keyboard input ends with. Each test calls Click, Update and
 * the key methods directly, then checks those records or the menu's status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DiamondCaves.gameEngine;
using DiamondCaves.menu;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace dc5Droid.Tests
{
    /// <summary>
    /// The menu framework: click routing, the appear and disappear transitions, the on-screen
    /// keyboard and the message box, in the running program.
    /// </summary>
    [Collection(nameof(RunningGame))]
    public class MenuTests
    {
        /// <summary>
        /// A message menu that records the ids its ClickId receives.
        /// </summary>
        class ProbeMenu : dcMessageMenu
        {
            /// <summary>
            /// Ids in the order ClickId received them; tests clear the list between steps.
            /// </summary>
            internal readonly List<int> Clicked = new List<int>();
            /// <summary>
            /// Returned from every ClickId call; the first test shows that true keeps the click
            /// from reaching later controls.
            /// </summary>
            internal bool Handled;

            internal ProbeMenu(GraphicsDevice gd) : base(gd, true, true, true, false, false, TransferType.none, TransferType.none) { }
            internal void Add(dcControl ctrl) { fControls.Add(ctrl); }
            internal override bool ClickId(int id, object tag) { Clicked.Add(id); return Handled; }
            internal override void Drag(int x, int y, int deltax, int deltay) { }
            internal override void DragEnd(int x, int y, int deltax, int deltay) { }
            internal override void Scroll(int x, int y, int delta) { }
            internal override void Activate(dcMenu parentMenu) { }
            protected override void DrawMenuBefore(bool background) { }
            protected override void DrawMenuAfter(bool background) { }
            internal override void KeyMenuUp() { }
            internal override void KeyMenuDown() { }
        }

        /// <summary>
        /// A keyboard menu that takes clicks as SettingsMenu does, keyboard first, and records
        /// what each input ends with (the text, or null on cancel).
        /// </summary>
        class ProbeKeyboard : dcKeyboardMenu
        {
            internal readonly List<string> Results = new List<string>();

            internal ProbeKeyboard(GraphicsDevice gd) : base(gd, true, true, true, false, false, TransferType.none, TransferType.none)
            {
                // A confirmed input records its text and a cancelled one records null, so Results
                // holds one entry per finished input.
                OnInputFinished += (sender, e) => Results.Add(e.ok ? e.text : null);
            }
            internal KeypadMode Mode { get { return KeyboardMode; } }
            /// <summary>
            /// Starts with empty text in name mode; the keyboard test shows OK staying hidden below
            /// minLength.
            /// </summary>
            internal void Start(int minLength, int maxLength) { StartInput(minLength, maxLength, string.Empty, InputMode.Name); }
            /// <summary>
            /// Finds the key control by its key value; First throws if the keyboard has no such
            /// key, which fails the test.
            /// </summary>
            internal dcKeyboardKey Key(dcKeyboardKey.dcKey key) { return fControls.OfType<dcKeyboardKey>().First(k => k.Key == key); }
            /// <summary>
            /// Keyboard keys get the click first; only a click that CheckKeyboardClick does not
            /// take falls through to the menu's own controls.
            /// </summary>
            internal override void Click(int x, int y) { if (!CheckKeyboardClick(x, y)) base.Click(x, y); }
            internal override bool ClickId(int id, object tag) { return false; }
            internal override void Drag(int x, int y, int deltax, int deltay) { }
            internal override void DragEnd(int x, int y, int deltax, int deltay) { }
            internal override void Scroll(int x, int y, int delta) { }
            internal override void Activate(dcMenu parentMenu) { }
            protected override void DrawMenuBefore(bool background) { }
            protected override void DrawMenuAfter(bool background) { }
        }

        private readonly RunningGame fGame;

        public MenuTests(RunningGame game)
        {
            fGame = game;
        }

        /// <summary>
        /// Runs a test on the game's thread, with its device and what menus read from
        /// dcXnaGameBase as the running program set it.
        /// </summary>
        void OnDevice(Action<GraphicsDevice> test)
        {
            // Blocks until the game's thread has run the test; an exception thrown there comes
            // back out of fGame.Run, so a failed assert fails this test.
            fGame.Run(() => test(dcXnaGameBase.Instance.GraphicsDevice));
        }

        [Fact]
        public void ClickReachesTheFirstVisibleControlUnderIt()
        {
            OnDevice(gd =>
            {
                ProbeMenu menu = new ProbeMenu(gd);
                // Three controls in this order: 1 hidden over (0,0)-(100,100), 2 visible on the
                // same area, and 3 from (50,50) to (150,150).
                dcRectCtrl hidden = new dcRectCtrl(1, new Rectangle(0, 0, 100, 100), Color.White);
                hidden.Visible = false;
                menu.Add(hidden);
                menu.Add(new dcRectCtrl(2, new Rectangle(0, 0, 100, 100), Color.White));
                menu.Add(new dcRectCtrl(3, new Rectangle(50, 50, 100, 100), Color.White));

                // (200, 200) lies outside all three rectangles, so no id is recorded.
                menu.Click(200, 200);
                Assert.Empty(menu.Clicked);

                // Not handled: every visible control under the point is offered the click.
                menu.Click(75, 75);
                // (75, 75) is inside 2 and 3; hidden 1 is skipped, and the others are offered the
                // click in the order they were added.
                Assert.Equal(new[] { 2, 3 }, menu.Clicked);

                // Handled by the first: the one under it gets nothing.
                menu.Clicked.Clear();
                menu.Handled = true;
                menu.Click(75, 75);
                Assert.Equal(new[] { 2 }, menu.Clicked);
            });
        }

        [Fact]
        public void TransitionsEndAfterTheirCounterRunsDown()
        {
            OnDevice(gd =>
            {
                ProbeMenu menu = new ProbeMenu(gd);
                foreach ((dcMenu.MenuStatus start, dcMenu.MenuStatus end) in new[] {
                    (dcMenu.MenuStatus.appearing, dcMenu.MenuStatus.visible),
                    (dcMenu.MenuStatus.disappearing, dcMenu.MenuStatus.finished) })
                {
                    // Setting Status resets StatusCounter to 15; each Update counts it down, and
                    // the status changes only on the fifteenth.
                    menu.Status = start;
                    Assert.Equal(15, menu.StatusCounter);
                    for (int i = 0; i < 14; i++)
                    {
                        menu.Update(false);
                    }
                    Assert.Equal(start, menu.Status);
                    menu.Update(false);
                    Assert.Equal(end, menu.Status);
                }
            });
        }

        [Fact]
        public void KeyboardTypesANameAndOffersOkFromTheMinimumLength()
        {
            OnDevice(gd =>
            {
                ProbeKeyboard menu = new ProbeKeyboard(gd);
                menu.Start(4, 8);
                // The keypad shows itself over several updates; up to 200 are allowed before the
                // test asserts it is visible.
                for (int i = 0; i < 200 && menu.Mode != dcKeyboardMenu.KeypadMode.visible; i++)
                {
                    menu.Update(false);
                }
                Assert.Equal(dcKeyboardMenu.KeypadMode.visible, menu.Mode);

                void Press(dcKeyboardKey.dcKey key)
                {
                    Rectangle r = menu.Key(key).Rect;
                    menu.Click(r.Center.X, r.Center.Y);
                }

                Press(dcKeyboardKey.dcKey.kA);
                Press(dcKeyboardKey.dcKey.kB);
                // Shift is pressed until the C key reports shift, at most twice, whatever state
                // the shift key started in.
                for (int i = 0; i < 2 && !menu.Key(dcKeyboardKey.dcKey.kC).Shift; i++)
                {
                    Press(dcKeyboardKey.dcKey.kShift);
                }
                Press(dcKeyboardKey.dcKey.kC);
                Press(dcKeyboardKey.dcKey.kD);
                // Backspace drops the d, leaving abC; the capital applied to C only, since e later
                // comes out lower case.
                Press(dcKeyboardKey.dcKey.kBackspace);
                // "abC" is shorter than 4: OK is hidden and takes no click.
                Press(dcKeyboardKey.dcKey.kOk);
                Assert.Empty(menu.Results);

                Press(dcKeyboardKey.dcKey.kE);
                // At four characters, the minimum, OK is shown, and its click finishes the input
                // with abCe.
                Press(dcKeyboardKey.dcKey.kOk);
                Assert.Equal(new[] { "abCe" }, menu.Results);
            });
        }

        [Fact]
        public void MessageButtonsReachClickIdAsMsgOkAndMsgCancel()
        {
            OnDevice(gd =>
            {
                ProbeMenu menu = new ProbeMenu(gd);
                menu.Handled = true;
                // Control 7 covers the whole screen and ClickId claims every click, so any click
                // the message did not take would record 7.
                menu.Add(new dcRectCtrl(7, new Rectangle(0, 0, dcXnaGameBase.width, dcXnaGameBase.height), Color.White));
                menu.SetMessageText("Title", "line 1", "line 2");
                menu.ShowOkCancel();

                // Clicked all over, only the message's buttons answer.
                for (int x = 0; x < dcXnaGameBase.width; x += 4)
                {
                    for (int y = 0; y < dcXnaGameBase.height; y += 4)
                    {
                        menu.Click(x, y);
                    }
                }
                // Only the two message buttons were hit; the expected order after sorting means
                // msgOk is the smaller id.
                Assert.Equal(new[] { dcMessageMenu.msgOk, dcMessageMenu.msgCancel }, menu.Clicked.Distinct().OrderBy(id => id));

                menu.Clicked.Clear();
                // On the key path, moving right and then selecting sends msgCancel; after
                // HideMessage, a click reaches control 7 again.
                menu.KeyMenuRight();
                menu.KeyMenuSelect();
                menu.HideMessage();
                menu.Click(1, 1);
                Assert.Equal(new[] { dcMessageMenu.msgCancel, 7 }, menu.Clicked);
            });
        }
    }
}
