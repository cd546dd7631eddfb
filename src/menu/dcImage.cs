/*
 * A menu control that draws one sprite, picked from a fixed set of image kinds, at an anchor
 * point. The constructor looks up the sprite for the chosen kind and a white circle sprite for
 * highlighting, stores the anchor, then calls CalcRect. CalcRect rebuilds the base control's rect
 * from the anchor, the alignment and the sizing mode, and runs again whenever X, Y or SizeToFit
 * changes. Draw stretches the sprite into that rect, and DrawHighlight overlays the circle on the
 * same rect while the control is highlighted.
 */
using DiamondCaves.gameEngine;
using Microsoft.Xna.Framework;

namespace DiamondCaves.menu
{
    class dcImage : dcControl, IHighlightable
    {
        /// <summary>
        /// Kinds of image this control can show; GetPartFromType maps each kind to a sprite, and
        /// none falls back to the back-left button.
        /// </summary>
        internal enum ImageType
        {
            none,
            backLeft,
            backRight,
            backUp,
            backDown,
            play,
            quit,
            settings,
            info,
            facebook,
            lockImg,
            star1,
            star2,
            yingYang1,
            yingYang2,
            plus,
            minus,
            restart,
            next,
            world,
            medal1,
            medal2,
            extraDynamite1,
            extraDynamite2,
            extraHammer1,
            extraHammer2,
            extraTime1,
            extraTime2,
            extraShield1,
            extraShield2,
            help,
            tombstone,
            extra,
            skip,
            wait,
            friends,
            ok,
            cancel,
            circleWhite,
            up, down,
            ctrlHelp
        }

        /// <summary>
        /// The anchor point, not always the top-left corner: CalcRect offsets the drawn rect from
        /// it according to imgAlign.
        /// </summary>
        protected Vector2 startPos;
        protected ImageType type;
        protected ControlAlign imgAlign;
        protected dcXnaGfx.TexturePart texturePart;
        protected dcXnaGfx.TexturePart highlightTexturePart;

        /// <summary>
        /// Size from the constructor's rectangle, used only while SizeToFit is on; the Vector2
        /// constructor passes 0 by 0, so turning SizeToFit on there gives an empty rect.
        /// </summary>
        private readonly int initialWidth, initialHeight;

        private bool sizeToFit;
        /// <summary>
        /// The setter recalculates only when the value actually changes; when off, the rect takes
        /// the sprite's own pixel size.
        /// </summary>
        internal bool SizeToFit
        {
            get { return sizeToFit; }
            set { if (value != sizeToFit) { sizeToFit = value; CalcRect(); } }
        }


        /// <summary>
        /// Reads the sprite from the shared dcXnaGameBase.myGfx object at the moment of the call,
        /// so that object must already be set up.
        /// </summary>
        internal static dcXnaGfx.TexturePart GetPartFromType(ImageType type)
        {
            switch (type)
            {
                case ImageType.backLeft: return dcXnaGameBase.myGfx.BackLeftButton;
                case ImageType.backRight: return dcXnaGameBase.myGfx.BackRightButton;
                case ImageType.backUp: return dcXnaGameBase.myGfx.BackUpButton;
                case ImageType.backDown: return dcXnaGameBase.myGfx.BackDownButton;
                case ImageType.facebook: return dcXnaGameBase.myGfx.FacebookButton;
                case ImageType.info: return dcXnaGameBase.myGfx.InfoButton;
                case ImageType.settings: return dcXnaGameBase.myGfx.SettingsButton;
                case ImageType.play: return dcXnaGameBase.myGfx.PlayButton;
                case ImageType.skip: return dcXnaGameBase.myGfx.SkipButton;
                case ImageType.lockImg: return dcXnaGameBase.myGfx.LockImage;
                case ImageType.star1: return dcXnaGameBase.myGfx.Star1Image;
                case ImageType.star2: return dcXnaGameBase.myGfx.Star2Image;
                case ImageType.yingYang1: return dcXnaGameBase.myGfx.YingYang1Image;
                case ImageType.yingYang2: return dcXnaGameBase.myGfx.YingYang2Image;
                case ImageType.plus: return dcXnaGameBase.myGfx.PlusImage;
                case ImageType.minus: return dcXnaGameBase.myGfx.MinusImage;
                case ImageType.restart: return dcXnaGameBase.myGfx.RestartImage;
                case ImageType.next: return dcXnaGameBase.myGfx.NextImage;
                case ImageType.world: return dcXnaGameBase.myGfx.WorldImage;
                case ImageType.medal1: return dcXnaGameBase.myGfx.MedalImage1;
                case ImageType.medal2: return dcXnaGameBase.myGfx.MedalImage2;
                case ImageType.extra: return dcXnaGameBase.myGfx.ExtraImage;
                case ImageType.extraDynamite1: return dcXnaGameBase.myGfx.DynamiteImage1;
                case ImageType.extraDynamite2: return dcXnaGameBase.myGfx.DynamiteImage2;
                case ImageType.extraHammer1: return dcXnaGameBase.myGfx.HammerImage1;
                case ImageType.extraHammer2: return dcXnaGameBase.myGfx.HammerImage2;
                case ImageType.extraTime1: return dcXnaGameBase.myGfx.TimeImage1;
                case ImageType.extraTime2: return dcXnaGameBase.myGfx.TimeImage2;
                case ImageType.extraShield1: return dcXnaGameBase.myGfx.ShieldImage1;
                case ImageType.extraShield2: return dcXnaGameBase.myGfx.ShieldImage2;
                case ImageType.help: return dcXnaGameBase.myGfx.HelpImage;
                case ImageType.tombstone: return dcXnaGameBase.myGfx.TombStoneImage;
                case ImageType.quit: return dcXnaGameBase.myGfx.OffButton;
                case ImageType.wait: return dcXnaGameBase.myGfx.WaitImage;
                case ImageType.ok: return dcXnaGameBase.myGfx.OkImage;
                case ImageType.cancel: return dcXnaGameBase.myGfx.CancelImage;
                case ImageType.friends: return dcXnaGameBase.myGfx.FriendsImage;
                case ImageType.circleWhite: return dcXnaGameBase.myGfx.CircleWhiteImage;
                case ImageType.up: return dcXnaGameBase.myGfx.UpImage;
                case ImageType.down: return dcXnaGameBase.myGfx.DownImage;
                case ImageType.ctrlHelp: return dcXnaGameBase.myGfx.CtrlHelpImage;

                // Reached for none and for any value not listed above.
                default: return dcXnaGameBase.myGfx.BackLeftButton;
            }
        }


