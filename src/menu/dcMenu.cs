using System;
using DiamondCaves.gameEngine;
using DiamondCaves.menu.menuHelper;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DiamondCaves.menu
{
    /// <summary>
    /// Base of every menu: a screen of controls drawn into its own render target, with an appear
    /// and a disappear transition (fade and slide, 15 steps) that dcXnaGameBase composites, click
    /// and key routing to the controls, and the back button event.
    /// </summary>
    internal abstract class dcMenu : dcContainer, IDisposable
    {
        internal enum MenuStatus { none, appearing, visible, disappearing, finished }

        /// <summary>
        /// Appearing, the side the menu comes in from; disappearing, the side it leaves to.
        /// </summary>
        internal enum TransferType { none, up, down, left, right }

        /// <summary>
        /// Number of Update steps of a transition; StatusCounter runs from this down to 0.
        /// </summary>
        private const int transferSteps = 15;

        internal static readonly Color[] StatusColorsWhite = MakeColors(255, 255, 255);
        internal static readonly Color[] StatusColorsWhite2 = MakeColors(180, 180, 180);
        internal static readonly Color[] StatusColorsYellow = MakeColors(255, 255, 220);
        internal static readonly Color[] StatusColorsYellow2 = MakeColors(180, 180, 145);
        internal static readonly Color[] StatusColorsGreen = MakeColors(220, 255, 220);
        internal static readonly Color[] StatusColorsGreen2 = MakeColors(145, 180, 145);
        internal static readonly Color StatusColorWhiteFull = new Color(255, 255, 255, 255);
        internal static readonly Color StatusColorWhite2Full = new Color(180, 180, 180, 255);
        internal static readonly Color StatusColorYellowFull = new Color(255, 255, 220, 255);
        internal static readonly Color StatusColorYellow2Full = new Color(180, 180, 145, 255);
        internal static readonly Color StatusColorGreenFull = new Color(220, 255, 220, 255);
        internal static readonly Color StatusColorGreen2Full = new Color(145, 180, 145, 255);

        protected GraphicsDevice graphicsDevice;
        protected RenderTarget2D fRenderTarget;
        protected Rectangle fRenderRect;
        protected MenuStatus status;
        protected int statusCounter;
        protected dcControl fActiveControl;

        protected bool fDisplayLogo;
        protected bool fFadeIn;
        protected bool fFadeOut;
        protected bool fLogoFadeIn;
        protected bool fLogoFadeOut;
        protected TransferType fAppearType;
        protected TransferType fDisappearType;

        internal event EventHandler<dcEvent> OnBackButtonClick;

        internal dcMenu(GraphicsDevice gfd, int width, int height, bool displayLogo, bool fadeIn, bool fadeOut,
                        bool logoFadeIn, bool logoFadeOut, MenuStatus initialStatus,
                        TransferType appearType, TransferType disappearType)
            : base(-1, new Rectangle(0, 0, width, height))
        {
            graphicsDevice = gfd;
            fRenderRect = new Rectangle(0, 0, width, height);
            fRenderTarget = new RenderTarget2D(gfd, width, height);
            fDisplayLogo = displayLogo;
            fFadeIn = fadeIn;
            fFadeOut = fadeOut;
            fLogoFadeIn = logoFadeIn;
            fLogoFadeOut = logoFadeOut;
            fAppearType = appearType;
            fDisappearType = disappearType;
            Status = initialStatus;
        }

        /// <summary>
        /// A full screen menu.
        /// </summary>
        internal dcMenu(GraphicsDevice gfd, bool displayLogo, bool fadeIn, bool fadeOut, bool logoFadeIn, bool logoFadeOut,
                        TransferType appearType, TransferType disappearType)
            : this(gfd, dcXnaGameBase.width, dcXnaGameBase.height, displayLogo, fadeIn, fadeOut, logoFadeIn, logoFadeOut,
                   MenuStatus.appearing, appearType, disappearType)
        {
        }

        /// <summary>
        /// A menu of its own size (a panel drawn over another menu), fading without logo or slide.
        /// </summary>
        internal dcMenu(GraphicsDevice gfd, int width, int height)
            : this(gfd, width, height, false, true, true, false, false, MenuStatus.appearing, TransferType.none, TransferType.none)
        {
        }

        private static Color[] MakeColors(byte r, byte g, byte b)
        {
            // Index = StatusCounter: 0 is transparent, 15 opaque.
            Color[] res = new Color[transferSteps + 1];
            for (int i = 0; i <= transferSteps; i++)
            {
                res[i] = new Color(r, g, b, (byte)(i * 17));
            }
            return res;
        }

        /// <summary>
        /// The highlighted control; moving it moves the highlight.
        /// </summary>
        internal dcControl ActiveControl
        {
            get { return fActiveControl; }
            set
            {
                if (value != fActiveControl)
                {
                    if (fActiveControl != null)
                    {
                        fActiveControl.isHighlight = false;
                    }
                    fActiveControl = value;
                    if (fActiveControl != null)
                    {
                        fActiveControl.isHighlight = true;
                    }
                }
            }
        }

        /// <summary>
        /// Setting appearing or disappearing starts the transition counter at 15.
        /// </summary>
        internal MenuStatus Status
        {
            get { return status; }
            set
            {
                status = value;
                statusCounter = (value == MenuStatus.appearing || value == MenuStatus.disappearing) ? transferSteps : 0;
            }
        }

        internal int StatusCounter { get { return statusCounter; } }

        internal Texture2D Texture { get { return fRenderTarget; } }

        internal TransferType AppearType
        {
            get { return fAppearType; }
            set { fAppearType = value; }
        }

        internal TransferType DisappearType
        {
            get { return fDisappearType; }
            set { fDisappearType = value; }
        }

        internal bool DisplayLogo
        {
            get { return fDisplayLogo; }
            set { fDisplayLogo = value; }
        }

        internal bool FadeIn
        {
            get { return fFadeIn; }
            set { fFadeIn = value; }
        }

        internal bool FadeOut
        {
            get { return fFadeOut; }
            set { fFadeOut = value; }
        }

        /// <summary>
        /// Horizontal draw offset of the texture during a left or right slide, one screen width at
        /// most.
        /// </summary>
        internal int TransferOffsetX
        {
            get
            {
                return TransferOffset(TransferType.left, TransferType.right, dcXnaGameBase.width);
            }
        }

        internal int TransferOffsetY
        {
            get
            {
                return TransferOffset(TransferType.up, TransferType.down, dcXnaGameBase.height);
            }
        }

        /// <summary>
        /// Appearing, the offset shrinks from a full screen on the side the menu comes from to 0;
        /// disappearing, it grows from 0 to a full screen on the side it leaves to.
        /// </summary>
        private int TransferOffset(TransferType negative, TransferType positive, int size)
        {
            TransferType type;
            int steps;
            switch (status)
            {
                case MenuStatus.appearing:
                    type = fAppearType;
                    steps = statusCounter;
                    break;
                case MenuStatus.disappearing:
                    type = fDisappearType;
                    steps = transferSteps - statusCounter;
                    break;
                default:
                    return 0;
            }
            if (type == negative)
            {
                return -steps * size / transferSteps;
            }
            if (type == positive)
            {
                return steps * size / transferSteps;
            }
            return 0;
        }

        internal void FireBackButton()
        {
            OnBackButtonClick?.Invoke(this, dcEvent.withoutTouch);
        }

        internal abstract bool ClickId(int id, object tag);
        internal abstract void Drag(int x, int y, int deltax, int deltay);
        internal abstract void DragEnd(int x, int y, int deltax, int deltay);
        internal abstract void Scroll(int x, int y, int delta);
        internal abstract void Activate(dcMenu parentMenu);
        protected abstract void DrawMenuBefore(bool background);
        protected abstract void DrawMenuAfter(bool background);
        internal abstract void KeyMenuUp();
        internal abstract void KeyMenuDown();
        internal abstract void KeyMenuLeft();
        internal abstract void KeyMenuRight();

        /// <summary>
        /// Counts a running transition down; at 0 an appearing menu is visible and a disappearing
        /// one finished.
        /// </summary>
        internal virtual void Update(bool background)
        {
            if (status == MenuStatus.appearing || status == MenuStatus.disappearing)
            {
                if (statusCounter > 0)
                {
                    statusCounter--;
                }
                if (statusCounter == 0)
                {
                    status = status == MenuStatus.appearing ? MenuStatus.visible : MenuStatus.finished;
                }
            }
        }

        /// <summary>
        /// Hands the click to ClickId of each visible control under it, in list order, until one
        /// reports it handled.
        /// </summary>
        internal virtual void Click(int x, int y)
        {
            foreach (dcControl ctrl in fControls.ToArray())
            {
                if (ctrl.Visible && ctrl.Hit(x, y) && ClickId(ctrl.Id, ctrl.Tag))
                {
                    break;
                }
            }
        }

        internal virtual void KeyMenuSelect()
        {
            if (fActiveControl != null)
            {
                ClickId(fActiveControl.Id, fActiveControl.Tag);
            }
        }

        internal virtual bool GetLogoFadeIn(dcMenu prevMenu)
        {
            return fLogoFadeIn;
        }

        internal virtual bool GetLogoFadeOut(dcMenu nextMenu)
        {
            return fLogoFadeOut;
        }

        /// <summary>
        /// Renders the menu into its texture: DrawMenuBefore, the visible controls, the highlight
        /// of the active control, DrawMenuAfter, then what lies on top (DrawOnTop).
        /// </summary>
        internal virtual void Draw(bool background, bool doHighlight)
        {
            graphicsDevice.SetRenderTarget(fRenderTarget);
            graphicsDevice.Clear(Color.Transparent);
            dcXnaGameBase.spriteBatch.Begin(SpriteSortMode.Deferred, dcXnaGameBase.fadeBlendState);
            DrawMenuBefore(background);
            Draw(background);
            if (doHighlight && fActiveControl != null && fActiveControl.Visible && fActiveControl is IHighlightable)
            {
                ((IHighlightable)fActiveControl).DrawHighlight();
            }
            DrawMenuAfter(background);
            DrawOnTop(background, doHighlight);
            dcXnaGameBase.spriteBatch.End();
        }

        /// <summary>
        /// Drawn last, over the menu's own drawing (the message box of dcMessageMenu).
        /// </summary>
        protected virtual void DrawOnTop(bool background, bool doHighlight)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                fRenderTarget?.Dispose();
                fRenderTarget = null;
            }
        }
    }
}
