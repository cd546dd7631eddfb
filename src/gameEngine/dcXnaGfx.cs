using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using DiamondCaves.menu;

namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// Draws the game: the board of each player into its own render target from the map's codes
    /// through dcXnaGfxArray's tables, the players, the HUD items, texts and the logo. It holds the
    /// tier's menu sheet and fonts that dcXnaScaler names and the parts the menus cut from it, and
    /// the fade counter that dcXnaGame steps.
    /// </summary>
    class dcXnaGfx
    {
        internal enum FontSize { small, big }

        /// <summary>
        /// A rectangle of a sheet; width and height are the size it is drawn at.
        /// </summary>
        internal class TexturePart
        {
            internal Texture2D texture;
            internal Rectangle rect;
            internal int width, height;

            internal TexturePart(Texture2D aTexture, Rectangle aRect)
            {
                texture = aTexture;
                rect = aRect;
                width = aRect.Width;
                height = aRect.Height;
            }
        }

        /// <summary>
        /// The fade counter runs from 0 (black, or white in a white flash) to MaxNorm (full
        /// picture); the turns count on up to Max.
        /// </summary>
        const int cMaxNormWhichColor = 31;
        const int cMaxWhichColor = cMaxNormWhichColor + 16;
        /// <summary>
        /// Edge of a tile on the screen; the players scroll in units of half of it.
        /// </summary>
        const int cTile = 32;
        /// <summary>
        /// First tile of the glyph sets of the classic text: labels in one colour, values in the
        /// other; a TextArray glyph is added to it.
        /// </summary>
        const short cLabelGlyphs = dcXnaGfxArray.xgsA - 1;
        const short cValueGlyphs = dcXnaGfxArray.xgnA - 1;
        /// <summary>
        /// PlayBlocks slots of the player's animations; the shield set follows 49 slots later,
        /// player 2's frames 86 frames later.
        /// </summary>
        const short cSlotStand = 0, cSlotUp = 1, cSlotDown = 9, cSlotLeft = 17, cSlotRight = 25,
            cSlotPushRight = 33, cSlotPushLeft = 41, cSlotShield = 49, cPlayer2Frames = 86;

        /// <summary>
        /// The board keeps the alpha its target was cleared with (the fade), and each picture
        /// covers what lies below it by its own alpha.
        /// </summary>
        static readonly BlendState fBoardBlend = new BlendState
        {
            ColorSourceBlend = Blend.One,
            ColorDestinationBlend = Blend.InverseSourceAlpha,
            ColorBlendFunction = BlendFunction.Add,
            AlphaSourceBlend = Blend.Zero,
            AlphaDestinationBlend = Blend.One,
            AlphaBlendFunction = BlendFunction.Add
        };
        static readonly RasterizerState fScissor = new RasterizerState { CullMode = CullMode.None, ScissorTestEnable = true };

        internal SpriteBatch mySpriteBatch;
        internal GraphicsDevice myGraphicsDevice;
        bool fUseTitlesafe;
        ContentManager fContent;
        RenderTarget2D fRenderTarget;
        readonly int[] fShieldMax = new int[2];

        internal readonly dcXnaGfxArray GfxArray;
        internal Texture2D TileTexture, PlayerTexture;
        protected Texture2D fMenuTexture;
        internal SpriteFont fFontSmall, fFontBig, fFontMini;

        internal int fWhichColor;
        internal Color logoColor;
        internal readonly string ScoreTxt = dcXnaGameBase.myLocalizer.GetString("PlayMenu_Score"),
            EmeraldsTxt = dcXnaGameBase.myLocalizer.GetString("PlayMenu_Emeralds"), TimeTxt = dcXnaGameBase.myLocalizer.GetString("PlayMenu_Time");
        internal Vector2 DynamiteTxt1, HammerTxt1, KeyWhiteTxt1;
        internal Vector2[] DynamiteTxt2 = new Vector2[2], HammerTxt2 = new Vector2[2], KeyWhiteTxt2 = new Vector2[2];
        /// <summary>
        /// Where each player's HUD items start, [player, item]: dynamite, hammer, white key, the
        /// four colour keys, the shield; row 0 is also the one-player layout.
        /// </summary>
        readonly Vector2[,] fItemPos = new Vector2[2, 5];
        int fItemHeight;

        internal TexturePart bitmapWhite;
        internal TexturePart BackLeftButton, BackRightButton, BackUpButton, BackDownButton, FacebookButton,
            InfoButton, SettingsButton, PlayButton, SkipButton, OffButton, LockImage, Star1Image, Star2Image,
            YingYang1Image, YingYang2Image, PlusImage, MinusImage, RestartImage, NextImage, WorldImage,
            MedalImage1, MedalImage2, ExtraImage, DynamiteImage1, DynamiteImage2, HammerImage1, HammerImage2,
            TimeImage1, TimeImage2, ShieldImage1, ShieldImage2, HelpImage, CtrlHelpImage, TombStoneImage,
            WaitImage, OkImage, CancelImage, FriendsImage, CircleWhiteImage, UpImage, DownImage;
        TexturePart fLogo, fDynamiteItem, fHammerItem, fKeyWhiteItem;
        TexturePart[] fKeyItems;

        internal int RenderWidth { get; private set; }
        internal int RenderHeight { get; private set; }
        internal float ScreenRatio { get; private set; }

        /// <summary>
        /// Sets dcXnaScaler from the real screen, taken landscape, before anything reads it: the
        /// display, which a full-screen back buffer takes on (on the desktop only after the first
        /// frames).
        /// </summary>
        internal dcXnaGfx(SpriteBatch aSpriteBatch, GraphicsDevice aGD, GraphicsDeviceManager aGDM, bool useTitlesafe)
        {
            mySpriteBatch = aSpriteBatch;
            myGraphicsDevice = aGD;
            fUseTitlesafe = useTitlesafe;
            GfxArray = new dcXnaGfxArray();
            int w = aGD.DisplayMode.Width;
            int h = aGD.DisplayMode.Height;
            dcXnaScaler.Init(Math.Max(w, h), Math.Min(w, h));

            Texture2D white = new Texture2D(aGD, 1, 1);
            white.SetData(new[] { Color.White });
            bitmapWhite = new TexturePart(white, new Rectangle(0, 0, 1, 1));
            int c = dcXnaGameBase.myPrefs != null ? dcXnaGameBase.myPrefs.LogoColor : 255;
            logoColor = new Color(c, c, c);
            CreateRenderTarget();
        }

        /// <summary>
        /// The board's target: the screen and a tile more, so a scrolled-in row is never cut.
        /// </summary>
        void CreateRenderTarget()
        {
            RenderWidth = dcXnaScaler.GameScreenWidth;
            RenderHeight = dcXnaScaler.GameScreenHeight;
            ScreenRatio = (float)RenderWidth / RenderHeight;
            fRenderTarget?.Dispose();
            fRenderTarget = new RenderTarget2D(myGraphicsDevice, RenderWidth, RenderHeight);
        }

        /// <summary>
        /// Runs on the loader thread: the tier's menu sheet and fonts, the tile and player sheets,
        /// the parts cut from the menu sheet and the HUD layout.
        /// </summary>
        internal virtual void LoadContent(ContentManager Content)
        {
            fContent = Content;
            fMenuTexture = Content.Load<Texture2D>(dcXnaScaler.TextureName);
            fFontSmall = Content.Load<SpriteFont>(dcXnaScaler.FontSmallName);
            fFontBig = Content.Load<SpriteFont>(dcXnaScaler.FontBigName);
            fFontMini = Content.Load<SpriteFont>(dcXnaScaler.FontMiniName);
            TileTexture = Content.Load<Texture2D>("Tiles");
            PlayerTexture = Content.Load<Texture2D>("Player");

            fLogo = Part(dcXnaScaler.rect_logo);
            BackLeftButton = Part(dcXnaScaler.rect_backLeft);
            BackRightButton = Part(dcXnaScaler.rect_backRight);
            BackUpButton = Part(dcXnaScaler.rect_backUp);
            BackDownButton = Part(dcXnaScaler.rect_backDown);
            FacebookButton = Part(dcXnaScaler.rect_facebook);
            InfoButton = Part(dcXnaScaler.rect_info);
            SettingsButton = Part(dcXnaScaler.rect_settings);
            PlayButton = Part(dcXnaScaler.rect_play);
            SkipButton = Part(dcXnaScaler.rect_skip);
            OffButton = Part(dcXnaScaler.rect_off);
            LockImage = Part(dcXnaScaler.rect_lock);
            Star1Image = Part(dcXnaScaler.rect_star);
            Star2Image = Part(dcXnaScaler.rect_star2);
            YingYang1Image = Part(dcXnaScaler.rect_yingYang);
            YingYang2Image = Part(dcXnaScaler.rect_yingYang2);
            PlusImage = Part(dcXnaScaler.rect_plus);
            MinusImage = Part(dcXnaScaler.rect_minus);
            RestartImage = Part(dcXnaScaler.rect_restart);
            NextImage = Part(dcXnaScaler.rect_next);
            WorldImage = Part(dcXnaScaler.rect_world);
            MedalImage1 = Part(dcXnaScaler.rect_medal1);
            MedalImage2 = Part(dcXnaScaler.rect_medal2);
            ExtraImage = Part(dcXnaScaler.rect_extra);
            DynamiteImage1 = Part(dcXnaScaler.rect_dynamite1);
            DynamiteImage2 = Part(dcXnaScaler.rect_dynamite2);
            HammerImage1 = Part(dcXnaScaler.rect_hammer1);
            HammerImage2 = Part(dcXnaScaler.rect_hammer2);
            TimeImage1 = Part(dcXnaScaler.rect_time1);
            TimeImage2 = Part(dcXnaScaler.rect_time2);
            ShieldImage1 = Part(dcXnaScaler.rect_shield1);
            ShieldImage2 = Part(dcXnaScaler.rect_shield2);
            HelpImage = Part(dcXnaScaler.rect_help);
            // The control help has no picture of its own on the sheets.
            CtrlHelpImage = HelpImage;
            TombStoneImage = Part(dcXnaScaler.rect_tombstone);
            WaitImage = Part(dcXnaScaler.rect_wait);
            OkImage = Part(dcXnaScaler.rect_ok);
            CancelImage = Part(dcXnaScaler.rect_cancel);
            FriendsImage = Part(dcXnaScaler.rect_friends);
            CircleWhiteImage = Part(dcXnaScaler.rect_circleWhite);
            UpImage = Part(dcXnaScaler.rect_up);
            DownImage = Part(dcXnaScaler.rect_down);
            fDynamiteItem = Part(dcXnaScaler.rect_dynamite);
            fHammerItem = Part(dcXnaScaler.rect_hammer);
            fKeyWhiteItem = Part(dcXnaScaler.rect_key_white);
            fKeyItems = new[] { Part(dcXnaScaler.rect_key_red), Part(dcXnaScaler.rect_key_yellow),
                Part(dcXnaScaler.rect_key_blue), Part(dcXnaScaler.rect_key_green) };
            LayoutHud();
        }

        TexturePart Part(Rectangle rect)
        {
            return new TexturePart(fMenuTexture, rect);
        }

        /// <summary>
        /// The items sit in a row along the bottom of the screen (of each half in a two-player
        /// game), each count right of its picture; with the title-safe area in use, inside it.
        /// </summary>
        void LayoutHud()
        {
            Rectangle area = new Rectangle(0, 0, GetDisplayWidth(), GetDisplayHeight());
            if (fUseTitlesafe)
            {
                area = new Viewport(area).TitleSafeArea;
            }
            fItemHeight = Math.Max(fDynamiteItem.height, Math.Max(fHammerItem.height, fKeyWhiteItem.height));
            int count = Math.Max((int)fFontSmall.MeasureString("000").X, 3 * dcXnaScaler.ClassicFontSize);
            int y = area.Bottom - dcXnaScaler.Factor10 - fItemHeight;
            int textY = y + (fItemHeight - fFontSmall.LineSpacing) / 2;
            for (int i = 0; i < 2; i++)
            {
                int x = area.X + dcXnaScaler.Factor10 + i * area.Width / 2;
                TexturePart[] counted = { fDynamiteItem, fHammerItem, fKeyWhiteItem };
                for (int k = 0; k < counted.Length; k++)
                {
                    fItemPos[i, k] = new Vector2(x, y);
                    x += counted[k].width + dcXnaScaler.Factor4 + count + dcXnaScaler.Factor10;
                }
                fItemPos[i, 3] = new Vector2(x, y);
                x += 4 * (fKeyItems[0].width + dcXnaScaler.Factor2) + dcXnaScaler.Factor10;
                fItemPos[i, 4] = new Vector2(x, y);
                DynamiteTxt2[i] = new Vector2(fItemPos[i, 0].X + fDynamiteItem.width + dcXnaScaler.Factor4, textY);
                HammerTxt2[i] = new Vector2(fItemPos[i, 1].X + fHammerItem.width + dcXnaScaler.Factor4, textY);
                KeyWhiteTxt2[i] = new Vector2(fItemPos[i, 2].X + fKeyWhiteItem.width + dcXnaScaler.Factor4, textY);
            }
            DynamiteTxt1 = DynamiteTxt2[0];
            HammerTxt1 = HammerTxt2[0];
            KeyWhiteTxt1 = KeyWhiteTxt2[0];
        }

        /// <summary>
        /// After dcXnaScaler.Init with the new size: a new board target and, once loaded, the new
        /// tier's content.
        /// </summary>
        internal void NewScreenResolution(bool useTitlesafe)
        {
            fUseTitlesafe = useTitlesafe;
            CreateRenderTarget();
            if (fContent != null)
            {
                LoadContent(fContent);
            }
        }

        internal virtual int GetDisplayWidth()
        {
            return myGraphicsDevice.PresentationParameters.BackBufferWidth;
        }

        internal virtual int GetDisplayHeight()
        {
            return myGraphicsDevice.PresentationParameters.BackBufferHeight;
        }

        internal virtual void RemakeButtonRects()
        {
        }

        internal void SetFixedTimeStep(bool value)
        {
            dcXnaGameBase.Instance.IsFixedTimeStep = value;
        }

        #region FADES

        internal int WhichColor
        {
            get { return fWhichColor; }
        }

        internal int GetMaxNormWhichColor()
        {
            return cMaxNormWhichColor;
        }

        internal int GetMaxWhichColor()
        {
            return cMaxWhichColor;
        }

        /// <summary>
        /// The colour the board fades to: white in the flash of a light switch, else black.
        /// </summary>
        internal Color GetCurrentFadeWhiteColor()
        {
            switch (PlayMenu.myGame?.Zustand)
            {
                case dcGame.tZustand.WhiteIn:
                case dcGame.tZustand.WhiteOnly:
                case dcGame.tZustand.WhiteOut:
                    return Color.White;
                default:
                    return Color.Black;
            }
        }

        #endregion

        #region BOARD

        /// <summary>
        /// Gives each player its part of the board target: all of it that the zoom shows, split
        /// in the middle for two players.
        /// </summary>
        internal void CreateScreens(dcXnaPlayer[] players)
        {
            int zoom = dcXnaGameBase.myPrefs != null ? dcXnaGameBase.myPrefs.ZoomOffset : 0;
            int width = GetDisplayWidth() + zoom;
            int height = (int)(width / ((float)GetDisplayWidth() / GetDisplayHeight()));
            int left = (RenderWidth - width) / 2;
            int top = (RenderHeight - height) / 2;
            for (int i = 0; i < players.Length; i++)
            {
                players[i].ScreenSizeXmin = players.Length == 1 || i == 0 ? left : RenderWidth / 2 + 1;
                players[i].ScreenSizeXmax = players.Length == 1 || i == 1 ? left + width : RenderWidth / 2;
                players[i].ScreenSizeYmin = top;
                players[i].ScreenSizeYmax = top + height;
            }
        }

        /// <summary>
        /// A new start: the views jump to the players, and the light barriers show the map's
        /// lights (the map reports only those that start on).
        /// </summary>
        internal void ResetGfx(dcXnaPlayer[] players, dcMap map, bool isReplay)
        {
            foreach (dcXnaPlayer p in players)
            {
                p.ResetGfx(map, isReplay);
            }
            OnLightrChanged(map.LightrActive);
            OnLightyChanged(map.LightyActive);
            OnLightbChanged(map.LightbActive);
            OnLightgChanged(map.LightgActive);
        }

        internal void MoveScreen(dcXnaPlayer[] players, dcMap map, bool isLoop1)
        {
            foreach (dcXnaPlayer p in players)
            {
                p.MoveScreen(map, isLoop1);
            }
        }

        /// <summary>
        /// Renders each player's view of the map into the board target, faded by the counter:
        /// the target's alpha is the fade, so the owner's background shows through.
        /// </summary>
        internal Texture2D DrawAll(dcXnaPlayer[] players, dcMap map, int count8)
        {
            float fade = Math.Min(fWhichColor, cMaxNormWhichColor) / (float)cMaxNormWhichColor;
            Color tint = new Color(fade, fade, fade, 1f);
            myGraphicsDevice.SetRenderTarget(fRenderTarget);
            myGraphicsDevice.Clear(new Color(0f, 0f, 0f, fade));
            foreach (dcXnaPlayer p in players)
            {
                Rectangle screen = new Rectangle(p.ScreenSizeXmin, p.ScreenSizeYmin,
                    p.ScreenSizeXmax - p.ScreenSizeXmin, p.ScreenSizeYmax - p.ScreenSizeYmin);
                mySpriteBatch.Begin(SpriteSortMode.Deferred, fBoardBlend, SamplerState.PointClamp, null, fScissor);
                for (int y = p.VisibleMinY; y <= p.VisibleMaxY; y++)
                {
                    for (int x = p.VisibleMinX; x <= p.VisibleMaxX; x++)
                    {
                        short tile = GfxArray.Blocks.Get(map.Map.Get(x, y));
                        if (tile != dcXnaGfxArray.xEmpty)
                        {
                            dcXnaGfxArray.sBlockXY xy = GfxArray.BlockXY.Get(tile);
                            mySpriteBatch.Draw(TileTexture, new Rectangle(screen.X + (x * 16 - p.vx) * 2, screen.Y + (y * 16 - p.vy) * 2, cTile, cTile),
                                new Rectangle(xy.x, xy.y, cTile, cTile), tint);
                        }
                    }
                }
                foreach (dcXnaPlayer q in players)
                {
                    DrawPlayer(q, p, screen, count8, tint);
                }
                myGraphicsDevice.ScissorRectangle = screen;
                mySpriteBatch.End();
            }
            return fRenderTarget;
        }

        /// <summary>
        /// A living player on the view of another (or its own): on the tile its view glides to,
        /// so it moves with the view; a jump (teleport) shows it at once.
        /// </summary>
        void DrawPlayer(dcXnaPlayer q, dcXnaPlayer view, Rectangle screen, int count8, Color tint)
        {
            if (!q.PlayAlive)
            {
                return;
            }
            int px = q.ScrollPosX, py = q.ScrollPosY;
            if (Math.Abs(q.ScrollPosX - q.OldPosX) <= cTile && Math.Abs(q.ScrollPosY - q.OldPosY) <= cTile)
            {
                px -= q.dx * q.DecIncX;
                py -= q.dy * q.DecIncY;
            }
            short slot;
            switch (q.Anim)
            {
                case dcConsts.tPlayerAnim.AnimUp: slot = cSlotUp; break;
                case dcConsts.tPlayerAnim.AnimDown: slot = cSlotDown; break;
                case dcConsts.tPlayerAnim.AnimLeft: slot = cSlotLeft; break;
                case dcConsts.tPlayerAnim.AnimRight: slot = cSlotRight; break;
                case dcConsts.tPlayerAnim.AnimPushRight: slot = cSlotPushRight; break;
                case dcConsts.tPlayerAnim.AnimPushLeft: slot = cSlotPushLeft; break;
                default: slot = cSlotStand; break;
            }
            if (slot != cSlotStand)
            {
                slot += (short)(count8 & 7);
            }
            if (q.PlayShield)
            {
                slot += cSlotShield;
            }
            int frame = GfxArray.PlayBlocks.Get(slot) + (q.PlayerNum == 2 ? cPlayer2Frames : 0);
            mySpriteBatch.Draw(PlayerTexture, new Rectangle(screen.X + (px - view.vx) * 2, screen.Y + (py - view.vy) * 2, cTile, cTile),
                new Rectangle(frame % 16 * cTile, frame / 16 * cTile, cTile, cTile), tint);
        }

        #endregion

        #region HUD AND TEXT

        /// <summary>
        /// Inside an open batch: the pictures of the player's dynamite, hammers, white and colour
        /// keys and the shield ring that shows how much of the shield is left. The counts are
        /// drawn by the owner at DynamiteTxt1/2 and the others.
        /// </summary>
        internal void DrawItems(dcPlayer player, Color color, bool twoPlayers, int index)
        {
            int i = twoPlayers ? index : 0;
            if (player.DynamitDraw)
            {
                DrawPart(fDynamiteItem, fItemPos[i, 0], color);
            }
            if (player.HammerDraw)
            {
                DrawPart(fHammerItem, fItemPos[i, 1], color);
            }
            if (player.PlayerWhiteKeyDraw)
            {
                DrawPart(fKeyWhiteItem, fItemPos[i, 2], color);
            }
            for (int k = 0; k < fKeyItems.Length; k++)
            {
                if (player.PlayerKey[k])
                {
                    DrawPart(fKeyItems[k], fItemPos[i, 3] + new Vector2(k * (fKeyItems[0].width + dcXnaScaler.Factor2), 0), color);
                }
            }
            if (player.ShieldDraw)
            {
                fShieldMax[i] = Math.Max(fShieldMax[i], player.PlayShieldTime);
                Rectangle ring = GfxArray.GetShieldRect(Math.Max(1, fShieldMax[i]), player.PlayShieldTime);
                mySpriteBatch.Draw(PlayerTexture, new Rectangle((int)fItemPos[i, 4].X, (int)fItemPos[i, 4].Y, fItemHeight, fItemHeight), ring, color);
            }
            else
            {
                fShieldMax[i] = 0;
            }
        }

        void DrawPart(TexturePart part, Vector2 pos, Color color)
        {
            mySpriteBatch.Draw(part.texture, pos, part.rect, color);
        }

        /// <summary>
        /// Inside an open batch, after a player's HUD: what a platform adds on top (the phone's
        /// touch buttons).
        /// </summary>
        internal virtual void DrawAdditionalStuff(dcPlayer player)
        {
        }

        /// <summary>
        /// Inside an open batch: the logo centred a quarter down the screen.
        /// </summary>
        internal void DrawLogo(Color color)
        {
            Rectangle r = fLogo.rect;
            mySpriteBatch.Draw(fLogo.texture, new Vector2((GetDisplayWidth() - r.Width) / 2, GetDisplayHeight() / 4 - r.Height / 2), r, color);
        }

        /// <summary>
        /// The classic score text: each character a square tile glyph of the given size, labels in
        /// one glyph set and values in the other.
        /// </summary>
        internal void DrawTextBlocks(string text, int x, int y, bool label, int size, Color color)
        {
            for (int i = 0; i < text.Length; i++)
            {
                short glyph = GfxArray.TextArray.Get(text[i] <= 255 ? (short)text[i] : (short)'?');
                if (glyph != 0)
                {
                    dcXnaGfxArray.sBlockXY xy = GfxArray.BlockXY.Get((short)((label ? cLabelGlyphs : cValueGlyphs) + glyph));
                    mySpriteBatch.Draw(TileTexture, new Rectangle(x + i * size, y, size, size), new Rectangle(xy.x, xy.y, cTile, cTile), color);
                }
            }
        }

        /// <summary>
        /// Inside an open batch: the text with a dark outline, both at the colour's alpha.
        /// </summary>
        internal void DrawTextOutline(string text, Vector2 pos, Color color, FontSize size)
        {
            SpriteFont font = size == FontSize.small ? fFontSmall : fFontBig;
            int d = Math.Max(1, dcXnaScaler.Factor2);
            Color outline = new Color(0, 0, 0, (int)color.A);
            mySpriteBatch.DrawString(font, text, pos + new Vector2(-d, 0), outline);
            mySpriteBatch.DrawString(font, text, pos + new Vector2(d, 0), outline);
            mySpriteBatch.DrawString(font, text, pos + new Vector2(0, -d), outline);
            mySpriteBatch.DrawString(font, text, pos + new Vector2(0, d), outline);
            mySpriteBatch.DrawString(font, text, pos, color);
        }

        internal Vector2 MeasureString(string text, FontSize size)
        {
            return (size == FontSize.small ? fFontSmall : fFontBig).MeasureString(text);
        }

        internal Vector2 MeasureStringSmall(string text)
        {
            return fFontSmall.MeasureString(text);
        }

        internal Vector2 MeasureStringBig(string text)
        {
            return fFontBig.MeasureString(text);
        }

        #endregion

        #region ANIMATION TABLES

        /// <summary>
        /// value runs through a cycle of 40 frames: the open exits show 5 pictures, the shield
        /// and time coins 6.
        /// </summary>
        internal void OnExitCoinTimerChanged(int value)
        {
            GfxArray.Blocks.Set(dcConsts.ExitOpen, (short)(dcXnaGfxArray.xExitOpen1 + value * 5 / 40));
            GfxArray.Blocks.Set(dcConsts.SteelExitOpen, (short)(dcXnaGfxArray.xSteelExitOpen1 + value * 5 / 40));
            GfxArray.Blocks.Set(dcConsts.ShieldCoin, (short)(dcXnaGfxArray.xShield1 + value * 6 / 40));
            GfxArray.Blocks.Set(dcConsts.ExtraTimeCoin, (short)(dcXnaGfxArray.xExtraTime1 + value * 6 / 40));
        }

        /// <summary>
        /// A cycle of 40 frames, 5 pictures; the first lies apart from the other four.
        /// </summary>
        internal void OnAcidTimerChanged(int value)
        {
            int picture = value * 5 / 40;
            GfxArray.Blocks.Set(dcConsts.Acid, picture == 0 ? dcXnaGfxArray.xAcid1 : (short)(dcXnaGfxArray.xAcid2 + picture - 1));
        }

        /// <summary>
        /// A cycle of 24 frames: the mine's 3 pictures.
        /// </summary>
        internal void OnMine2TimerChanged(int value)
        {
            GfxArray.Blocks.Set(dcConsts.Mine2, (short)(dcXnaGfxArray.xMine2 + value * 3 / 24));
        }

        /// <summary>
        /// A cycle of 40 frames: each teleporter's 5 pictures.
        /// </summary>
        internal void OnTeleportTimerChanged(int value)
        {
            int picture = value * 5 / 40;
            short[] first = { dcXnaGfxArray.xTeleportr1, dcXnaGfxArray.xTeleporty1, dcXnaGfxArray.xTeleportb1,
                dcXnaGfxArray.xTeleportg1, dcXnaGfxArray.xTeleportp1, dcXnaGfxArray.xTeleportc1 };
            for (int i = 0; i < first.Length; i++)
            {
                GfxArray.Blocks.Set((short)(dcConsts.Teleportr + i), (short)(first[i] + picture));
            }
            for (short code = dcConsts.Teleportw1; code <= dcConsts.Teleportw1 + 8; code++)
            {
                GfxArray.Blocks.Set(code, (short)(dcXnaGfxArray.xTeleportw1 + picture));
            }
        }

        /// <summary>
        /// A cycle of 128 frames: the yin-yang's 16 pictures.
        /// </summary>
        internal void OnYingYangTimerChanged(int value)
        {
            GfxArray.Blocks.Set(dcConsts.YingYang, (short)(dcXnaGfxArray.xYingYang1 + value * 16 / 128));
        }

        /// <summary>
        /// A cycle of 64 frames, 8 pictures: the parts of a running replicator (red, yellow, blue,
        /// green) step through their frames, the top ones four, the sides two; a stopped one
        /// stands.
        /// </summary>
        internal void OnRepTimerChanged(int value, dcMap map)
        {
            int picture = value * 8 / 64;
            bool[] active = { map.ReplicatorrActive, map.ReplicatoryActive, map.ReplicatorbActive, map.ReplicatorgActive };
            for (int c = 0; c < 4; c++)
            {
                int top = active[c] ? picture % 4 : 0;
                int side = active[c] ? picture % 2 : 0;
                short code = (short)(dcConsts.ReplicatorrUL + 5 * c);
                short stand = (short)(dcXnaGfxArray.xReplicatorrUL + 7 * c);
                short anim = (short)(dcXnaGfxArray.xReplicatorrL1 + 11 * c);
                GfxArray.Blocks.Set(code, top == 0 ? stand : (short)(anim + 4 + top));
                GfxArray.Blocks.Set((short)(code + 1), top == 0 ? (short)(stand + 1) : (short)(anim + 1 + top));
                GfxArray.Blocks.Set((short)(code + 2), top == 0 ? (short)(stand + 2) : (short)(anim + 7 + top));
                GfxArray.Blocks.Set((short)(code + 3), side == 0 ? (short)(stand + 3) : anim);
                GfxArray.Blocks.Set((short)(dcConsts.ReplicatorrR + c), side == 0 ? (short)(stand + 4) : (short)(anim + 1));
            }
        }

        /// <summary>
        /// A cycle of 64 frames, 8 pictures: a closed box, at the end opening and showing its
        /// content.
        /// </summary>
        internal void OnBoxAnimTimerChanged(int value, dcMap map)
        {
            int picture = value * 8 / 64;
            for (int i = 0; i < 8; i++)
            {
                short tile = dcXnaGfxArray.xBox;
                if (picture == 6)
                {
                    tile = dcXnaGfxArray.xBoxOpen;
                }
                else if (picture == 7)
                {
                    short content = GfxArray.Blocks.Get(map.BoxContent[i]);
                    tile = content != dcXnaGfxArray.xEmpty ? content : dcXnaGfxArray.xBoxOpen;
                }
                GfxArray.Blocks.Set((short)(dcConsts.Box1 + i), tile);
            }
        }

        internal void OnDoLight(bool lightOn)
        {
            if (lightOn)
            {
                GfxArray.Blocks.LightOn();
            }
            else
            {
                GfxArray.Blocks.LightOff();
            }
        }

        internal void OnTurnChange(bool turnOn)
        {
            if (turnOn)
            {
                GfxArray.Blocks.TurnSwitchOn();
            }
            else
            {
                GfxArray.Blocks.TurnSwitchOff();
            }
        }

        internal void OnLightrChanged(bool lightOn)
        {
            SetLightBarrier(dcConsts.LightBarrierrU, dcConsts.LightBarrierrSwitch, dcXnaGfxArray.xLightBarrierrL1, dcXnaGfxArray.xLightBarrierrOff, lightOn);
        }

        internal void OnLightyChanged(bool lightOn)
        {
            SetLightBarrier(dcConsts.LightBarrieryU, dcConsts.LightBarrierySwitch, dcXnaGfxArray.xLightBarrieryL1, dcXnaGfxArray.xLightBarrieryOff, lightOn);
        }

        internal void OnLightbChanged(bool lightOn)
        {
            SetLightBarrier(dcConsts.LightBarrierbU, dcConsts.LightBarrierbSwitch, dcXnaGfxArray.xLightBarrierbL1, dcXnaGfxArray.xLightBarrierbOff, lightOn);
        }

        internal void OnLightgChanged(bool lightOn)
        {
            SetLightBarrier(dcConsts.LightBarriergU, dcConsts.LightBarriergSwitch, dcXnaGfxArray.xLightBarriergL1, dcXnaGfxArray.xLightBarriergOff, lightOn);
        }

        /// <summary>
        /// The barrier's emitters (codes U, D, L, R) and its switch show their second picture while
        /// the light is on.
        /// </summary>
        void SetLightBarrier(short codeU, short codeSwitch, short xL1, short xOff, bool lightOn)
        {
            int on = lightOn ? 1 : 0;
            GfxArray.Blocks.Set(codeU, (short)(xL1 + 2 + on));
            GfxArray.Blocks.Set((short)(codeU + 1), (short)(xL1 + 6 + on));
            GfxArray.Blocks.Set((short)(codeU + 2), (short)(xL1 + on));
            GfxArray.Blocks.Set((short)(codeU + 3), (short)(xL1 + 4 + on));
            GfxArray.Blocks.Set(codeSwitch, (short)(xOff + on));
        }

        internal void OnReprChanged(bool active)
        {
            GfxArray.Blocks.Set(dcConsts.ReplicatorrSwitch, active ? dcXnaGfxArray.xReplicatorrSwitchOn : dcXnaGfxArray.xReplicatorrSwitchOff);
        }

        internal void OnRepyChanged(bool active)
        {
            GfxArray.Blocks.Set(dcConsts.ReplicatorySwitch, active ? dcXnaGfxArray.xReplicatorySwitchOn : dcXnaGfxArray.xReplicatorySwitchOff);
        }

        internal void OnRepbChanged(bool active)
        {
            GfxArray.Blocks.Set(dcConsts.ReplicatorbSwitch, active ? dcXnaGfxArray.xReplicatorbSwitchOn : dcXnaGfxArray.xReplicatorbSwitchOff);
        }

        internal void OnRepgChanged(bool active)
        {
            GfxArray.Blocks.Set(dcConsts.ReplicatorgSwitch, active ? dcXnaGfxArray.xReplicatorgSwitchOn : dcXnaGfxArray.xReplicatorgSwitchOff);
        }

        #endregion
    }
}