        /// <summary>
        /// The rectangle's X and Y become the anchor, and its width and height are kept for
        /// size-to-fit mode.
        /// </summary>
        internal dcImage(int id, Rectangle rectangle, ImageType type, ControlAlign imgAlign)
            : base(id, rectangle)
        {
            this.type = type;
            this.imgAlign = imgAlign;
            this.initialWidth = rectangle.Width;
            this.initialHeight = rectangle.Height;
            this.sizeToFit = false;

			// Must be assigned before CalcRect runs, because CalcRect reads this part's width and
			// height when SizeToFit is off.
			texturePart = GetPartFromType(type);
            // Every image uses the same circle sprite for its highlight, whatever its kind.
            highlightTexturePart = GetPartFromType(ImageType.circleWhite);

            startPos = new Vector2(rectangle.X, rectangle.Y);
            CalcRect();
        }
        /// <summary>
        /// Builds a zero-size rectangle, so the image is always drawn at the sprite's own size
        /// unless SizeToFit is later turned on.
        /// </summary>
        internal dcImage(int id, Vector2 topLeftPos, ImageType type, ControlAlign imgAlign)
            : this(id, new Rectangle((int)topLeftPos.X, (int)topLeftPos.Y, 0, 0), type, imgAlign)
        {                   
        }



        /// <summary>
        /// Setting X or Y moves the anchor and rebuilds the rect; the comparison is made against
        /// the float anchor value.
        /// </summary>
        internal int X
        {
            get { return (int)startPos.X; }
            set { if (value != startPos.X) { startPos.X = value; CalcRect(); } }
        }
        internal int Y
        {
            get { return (int)startPos.Y; }
            set { if (value != startPos.Y) { startPos.Y = value; CalcRect(); } }
        }



        /// <summary>
        /// For example, an anchor of (100, 50), a 40 by 20 sprite and center alignment give a rect
        /// at (80, 40), while rightBottom gives (60, 30). Halving uses integer division, so a width
        /// of 41 shifts by 20. An alignment value not listed in a switch leaves that axis at the
        /// anchor.
        /// </summary>
        protected void CalcRect()
        {
            // The rect is rebuilt from the anchor each time, so offsets from earlier calls never
            // build up.
            rect.X = (int)startPos.X;
            rect.Y = (int)startPos.Y;
            if (sizeToFit)
            {
                rect.Width = initialWidth;
                rect.Height = initialHeight;
            }
            else
            {
                rect.Width = texturePart.width;
                rect.Height = texturePart.height;
            }
            switch (imgAlign)
            {
                case ControlAlign.centerTop:
                case ControlAlign.center:
                case ControlAlign.centerBottom:
                    rect.X -= (int)(rect.Width / 2);
                    break;
                case ControlAlign.leftCenter:
                case ControlAlign.leftBottom:
                case ControlAlign.leftTop:
                    break;
                case ControlAlign.rightCenter:
                case ControlAlign.rightTop:
                case ControlAlign.rightBottom:
                    rect.X -= rect.Width;
                    break;
            }
            switch (imgAlign)
            {
                case ControlAlign.leftCenter:
                case ControlAlign.center:
                case ControlAlign.rightCenter:
                    rect.Y -= (int)(rect.Height / 2);
                    break;
                case ControlAlign.centerTop:
                case ControlAlign.leftTop:
                case ControlAlign.rightTop:
                    break;
                case ControlAlign.centerBottom:
                case ControlAlign.leftBottom:
                case ControlAlign.rightBottom:
                    rect.Y -= rect.Height;
                    break;
            }
        }




        internal override void Draw(bool background)
        {
            // The sprite is stretched to fill rect, and the white color draws it without tint.
            dcXnaGameBase.spriteBatch.Draw(texturePart.texture, rect, texturePart.rect, Color.White);
        }


        /// <summary>
        /// An explicit interface implementation, so it is only reachable through an IHighlightable
        /// reference, not through a dcImage variable.
        /// </summary>
        void IHighlightable.DrawHighlight()
        {
            if (isHighlight)
            {
                // The circle is stretched into the image's own rect. Its alpha comes from colors
                // at index highlight divided by 2, so two consecutive highlight values share one
                // table entry.
                dcXnaGameBase.spriteBatch.Draw(highlightTexturePart.texture, rect, highlightTexturePart.rect,
                    new Color(255, 255, 255, (int)colors[highlight / 2]));
            }               
        }
    }
}
