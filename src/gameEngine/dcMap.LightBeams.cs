/*
 * Lights beam tiles in the shared Map grid for four lamp families (g, y, r and b), each able to
 * shine left, right, up or down, and adjusts tile codes in the grass, earth and inverted-earth
 * ranges. Each Light method first checks that the cell at (x, y) holds its lamp code or one of the
 * beam codes it writes itself. It then steps one cell at a time away from that cell. It writes a
 * plain beam code into cells the tester classifies as 'S', and turns beams of the crossing
 * orientation into combined crossing codes. The walk ends at the first cell that fits neither
 * rule. Every write also sets the new cell's SearchMap flag and clears the cell behind it, so
 * after a walk only the last written cell keeps the flag. AddU and AddD lower a code within its
 * family by clearing one bit of its offset from the family base.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace DiamondCaves.gameEngine
{
    internal partial class dcMap
    {
        //Beamer update ( of fMap )
        protected void LightgLeft(int x, int y) //gLamp left
        {
            // Extends a g beam leftwards from (x, y). The start cell is read from Map.fMap
            // directly, while the walk reads through Map.Get. The accepted start codes are the
            // lamp code 8102 plus 8104, 8106, 8129, 8131 and 8133, which are exactly the codes
            // this walk writes. So calling it on a cell already on a lit g row carries the beam on
            // from that cell.
            var i = Map.fMap[x, y];
            //Turn on ?
            if ((i != 8102) && (i != 8104) && (i != 8106) && (i != 8129) && (i != 8131) && (i != 8133)) return;
            // The loop has no end condition of its own; each pass either writes a cell and moves
            // one column further left, or returns from the default case.
            for (var j = x - 1; ; j--)
            {
                // An 'S' cell takes the plain horizontal g code 8104. SearchMap marks the new cell
                // and clears the one at j + 1, so on the first pass the start cell's own flag is
                // cleared.
                if (dcTester.Feld.Test(Map.Get(j, y)) == 'S')
                {                    
                    Map.Set(j, y, 8104);
                    SearchMap.Set(j, y, true);
                    SearchMap.Set(j + 1, y, false);
                }
                else
                {
                    // A vertical beam in the way becomes a crossing code: 8112 → 8129, 8119 →
                    // 8131, 8126 → 8133, and 8105 → 8106. The vertical walks write the same codes
                    // when they cross 8104 (LightyUp turns 8104 into 8129), so the result does not
                    // depend on which beam was laid first.
                    switch (Map.Get(j, y))
                    {
                        case 8105:
                            Map.Set(j, y, 8106);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j + 1, y, false);
                            break;
                        case 8112:
                            Map.Set(j, y, 8129);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j + 1, y, false);
                            break;
                        case 8119:
                            Map.Set(j, y, 8131);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j + 1, y, false);
                            break;
                        case 8126:
                            Map.Set(j, y, 8133);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j + 1, y, false);
                            break;
                        // Any other value ends the beam and leaves that cell untouched. This
                        // includes a cell already holding a crossing code such as 8129.
                        default:
                            return;
                    }
                }
            }
        }
        /// <summary>
        /// Mirror of LightgLeft going right. It uses start code 8103 instead of 8102 and writes the
        /// same codes. After each write it clears the flag at j − 1, the cell to the left of the
        /// current one.
        /// </summary>
        protected void LightgRight(int x, int y) //gLamp right
        {
            var i = Map.fMap[x, y];
            //Turn on ?
            if ((i != 8103) && (i != 8104) && (i != 8106) && (i != 8129) && (i != 8131) && (i != 8133)) return;
            // j runs from x + 1 upward in x, bounded only by the first cell that matches neither
            // the 'S' test nor a case.
            for (var j = x + 1; ; j++)
            {
                // Example: lamp 8103 at (5, 2), 'S' cells at columns 6 and 7, and a non-matching
                // cell at column 8. The walk writes 8104 into (6, 2) and (7, 2), leaves the
                // SearchMap flag only on (7, 2), and returns at column 8.
                if (dcTester.Feld.Test(Map.Get(j, y)) == 'S')
                {
                    Map.Set(j, y, 8104);
                    SearchMap.Set(j, y, true);
                    SearchMap.Set(j - 1, y, false);
                }
                else
                {
                    // 8105, 8112, 8119 and 8126 become 8106, 8129, 8131 and 8133, as in the
                    // leftward walk, so a g crossing gets one code whichever side the g lamp is
                    // on.
                    switch (Map.Get(j, y))
                    {
                        case 8105:
                            Map.Set(j, y, 8106);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j - 1, y, false);
                            break;
                        case 8112:
                            Map.Set(j, y, 8129);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j - 1, y, false);
                            break;
                        case 8119:
                            Map.Set(j, y, 8131);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j - 1, y, false);
                            break;
                        case 8126:
                            Map.Set(j, y, 8133);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j - 1, y, false);
                            break;
                        default:
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Extends a y beam upwards, towards smaller y, from (x, y); j is the row index and x stays
        /// fixed. The start codes are lamp 8107 or any of 8112, 8113, 8129, 8134 and 8136, which
        /// this walk writes.
        /// </summary>
        protected void LightyUp(int x, int y) //yLamp up
        {
            var i = Map.fMap[x, y];
            //Turn on ?
            if ((i != 8107) && (i != 8112) && (i != 8113) && (i != 8129) && (i != 8134) && (i != 8136)) return;
            // j counts down from y − 1, so the cell at j + 1 is the one just behind the current
            // tip.
            for (var j = y - 1; ; j--)
            {
                // An 'S' cell becomes the vertical y code 8112, the same code the horizontal walks
                // test for when they cross a y beam.
                if (dcTester.Feld.Test(Map.Get(x, j)) == 'S')
                {
                    Map.Set(x, j, 8112);
                    SearchMap.Set(x, j, true);
                    SearchMap.Set(x, j + 1, false);
                }
                else
                {
                    // Horizontal beams are crossed: 8104 (written by the g walks) → 8129, 8111 (y)
                    // → 8113, 8118 (r) → 8134, 8125 (b) → 8136. Each result matches what the
                    // horizontal walk writes when it meets 8112; for example, LightrLeft turns
                    // 8112 into 8134.
                    switch (Map.Get(x, j))
                    {
                        case 8104:
                            Map.Set(x, j, 8129);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j + 1, false);
                            break;
                        case 8111:
                            Map.Set(x, j, 8113);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j + 1, false);
                            break;
                        case 8118:
                            Map.Set(x, j, 8134);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j + 1, false);
                            break;
                        case 8125:
                            Map.Set(x, j, 8136);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j + 1, false);
                            break;
                        // Another vertical code, an existing crossing code or any unlisted value
                        // stops the beam here.
                        default:
                            return;
                    }
                }
            }
        }
        /// <summary>
        /// Same as LightyUp but stepping down from y + 1, with lamp code 8108 as the extra start
        /// code. After each write it clears the flag at j − 1.
        /// </summary>
        protected void LightyDown(int x, int y) //yLamp down
        {
            var i = Map.fMap[x, y];
            //Turn on ?
            if ((i != 8108) && (i != 8112) && (i != 8113) && (i != 8129) && (i != 8134) && (i != 8136)) return;
            // j counts up with no bound of its own, so the walk relies on reaching a cell that
            // matches no rule.
            for (var j = y + 1; ; j++)
            {
                // Trace: lamp 8108 at (3, 0), 'S' at (3, 1), 8104 at (3, 2), 'S' at (3, 3), then a
                // non-matching cell. The walk writes 8112, 8129 and 8112, then stops with the flag
                // on (3, 3). The beam passes straight through the crossing.
                if (dcTester.Feld.Test(Map.Get(x, j)) == 'S')
                {
                    Map.Set(x, j, 8112);
                    SearchMap.Set(x, j, true);
                    SearchMap.Set(x, j - 1, false);
                }
                else
                {
                    // The crossing table is the same as in LightyUp, so a y crossing looks the
                    // same whether the lamp is above or below.
                    switch (Map.Get(x, j))
                    {
                        case 8104:
                            Map.Set(x, j, 8129);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j - 1, false);
                            break;
                        case 8111:
                            Map.Set(x, j, 8113);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j - 1, false);
                            break;
                        case 8118:
                            Map.Set(x, j, 8134);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j - 1, false);
                            break;
                        case 8125:
                            Map.Set(x, j, 8136);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j - 1, false);
                            break;
                        default:
                            return;
                    }
                }
            }
        }
        /// <summary>
        /// Horizontal y beam going left from lamp 8109. It writes 8111 into 'S' cells and also
        /// accepts 8111, 8113, 8128, 8135 and 8137 as start codes, these being the codes it can
        /// write.
        /// </summary>
        protected void LightyLeft(int x, int y) //yLamp left
        {
            var i = Map.fMap[x, y];
            //Turn on ?
            if ((i != 8109) && (i != 8111) && (i != 8113) && (i != 8128) &&
                (i != 8135) && (i != 8137)) return;
            // The walk decreases the column from x − 1 and clears the flag at j + 1 after each
            // write.
            for (var j = x - 1; ; j--)
            {
                // 8111 is the horizontal y code that the vertical walks look for in their 8111
                // cases.
                if (dcTester.Feld.Test(Map.Get(j, y)) == 'S')
                {
                    Map.Set(j, y, 8111);
                    SearchMap.Set(j, y, true);
                    SearchMap.Set(j + 1, y, false);
                }
                else
                {
                    // Crossings: 8105 → 8128, 8112 → 8113 (y over y, also produced by LightyUp on
                    // 8111), 8119 → 8135, 8126 → 8137.
                    switch (Map.Get(j, y))
                    {
                        case 8105:
                            Map.Set(j, y, 8128);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j + 1, y, false);
                            break;
                        case 8112:
                            Map.Set(j, y, 8113);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j + 1, y, false);
                            break;
                        case 8119:
                            Map.Set(j, y, 8135);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j + 1, y, false);
                            break;
                        case 8126:
                            Map.Set(j, y, 8137);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j + 1, y, false);
                            break;
                        // Stopping here leaves the last written cell as the only one flagged in
                        // SearchMap by this walk.
                        default:
                            return;
                    }
                }
            }
        }
        /// <summary>
        /// Rightward twin of LightyLeft. Its lamp code is 8110, and the written codes and crossing
        /// table are the same.
        /// </summary>
        protected void LightyRight(int x, int y) //yLamp right
        {
            var i = Map.fMap[x, y];
            //Turn on ?
            if ((i != 8110) && (i != 8111) && (i != 8113) && (i != 8128) &&
                (i != 8135) && (i != 8137)) return;
            // Each write clears the flag at j − 1, the cell just passed.
            for (var j = x + 1; ; j++)
            {
                if (dcTester.Feld.Test(Map.Get(j, y)) == 'S')
                {
                    Map.Set(j, y, 8111);
                    SearchMap.Set(j, y, true);
                    SearchMap.Set(j - 1, y, false);
                }
                else
                {
                    // 8105 → 8128, 8112 → 8113, 8119 → 8135, 8126 → 8137, identical to the
                    // leftward walk.
                    switch (Map.Get(j, y))
                    {
                        case 8105:
                            Map.Set(j, y, 8128);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j - 1, y, false);
                            break;
                        case 8112:
                            Map.Set(j, y, 8113);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j - 1, y, false);
                            break;
                        case 8119:
                            Map.Set(j, y, 8135);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j - 1, y, false);
                            break;
                        case 8126:
                            Map.Set(j, y, 8137);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j - 1, y, false);
                            break;
                        default:
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Vertical r beam going up from lamp 8114. It writes 8119 into 'S' cells and accepts 8119,
        /// 8120, 8131, 8135 and 8138 as start codes, since it writes each of them.
        /// </summary>
        protected void LightrUp(int x, int y) //rLamp up
        {
            var i = Map.fMap[x, y];
            //Turn on ?
            if ((i != 8114) && (i != 8119) && (i != 8120) && (i != 8131) && (i != 8135) && (i != 8138)) return;
            // The row index falls from y − 1; the flag at j + 1 is cleared after each write.
            for (var j = y - 1; ; j--)
            {
                if (dcTester.Feld.Test(Map.Get(x, j)) == 'S')
                {
                    // 8119 is the code the horizontal walks treat as a vertical r beam in their
                    // 8119 cases.
                    Map.Set(x, j, 8119);
                    SearchMap.Set(x, j, true);
                    SearchMap.Set(x, j + 1, false);
                }
                else
                {
                    // Crossings: 8104 → 8131, 8111 → 8135, 8118 → 8120 (r over r), 8125 → 8138.
                    // These match what LightgLeft, LightyLeft, LightrLeft and LightbLeft write
                    // when they meet 8119.
                    switch (Map.Get(x, j))
                    {
                        case 8104:
                            Map.Set(x, j, 8131);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j + 1, false);
                            break;
                        case 8111:
                            Map.Set(x, j, 8135);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j + 1, false);
                            break;
                        case 8118:
                            Map.Set(x, j, 8120);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j + 1, false);
                            break;
                        case 8125:
                            Map.Set(x, j, 8138);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j + 1, false);
                            break;
                        default:
                            return;
                    }
                }
            }
        }
        /// <summary>
        /// Downward twin of LightrUp, with lamp code 8115. It steps from y + 1 and clears the flag
        /// at j − 1.
        /// </summary>
        protected void LightrDown(int x, int y) //rLamp down
        {
            var i = Map.fMap[x, y];
            //Turn on ?
            if ((i != 8115) && (i != 8119) && (i != 8120) && (i != 8131) && (i != 8135) && (i != 8138)) return;
            for (var j = y + 1; ; j++)
            {
                if (dcTester.Feld.Test(Map.Get(x, j)) == 'S')
                {
                    // Same vertical r code 8119 as the upward walk.
                    Map.Set(x, j, 8119);
                    SearchMap.Set(x, j, true);
                    SearchMap.Set(x, j - 1, false);
                }
                else
                {
                    // Same crossing table as LightrUp: 8104 → 8131, 8111 → 8135, 8118 → 8120, 8125
                    // → 8138.
                    switch (Map.Get(x, j))
                    {
                        case 8104:
                            Map.Set(x, j, 8131);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j - 1, false);
                            break;
                        case 8111:
                            Map.Set(x, j, 8135);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j - 1, false);
                            break;
                        case 8118:
                            Map.Set(x, j, 8120);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j - 1, false);
                            break;
                        case 8125:
                            Map.Set(x, j, 8138);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j - 1, false);
                            break;
                        default:
                            return;
                    }
                }
            }
        }
        /// <summary>
        /// Horizontal r beam going left from lamp 8116. It writes 8118 and accepts 8118, 8120,
        /// 8130, 8134 and 8139 as start codes.
        /// </summary>
        protected void LightrLeft(int x, int y) //rLamp left
        {
            var i = Map.fMap[x, y];
            //Turn on ?
            if ((i != 8116) && (i != 8118) && (i != 8120) && (i != 8130) &&
                (i != 8134) && (i != 8139)) return;
            for (var j = x - 1; ; j--)
            {
                if (dcTester.Feld.Test(Map.Get(j, y)) == 'S')
                {
                    // 8118 is the horizontal r code the vertical walks convert in their 8118
                    // cases.
                    Map.Set(j, y, 8118);
                    SearchMap.Set(j, y, true);
                    SearchMap.Set(j + 1, y, false);
                }
                else
                {
                    // Crossings: 8105 → 8130, 8112 → 8134, 8119 → 8120, 8126 → 8139. For example,
                    // an 8126 cell met here gets the same 8139 that LightbUp writes over 8118.
                    switch (Map.Get(j, y))
                    {
                        case 8105:
                            Map.Set(j, y, 8130);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j + 1, y, false);
                            break;
                        case 8112:
                            Map.Set(j, y, 8134);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j + 1, y, false);
                            break;
                        case 8119:
                            Map.Set(j, y, 8120);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j + 1, y, false);
                            break;
                        case 8126:
                            Map.Set(j, y, 8139);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j + 1, y, false);
                            break;
                        default:
                            return;
                    }
                }
            }
        }
        /// <summary>
        /// Rightward twin of LightrLeft, with lamp code 8117. It clears the flag at j − 1 after
        /// each write.
        /// </summary>
        protected void LightrRight(int x, int y) //rLamp right
        {
            var i = Map.fMap[x, y];
            //Turn on ?
            if ((i != 8117) && (i != 8118) && (i != 8120) && (i != 8130) &&
                (i != 8134) && (i != 8139)) return;
            // Column index grows from x + 1 until a non-matching cell is met.
            for (var j = x + 1; ; j++)
            {
                if (dcTester.Feld.Test(Map.Get(j, y)) == 'S')
                {
                    Map.Set(j, y, 8118);
                    SearchMap.Set(j, y, true);
                    SearchMap.Set(j - 1, y, false);
                }
                else
                {
                    // Same table as LightrLeft: 8105 → 8130, 8112 → 8134, 8119 → 8120, 8126 →
                    // 8139.
                    switch (Map.Get(j, y))
                    {
                        case 8105:
                            Map.Set(j, y, 8130);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j - 1, y, false);
                            break;
                        case 8112:
                            Map.Set(j, y, 8134);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j - 1, y, false);
                            break;
                        case 8119:
                            Map.Set(j, y, 8120);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j - 1, y, false);
                            break;
                        case 8126:
                            Map.Set(j, y, 8139);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j - 1, y, false);
                            break;
                        default:
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Vertical b beam going up from lamp 8121. It writes 8126 and accepts 8126, 8127, 8133,
        /// 8137 and 8139 as start codes, which are the codes it can write.
        /// </summary>
        protected void LightbUp(int x, int y) //bLamp up
        {
            var i = Map.fMap[x, y];
            //Turn on ?
            if ((i != 8121) && (i != 8126) && (i != 8127) && (i != 8133) && (i != 8137) && (i != 8139)) return;
            for (var j = y - 1; ; j--)
            {
                if (dcTester.Feld.Test(Map.Get(x, j)) == 'S')
                {
                    // 8126 is the vertical b code that the horizontal walks handle in their 8126
                    // cases.
                    Map.Set(x, j, 8126);
                    SearchMap.Set(x, j, true);
                    SearchMap.Set(x, j + 1, false);
                }
                else
                {
                    // Crossings: 8104 → 8133, 8111 → 8137, 8118 → 8139, 8125 → 8127 (b over b,
                    // also written by LightbLeft on 8126).
                    switch (Map.Get(x, j))
                    {
                        case 8104:
                            Map.Set(x, j, 8133);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j + 1, false);
                            break;
                        case 8111:
                            Map.Set(x, j, 8137);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j + 1, false);
                            break;
                        case 8118:
                            Map.Set(x, j, 8139);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j + 1, false);
                            break;
                        case 8125:
                            Map.Set(x, j, 8127);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j + 1, false);
                            break;
                        default:
                            return;
                    }
                }
            }
        }
        /// <summary>
        /// Downward twin of LightbUp, with lamp code 8122. It steps from y + 1 and clears the flag
        /// at j − 1.
        /// </summary>
        protected void LightbDown(int x, int y) //bLamp down
        {
            var i = Map.fMap[x, y];
            //Turn on ?
            if ((i != 8122) && (i != 8126) && (i != 8127) && (i != 8133) && (i != 8137) && (i != 8139)) return;
            for (var j = y + 1; ; j++)
            {
                if (dcTester.Feld.Test(Map.Get(x, j)) == 'S')
                {
                    Map.Set(x, j, 8126);
                    SearchMap.Set(x, j, true);
                    SearchMap.Set(x, j - 1, false);
                }
                else
                {
                    // Same crossing table as LightbUp, so b crossings do not depend on the lamp's
                    // side.
                    switch (Map.Get(x, j))
                    {
                        case 8104:
                            Map.Set(x, j, 8133);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j - 1, false);
                            break;
                        case 8111:
                            Map.Set(x, j, 8137);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j - 1, false);
                            break;
                        case 8118:
                            Map.Set(x, j, 8139);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j - 1, false);
                            break;
                        case 8125:
                            Map.Set(x, j, 8127);
                            SearchMap.Set(x, j, true);
                            SearchMap.Set(x, j - 1, false);
                            break;
                        default:
                            return;
                    }
                }
            }
        }
        /// <summary>
        /// Horizontal b beam going left from lamp 8123. It writes 8125 and accepts 8125, 8127,
        /// 8132, 8136 and 8138 as start codes.
        /// </summary>
        protected void LightbLeft(int x, int y) //bLamp left
        {
            var i = Map.fMap[x, y];
            //Turn on ?
            if ((i != 8123) && (i != 8125) && (i != 8127) && (i != 8132) &&
                (i != 8136) && (i != 8138)) return;
            for (var j = x - 1; ; j--)
            {
                if (dcTester.Feld.Test(Map.Get(j, y)) == 'S')
                {
                    // 8125 is the horizontal b code that the vertical walks convert in their 8125
                    // cases.
                    Map.Set(j, y, 8125);
                    SearchMap.Set(j, y, true);
                    SearchMap.Set(j + 1, y, false);
                }
                else
                {
                    // Crossings: 8105 → 8132, 8112 → 8136, 8119 → 8138, 8126 → 8127.
                    switch (Map.Get(j, y))
                    {
                        case 8105:
                            Map.Set(j, y, 8132);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j + 1, y, false);
                            break;
                        case 8112:
                            Map.Set(j, y, 8136);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j + 1, y, false);
                            break;
                        case 8119:
                            Map.Set(j, y, 8138);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j + 1, y, false);
                            break;
                        case 8126:
                            Map.Set(j, y, 8127);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j + 1, y, false);
                            break;
                        default:
                            return;
                    }
                }
            }
        }
        /// <summary>
        /// Rightward twin of LightbLeft, with lamp code 8124 and the same written codes. It clears
        /// the flag at j − 1 after each write.
        /// </summary>
        protected void LightbRight(int x, int y) //bLamp right
        {
            var i = Map.fMap[x, y];
            //Turn on ?
            if ((i != 8124) && (i != 8125) && (i != 8127) && (i != 8132) &&
                (i != 8136) && (i != 8138)) return;
            for (var j = x + 1; ; j++)
            {
                if (dcTester.Feld.Test(Map.Get(j, y)) == 'S')
                {
                    Map.Set(j, y, 8125);
                    SearchMap.Set(j, y, true);
                    SearchMap.Set(j - 1, y, false);
                }
                else
                {
                    // Same table as LightbLeft: 8105 → 8132, 8112 → 8136, 8119 → 8138, 8126 →
                    // 8127.
                    switch (Map.Get(j, y))
                    {
                        case 8105:
                            Map.Set(j, y, 8132);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j - 1, y, false);
                            break;
                        case 8112:
                            Map.Set(j, y, 8136);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j - 1, y, false);
                            break;
                        case 8119:
                            Map.Set(j, y, 8138);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j - 1, y, false);
                            break;
                        case 8126:
                            Map.Set(j, y, 8127);
                            SearchMap.Set(j, y, true);
                            SearchMap.Set(j - 1, y, false);
                            break;
                        default:
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// True for the two 16-code earth ranges 20100–20115 and 20300–20315, the same two ranges
        /// AddU and AddD adjust.
        /// </summary>
        protected static bool IsEarth(short block)
        {
            return ((block >= 20100) && (block <= 20115)) || ((block >= 20300) && (block <= 20315));
        }

        /// <summary>
        /// True for the 16 grass codes 8600–8615; bounds are inclusive.
        /// </summary>
        protected static bool IsGrass(short block)
        {
            return (block >= 8600) && (block <= 8615);
        }

        /// <summary>
        /// True for 21602–21617. This range starts 2 above a round base, so AddU and AddD count its
        /// offsets from 21602.
        /// </summary>
        protected static bool IsInvEarth(short block)
        {
            return (block >= 21602) && (block <= 21617);
        }

        /// <summary>
        /// Within grass (8600–8615), both earth ranges and inverted earth (21602–21617), an odd
        /// offset from the family base drops by one, which clears the offset's lowest bit. For
        /// example, 20107 (offset 7, binary 0111) becomes 20106 (0110), and 21609 (offset 7 from
        /// 21602) becomes 21608. Even offsets and every code outside these families leave the cell
        /// unchanged.
        /// </summary>
        protected void AddU(int x, int y)
        {
            // Coordinates outside −1…fMapWidthPlus and −1…fMapHeightPlus are ignored, so one cell
            // beyond column 0 or row 0 is still passed to Map.Get.
            if ((x < -1) || (x > Map.fMapWidthPlus) || (y < -1) || (y > Map.fMapHeightPlus)) return;
            switch (Map.Get(x, y))
            {
                // These even offsets already have the low bit clear. Returning has the same effect
                // as matching no case, which is what happens for the bases 8600, 20100, 20300 and
                // 21602.
                case 8602:
                case 8604:
                case 8606:
                case 8608:
                case 8610:
                case 8612:
                case 8614:
                case 20102:
                case 20104:
                case 20106:
                case 20108:
                case 20110:
                case 20112:
                case 20114:
                case 20302:
                case 20304:
                case 20306:
                case 20308:
                case 20310:
                case 20312:
                case 20314:
                case 21604:
                case 21606:
                case 21608:
                case 21610:
                case 21612:
                case 21614:
                case 21616:
                    return;
                // From here each case maps an odd offset to the even code just below it, first for
                // the 20100 range, then grass, the 20300 range and inverted earth.
                case 20101:
                    Map.Set(x, y, 20100);
                    break;
                case 20103:
                    Map.Set(x, y, 20102);
                    break;
                case 20105:
                    Map.Set(x, y, 20104);
                    break;
                case 20107:
                    Map.Set(x, y, 20106);
                    break;
                case 20109:
                    Map.Set(x, y, 20108);
                    break;
                case 20111:
                    Map.Set(x, y, 20110);
                    break;
                case 20113:
                    Map.Set(x, y, 20112);
                    break;
                case 20115:
                    Map.Set(x, y, 20114);
                    break;
                case 8601:
                    Map.Set(x, y, 8600);
                    break;
                case 8603:
                    Map.Set(x, y, 8602);
                    break;
                case 8605:
                    Map.Set(x, y, 8604);
                    break;
                case 8607:
                    Map.Set(x, y, 8606);
                    break;
                case 8609:
                    Map.Set(x, y, 8608);
                    break;
                case 8611:
                    Map.Set(x, y, 8610);
                    break;
                case 8613:
                    Map.Set(x, y, 8612);
                    break;
                case 8615:
                    Map.Set(x, y, 8614);
                    break;
                case 20301:
                    Map.Set(x, y, 20300);
                    break;
                case 20303:
                    Map.Set(x, y, 20302);
                    break;
                case 20305:
                    Map.Set(x, y, 20304);
                    break;
                case 20307:
                    Map.Set(x, y, 20306);
                    break;
                case 20309:
                    Map.Set(x, y, 20308);
                    break;
                case 20311:
                    Map.Set(x, y, 20310);
                    break;
                case 20313:
                    Map.Set(x, y, 20312);
                    break;
                case 20315:
                    Map.Set(x, y, 20314);
                    break;
                // Inverted earth pairs start at 21603 → 21602 because its offsets are counted from
                // 21602, not 21600.
                case 21603:
                    Map.Set(x, y, 21602);
                    break;
                case 21605:
                    Map.Set(x, y, 21604);
                    break;
                case 21607:
                    Map.Set(x, y, 21606);
                    break;
                case 21609:
                    Map.Set(x, y, 21608);
                    break;
                case 21611:
                    Map.Set(x, y, 21610);
                    break;
                case 21613:
                    Map.Set(x, y, 21612);
                    break;
                case 21615:
                    Map.Set(x, y, 21614);
                    break;
                case 21617:
                    Map.Set(x, y, 21616);
                    break;
            }
        }

        /// <summary>
        /// Works like AddU but clears the offset bit worth 2: offsets 2, 3, 6, 7, 10, 11, 14 and 15
        /// drop by two. For example, 8607 (offset 7, 0111) becomes 8605 (0101), and 21605 (offset 3
        /// from 21602) becomes 21603.
        /// </summary>
        protected void AddD(int x, int y)
        {
            // Same coordinate range check as AddU, so −1 and the Plus limits are still allowed.
            if ((x < -1) || (x > Map.fMapWidthPlus) || (y < -1) || (y > Map.fMapHeightPlus)) return;
            switch (Map.Get(x, y))
            {
                // Offsets 4, 5, 8, 9, 12 and 13 lack that bit and stay as they are. Offsets 0 and
                // 1 are not listed, but they likewise match no case and are left unchanged.
                case 8604:
                case 8605:
                case 8608:
                case 8609:
                case 8612:
                case 8613:
                case 20104:
                case 20105:
                case 20108:
                case 20109:
                case 20112:
                case 20113:
                case 20304:
                case 20305:
                case 20308:
                case 20309:
                case 20312:
                case 20313:
                case 21606:
                case 21607:
                case 21610:
                case 21611:
                case 21614:
                case 21615:
                    return;
                // Each case below subtracts 2, e.g. 20103 (offset 3, 0011) → 20101 (0001), keeping
                // the low bit that AddU would clear.
                case 20102:
                    Map.Set(x, y, 20100);
                    break;
                case 20103:
                    Map.Set(x, y, 20101);
                    break;
                case 20106:
                    Map.Set(x, y, 20104);
                    break;
                case 20107:
                    Map.Set(x, y, 20105);
                    break;
                case 20110:
                    Map.Set(x, y, 20108);
                    break;
                case 20111:
                    Map.Set(x, y, 20109);
                    break;
                case 20114:
                    Map.Set(x, y, 20112);
                    break;
                case 20115:
                    Map.Set(x, y, 20113);
                    break;
                case 8602:
                    Map.Set(x, y, 8600);
                    break;
                case 8603:
                    Map.Set(x, y, 8601);
                    break;
                case 8606:
                    Map.Set(x, y, 8604);
                    break;
                case 8607:
                    Map.Set(x, y, 8605);
                    break;
                case 8610:
                    Map.Set(x, y, 8608);
                    break;
                case 8611:
                    Map.Set(x, y, 8609);
                    break;
                case 8614:
                    Map.Set(x, y, 8612);
                    break;
                case 8615:
                    Map.Set(x, y, 8613);
                    break;
                case 20302:
                    Map.Set(x, y, 20300);
                    break;
                case 20303:
                    Map.Set(x, y, 20301);
                    break;
                case 20306:
                    Map.Set(x, y, 20304);
                    break;
                case 20307:
                    Map.Set(x, y, 20305);
                    break;
                case 20310:
                    Map.Set(x, y, 20308);
                    break;
                case 20311:
                    Map.Set(x, y, 20309);
                    break;
                case 20314:
                    Map.Set(x, y, 20312);
                    break;
                case 20315:
                    Map.Set(x, y, 20313);
                    break;
                // Inverted earth offsets are again measured from 21602, so 21604 (offset 2) falls
                // to the base 21602 and 21617 (offset 15) to 21615.
                case 21604:
                    Map.Set(x, y, 21602);
                    break;
                case 21605:
                    Map.Set(x, y, 21603);
                    break;
                case 21608:
                    Map.Set(x, y, 21606);
                    break;
                case 21609:
                    Map.Set(x, y, 21607);
                    break;
                case 21612:
                    Map.Set(x, y, 21610);
                    break;
                case 21613:
                    Map.Set(x, y, 21611);
                    break;
                case 21616:
                    Map.Set(x, y, 21614);
                    break;
                case 21617:
                    Map.Set(x, y, 21615);
                    break;
            }
        }
    }
}
