/*
 * Keeps the camera for one player on a map of 16-pixel tiles. ResetGfx derives the bitplane,
 * display and scroll limits from the map size and the ScreenSize fields, which therefore have to
 * be set first, and then places the view on the player's tile. MoveScreen moves the view origin
 * vx/vy toward the player's pixel position in small steps, whose remaining count is kept in dx/dy
 * and whose size is kept in DecIncX/DecIncY, and turns that origin into the VisibleMin/VisibleMax
 * tile range. ResetGfx sets NewScroll, which makes the next MoveScreen jump straight to the
 * player, centred on screen.
 */
using System;
using System.Linq;

namespace DiamondCaves.gameEngine
{
    class dcXnaPlayer : dcPlayer
    {
        internal int vx = 0, vy = 0, dx = 0, dy = 0;
        internal int Oldvx, Oldvy;
        internal int OldPosX, OldPosY;
        internal int ScrollPosX, ScrollPosY;
        internal int DecIncX, DecIncY;

        internal int ScreenSizeXmin, ScreenSizeXmax, ScreenSizeYmin, ScreenSizeYmax;
        internal int BitPlaneWidth, BitPlaneHeight, DisplayWidth, DisplayHeight, VisibleWidth, VisibleHeight;
        internal int MinScrollX, MaxScrollX, MinScrollY, MaxScrollY;
        internal int MinScrollXMinus, MaxScrollXMinus, MinScrollYMinus, MaxScrollYMinus;
        internal int MinScrollXPlus, MaxScrollXPlus, MinScrollYPlus, MaxScrollYPlus;
        internal int VisibleWidthDiv, VisibleHeightDiv, Maxvx, Maxvy;
        internal int lastPx, lastPy;

        internal dcXnaPlayer(dcMap aMap, short num):base(aMap, num)
        {

        }

        internal void ResetGfx(dcMap MyMap, bool isReplay)
        {
            BitPlaneWidth = MyMap.Map.fMapWidthPlus * 16;
            BitPlaneHeight = MyMap.Map.fMapHeightPlus * 16;
            // The display is half the screen span: a 1280-pixel span gives DisplayWidth 640 and
            // VisibleWidthDiv 640 / 16 + 1 = 41 tiles.
            DisplayWidth = (ScreenSizeXmax - ScreenSizeXmin) / 2;
            DisplayHeight = (ScreenSizeYmax - ScreenSizeYmin) / 2;
            VisibleWidth = DisplayWidth;
            VisibleHeight = DisplayHeight;
            VisibleWidthDiv = VisibleWidth / 16 + 1;
            VisibleHeightDiv = VisibleHeight / 16 + 1;
            // Largest origin that still fills the view, for example a 1600-pixel bitplane minus 40
            // × 16 = 960.
            Maxvx = BitPlaneWidth - (VisibleWidthDiv - 1) * 16;
            Maxvy = BitPlaneHeight - (VisibleHeightDiv - 1) * 16;
            if (!MyMap.Map.infiniteH)
            {
                MinScrollX = VisibleWidth / 2;
                MaxScrollX = MyMap.Map.fMapWidthPlus * 16 - MinScrollX;
            }
            else
            {
                MinScrollX = VisibleWidth / 2;
                MaxScrollX = MyMap.Map.fMapWidthPlus * 16 - MinScrollX;
            }
            // Scroll limits are rounded down to whole tiles, so a MinScrollX of 328 becomes 320.
            MinScrollX = (MinScrollX / 16) * 16;
            MaxScrollX = (MaxScrollX / 16) * 16;
            if (!MyMap.Map.infiniteV)
            {
                MinScrollY = VisibleHeight / 2;
                MaxScrollY = MyMap.Map.fMapHeightPlus * 16 - MinScrollY;
            }
            else
            {
                MinScrollY = VisibleHeight / 2;
                MaxScrollY = MyMap.Map.fMapHeightPlus * 16 - MinScrollY;
            }
            MinScrollY = (MinScrollY / 16) * 16;
            MaxScrollY = (MaxScrollY / 16) * 16;
            MinScrollXMinus = MinScrollX - 16;
            MaxScrollXMinus = MaxScrollX - 16;
            MinScrollYMinus = MinScrollY - 16;
            MaxScrollYMinus = MaxScrollY - 16;
            MinScrollXPlus = MinScrollX + 16;
            MaxScrollXPlus = MaxScrollX + 16;
            MinScrollYPlus = MinScrollY + 16;
            MaxScrollYPlus = MaxScrollY + 16;
            // During a replay ScrollOk keeps whatever value it already had.
            if (!isReplay)
                ScrollOk = true;
            ScrollPosX = x * 16;
            ScrollPosY = y * 16;
            if (!MyMap.Map.infiniteH)
            {
                OldPosX = ScrollPosX;
                // Bounded maps clamp the origin at zero: a player on tile 5 gives ScrollPosX 80,
                // and 80 − 320 is clamped to vx 0.
                vx = Math.Max(0, ScrollPosX - MinScrollX);
            }
            else
            {
                // Infinite maps shift the position by DisplayWidth / 32 pixels and use it as the
                // origin without any clamp.
                ScrollPosX -= (DisplayWidth / 32);
                OldPosX = ScrollPosX;
                vx = ScrollPosX;
            }
            if (!MyMap.Map.infiniteV)
            {
                OldPosY = ScrollPosY;
                vy = Math.Max(0, ScrollPosY - MinScrollY);
            }
            else
            {
                ScrollPosY -= (DisplayHeight / 32);
                OldPosY = ScrollPosY;
                vy = ScrollPosY;
            }
            dx = 0;
            dy = 0;

            VisibleMinX = vx / 16;
            VisibleMinY = vy / 16;
            CalcVisibleMax();
            Oldvx = vx;
            Oldvy = vy;
            NewScroll = true;
        }
        /// <summary>
        /// One more tile is added when the display size is not a multiple of 16, so a partly shown
        /// tile at the far edge is included in the range.
        /// </summary>
        private void CalcVisibleMax()
        {
            VisibleMaxX = VisibleMinX + VisibleWidthDiv;
            VisibleMaxY = VisibleMinY + VisibleHeightDiv;
            if (DisplayWidth % 16 != 0)
                VisibleMaxX++;
            if (DisplayHeight % 16 != 0)
                VisibleMaxY++;
        }

