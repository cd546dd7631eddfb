/*
 * Draws see-through on-screen control buttons over the game view for a touch display. LoadContent
 * cuts four button images from the menu texture and then calls RemakeButtonRects.
 * RemakeButtonRects centres each image inside the matching hit rectangle held by the shared input
 * object and scales it by the scaler factor. DrawAdditionalStuff then paints the buttons each
 * frame, tinting a button red while its game key reads as pressed, and then hands on to the base
 * drawing. The display size reported is the scaler's real screen size.
 */
using Microsoft.Xna;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace DiamondCaves.gameEngine
{
    class dcGfxPhone : dcXnaGfx
    {
        /// <summary>
        /// Four images serve six buttons: imgDown is drawn flipped for the up button and imgLeft is
        /// drawn mirrored for the right button, so each pair shares one source rectangle.
        /// </summary>
        protected TexturePart imgDown, imgLeft, imgTouch, imgIgnit;
        /// <summary>
        /// Draw destinations in screen pixels. They are Rectangle struct fields, so
        /// RemakeButtonRects can assign X, Y, Width and Height in place.
        /// </summary>
        protected Rectangle fUp_img, fDown_img, fLeft_img, fRight_img, fTouch_img, fIgnit_img;
        protected Color fBtnColor, fBtnColorPressed;

        public dcGfxPhone(SpriteBatch aSpriteBatch, GraphicsDevice aGD, GraphicsDeviceManager aGDM, bool useTitlesafe)
            : base(aSpriteBatch, aGD, aGDM, useTitlesafe)
        {
            // Multiplying a Color by a float scales every channel, alpha included, which gives a
            // see-through white; the pressed tint is red at 0.65.
            fBtnColor = Color.White * 0.6f;
            fBtnColorPressed = Color.Red * 0.65f;

            fUp_img = new Rectangle();
            fDown_img = new Rectangle();
            fLeft_img = new Rectangle();
            fRight_img = new Rectangle();
            fTouch_img = new Rectangle();
            fIgnit_img = new Rectangle();
        }

        /// <summary>
        /// Rebuilds every button destination from the current input rectangles and image sizes. It
        /// reads the TextureParts set in LoadContent, so its sizes are only meaningful once those
        /// exist.
        /// </summary>
        internal override void RemakeButtonRects()
        {

            // The centring offset is half the spare space, computed with the unscaled source size
            // and integer division that truncates toward zero. For an input rectangle at X 0 and
            // 100 wide with a 40-wide image, X becomes 30; with Factor 1.5 the width set below
            // becomes 60. The up button takes the down image's size because it draws that image
            // flipped.
            fUp_img.X = dcXnaGameBase.myInput.fRectUp.X + (dcXnaGameBase.myInput.fRectUp.Width - imgDown.rect.Width) / 2;
            fUp_img.Y = dcXnaGameBase.myInput.fRectUp.Y + (dcXnaGameBase.myInput.fRectUp.Height - imgDown.rect.Height) / 2;
            fUp_img.Width = (int)(imgDown.rect.Width * dcXnaScaler.Factor);
            fUp_img.Height = (int)(imgDown.rect.Height * dcXnaScaler.Factor);

            fDown_img.X = dcXnaGameBase.myInput.fRectDown.X + (dcXnaGameBase.myInput.fRectDown.Width - imgDown.rect.Width) / 2;
            fDown_img.Y = dcXnaGameBase.myInput.fRectDown.Y + (dcXnaGameBase.myInput.fRectDown.Height - imgDown.rect.Height) / 2;
            fDown_img.Width = (int)(imgDown.rect.Width * dcXnaScaler.Factor);
            fDown_img.Height = (int)(imgDown.rect.Height * dcXnaScaler.Factor);

            fLeft_img.X = dcXnaGameBase.myInput.fRectLeft.X + (dcXnaGameBase.myInput.fRectLeft.Width - imgLeft.rect.Width) / 2;
            fLeft_img.Y = dcXnaGameBase.myInput.fRectLeft.Y + (dcXnaGameBase.myInput.fRectLeft.Height - imgLeft.rect.Height) / 2;
            fLeft_img.Width = (int)(imgLeft.rect.Width * dcXnaScaler.Factor);
            fLeft_img.Height = (int)(imgLeft.rect.Height * dcXnaScaler.Factor);

            // The right button takes the left image's size to match its mirrored draw.
            fRight_img.X = dcXnaGameBase.myInput.fRectRight.X + (dcXnaGameBase.myInput.fRectRight.Width - imgLeft.rect.Width) / 2;
            fRight_img.Y = dcXnaGameBase.myInput.fRectRight.Y + (dcXnaGameBase.myInput.fRectRight.Height - imgLeft.rect.Height) / 2;
            fRight_img.Width = (int)(imgLeft.rect.Width * dcXnaScaler.Factor);
            fRight_img.Height = (int)(imgLeft.rect.Height * dcXnaScaler.Factor);

            fTouch_img.X = dcXnaGameBase.myInput.fRectTouch.X + (dcXnaGameBase.myInput.fRectTouch.Width - imgTouch.rect.Width) / 2;
            fTouch_img.Y = dcXnaGameBase.myInput.fRectTouch.Y + (dcXnaGameBase.myInput.fRectTouch.Height - imgTouch.rect.Height) / 2;
            fTouch_img.Width = (int)(imgTouch.rect.Width * dcXnaScaler.Factor);
            fTouch_img.Height = (int)(imgTouch.rect.Height * dcXnaScaler.Factor);

            fIgnit_img.X = dcXnaGameBase.myInput.fRectIgnit.X + (dcXnaGameBase.myInput.fRectIgnit.Width - imgIgnit.rect.Width) / 2;
            fIgnit_img.Y = dcXnaGameBase.myInput.fRectIgnit.Y + (dcXnaGameBase.myInput.fRectIgnit.Height - imgIgnit.rect.Height) / 2;
            fIgnit_img.Width = (int)(imgIgnit.rect.Width * dcXnaScaler.Factor);
            fIgnit_img.Height = (int)(imgIgnit.rect.Height * dcXnaScaler.Factor);
        }

        internal override void LoadContent(ContentManager Content)
        {
            // The TextureParts below wrap fMenuTexture as it stands after base loading.
            base.LoadContent(Content);

            imgDown = new TexturePart(fMenuTexture, dcXnaScaler.rect_img_down);
            imgLeft = new TexturePart(fMenuTexture, dcXnaScaler.rect_img_left);
            imgIgnit = new TexturePart(fMenuTexture, dcXnaScaler.rect_img_ignit);
            imgTouch = new TexturePart(fMenuTexture, dcXnaScaler.rect_img_touch);

            // This call must follow the four assignments above, since the rectangle sizes are
            // taken from those images.
            RemakeButtonRects();
        }

        internal override void DrawAdditionalStuff(dcPlayer player)
        {
            // Buttons are drawn only when fWhichColor is 31 or more; below that, only the base
            // drawing runs.
            if (fWhichColor >= 31) // draw arrows
            {
                if (dcXnaGameBase.myInput.KeyPressedGame(dcInput.dcKeys.Up1))
                {
                    // FlipVertically turns the down arrow into the up arrow. Rotation, origin and
                    // layer depth stay zero for every button.
                    mySpriteBatch.Draw(imgDown.texture, fUp_img, imgDown.rect, fBtnColorPressed, 0, Vector2.Zero, SpriteEffects.FlipVertically, 0);
                }
                else
                {
                    mySpriteBatch.Draw(imgDown.texture, fUp_img, imgDown.rect, fBtnColor, 0, Vector2.Zero, SpriteEffects.FlipVertically, 0);
                }
                if (dcXnaGameBase.myInput.KeyPressedGame(dcInput.dcKeys.Down1))
                {
                    mySpriteBatch.Draw(imgDown.texture, fDown_img, imgDown.rect, fBtnColorPressed, 0, Vector2.Zero, SpriteEffects.None, 0);
                }
                else
                {
                    mySpriteBatch.Draw(imgDown.texture, fDown_img, imgDown.rect, fBtnColor, 0, Vector2.Zero, SpriteEffects.None, 0);
                }
                if (dcXnaGameBase.myInput.KeyPressedGame(dcInput.dcKeys.Left1))
                {
                    mySpriteBatch.Draw(imgLeft.texture, fLeft_img, imgLeft.rect, fBtnColorPressed, 0, Vector2.Zero, SpriteEffects.None, 0);
                }
                else
                {
                    mySpriteBatch.Draw(imgLeft.texture, fLeft_img, imgLeft.rect, fBtnColor, 0, Vector2.Zero, SpriteEffects.None, 0);
                }
                if (dcXnaGameBase.myInput.KeyPressedGame(dcInput.dcKeys.Right1))
                {
                    // FlipHorizontally mirrors the left arrow into the right one.
                    mySpriteBatch.Draw(imgLeft.texture, fRight_img, imgLeft.rect, fBtnColorPressed, 0, Vector2.Zero, SpriteEffects.FlipHorizontally, 0);
                }
                else
                {
                    mySpriteBatch.Draw(imgLeft.texture, fRight_img, imgLeft.rect, fBtnColor, 0, Vector2.Zero, SpriteEffects.FlipHorizontally, 0);
                }
                if (dcXnaGameBase.myInput.KeyPressedGame(dcInput.dcKeys.Touch1))
                {
                    mySpriteBatch.Draw(imgTouch.texture, fTouch_img, imgTouch.rect, fBtnColorPressed, 0, Vector2.Zero, SpriteEffects.None, 0);
                }
                else
                {
                    mySpriteBatch.Draw(imgTouch.texture, fTouch_img, imgTouch.rect, fBtnColor, 0, Vector2.Zero, SpriteEffects.None, 0);
                }

                // The ignite button is hidden while PlayerDynamite is zero or negative.
                if (player.PlayerDynamite > 0)
                {

                    if (dcXnaGameBase.myInput.KeyPressedGame(dcInput.dcKeys.Ignit1))
                    {
                        mySpriteBatch.Draw(imgIgnit.texture, fIgnit_img, imgIgnit.rect, fBtnColorPressed, 0, Vector2.Zero, SpriteEffects.None, 0);
                    }
                    else
                    {
                        mySpriteBatch.Draw(imgIgnit.texture, fIgnit_img, imgIgnit.rect, fBtnColor, 0, Vector2.Zero, SpriteEffects.None, 0);
                    }
                }
            }
            // Runs after the buttons in every case, including when they were skipped.
            base.DrawAdditionalStuff(player);
        }

        /// <summary>
        /// Reports the physical screen height from the scaler instead of a base-class value.
        /// </summary>
        internal override int GetDisplayHeight()
        {
            return dcXnaScaler.realScreenHeight;
        }

        /// <summary>
        /// Same source as the height, for the width.
        /// </summary>
        internal override int GetDisplayWidth()
        {
            return dcXnaScaler.realScreenWidth;
        }
    }
}