        internal override void MoveScreen(dcMap MyMap, bool isLoop1)
        {
            if (isLoop1) //if loop is not 1, we only need to use current scroll values; varius things calculated in previous MoveScreen()
            {
                OldPosX = ScrollPosX;
                OldPosY = ScrollPosY;
                if (!NewScroll)
                {
                    ScrollPosX = x * 16;
                    ScrollPosY = y * 16;
                    // dx is the number of steps left, half the pixel move, and DecIncX is the size
                    // of each step, the move divided by 8. A 16-pixel move gives dx 8 and DecIncX
                    // 2, so eight calls add 2 each.
                    dx = (ScrollPosX - OldPosX) / 2;
                    dy = (ScrollPosY - OldPosY) / 2;
                    DecIncX = System.Math.Abs((ScrollPosX - OldPosX) / 8);
                    DecIncY = System.Math.Abs((ScrollPosY - OldPosY) / 8);
                    // For moves over 32 pixels the origin overshoots and then glides back. A
                    // 64-pixel move gives dx 32 and DecIncX 8, so vx gains 80 at once, and eight
                    // steps of −2 leave a net change of 64. The negative branch mirrors this.
                    if (dx > 16)
                    {
                        vx += DecIncX * 8 + 16;
                        dx = 8;
                        DecIncX = -2;
                    }
                    else if (dx < -16)
                    {
                        vx -= DecIncX * 8 + 16;
                        dx = 8;
                        DecIncX = 2;
                    }
                    if (dy > 16)
                    {
                        vy += DecIncY * 8 + 16;
                        dy = 8;
                        DecIncY = -2;
                    }
                    else if (dy < -16)
                    {
                        vy -= DecIncY * 8 + 16;
                        dy = 8;
                        DecIncY = 2;
                    }

                }
            }

            if (NewScroll)
            {
                dx = 0;
                dy = 0;
                ScrollPosX = x * 16;
                ScrollPosY = y * 16;
                OldPosX = ScrollPosX;
                OldPosY = ScrollPosY;
                // NewScroll centres the view by putting the origin half a display left of and
                // above the player's pixel position, with no clamp.
                vx = ScrollPosX - (DisplayWidth / 2);
                vy = ScrollPosY - (DisplayHeight / 2);
            }

            if (dx != 0 || dy != 0 || NewScroll)
            {

                if (dx > 0)
                {
                    vx += DecIncX;
                    dx--;
                }
                else if (dx < 0)
                {
                    vx -= DecIncX;
                    dx++;
                }
                if (dy > 0)
                {
                    vy += DecIncY;
                    dy--;
                }
                else if (dy < 0)
                {
                    vy -= DecIncY;
                    dy++;
                }
                // Integer division truncates toward zero, so a negative origin needs one tile
                // subtracted: vx −8 gives 0 − 1 = −1, the tile to its left.
                if (vx > 0)
                    VisibleMinX = vx / 16;
                else
                    VisibleMinX = vx / 16 - 1;
                if (vy > 0)
                    VisibleMinY = vy / 16;
                else
                    VisibleMinY = vy / 16 - 1;
                CalcVisibleMax();
                // After any move, the base-class range fields are reset to run from −1 up to the
                // map's extended width and height.
                minX = -1;
                maxX = MyMap.Map.fMapWidthPlus;
                minY = -1;
                maxY = MyMap.Map.fMapHeightPlus;
            }
            NewScroll = false;
            Oldvx = vx;
            Oldvy = vy;
        }
    }
}
