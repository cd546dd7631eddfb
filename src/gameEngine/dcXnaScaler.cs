/*
 * Classifies the display size passed to Init into one of fifteen resolution tiers, then serves
 * per-tier values from that single stored tier: scale factors, asset names, font sizes, zoom
 * limits and sprite rectangles. Init must run first. It stores the raw width and height, picks
 * DisplaySize through a cascade of width and height thresholds, sets Factor and its truncated
 * integer multiples, and fills the sine-based WobbelArray. Most other properties are switches on
 * DisplaySize that are evaluated on every read, so only Init's outputs are cached. Textures, fonts
 * and rectangles share five asset groups (small, medium1, medium2, big1, big2), while Factor, the
 * wobble amplitude and the zoom values group the same tiers differently.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// Static, so the tier chosen by the most recent Init call is shared by every caller in the
    /// process. A second Init replaces DisplaySize, Factor, the integer factors, the raw size
    /// fields and WobbelArray for all readers at once.
    /// </summary>
    static class dcXnaScaler
    {
        #region ENUM

        /// <summary>
        /// Fifteen named display tiers. Each name ends with the nominal width and height that
        /// RealGameScreenWidth and RealGameScreenHeight return for it. The first member has value
        /// 0, so it is what DisplaySize holds before Init runs. Adding a member ahead of it would
        /// change that pre-Init default. No other code here depends on the numeric values, only on
        /// the switch labels.
        /// </summary>
        internal enum DisplaySizeEnum
        {
            /// <summary>
            /// Small group, Factor 1, wobble amplitude 2. GetDisplaySize ends here for every height
            /// below 600, whatever the width, because each fallback chain finishes in
            /// GetDisplaySize800. Zero and negative sizes land here too.
            /// </summary>
            wvga_800x480,
            /// <summary>
            /// Small group, Factor 1. Chosen for heights of 600 or more in three cases: width below
            /// 960 (so 640x1136 maps here), width 960 to 1023 with height below 640, or width 1136
            /// or more with height 600 to 639. The last case arises because the 1136 fallback skips
            /// the 1024 and 960 checks.
            /// </summary>
            svga_800x600,
            /// <summary>
            /// Small group, Factor 1, wobble amplitude 2. Chosen only for widths 960 to 1023 with a
            /// height of 640 or more.
            /// </summary>
            dvga_960x640,
            /// <summary>
            /// Small group but Factor 1.25, so its integer factors differ from the 800-wide tiers
            /// that use the same assets. Chosen only for widths 1024 to 1135 with heights 600 to
            /// 767.
            /// </summary>
            wsvga_1024x600,
            /// <summary>
            /// Small group, Factor 1.25, wobble amplitude 2. Chosen only for widths 1024 to 1135
            /// with a height of 768 or more.
            /// </summary>
            evga_1024x768,
            /// <summary>
            /// First medium1 tier, Factor about 1.333, wobble amplitude 3, Med default zoom. Chosen
            /// for widths 1136 to 1279 with a height of 640 or more, and for any wider display
            /// whose height is 640 to 719.
            /// </summary>
            ip5_1136x640,
            /// <summary>
            /// Medium1, Factor 1.5, wobble amplitude 3. Chosen for widths of 1280 or more with
            /// heights 720 to 767; displays 1366 or wider reach it through the 1366 fallback.
            /// </summary>
            hd720_1280x720,
            /// <summary>
            /// Medium1, Factor 1.5, wobble amplitude 3. Chosen only for widths 1280 to 1365 with
            /// heights 768 to 799.
            /// </summary>
            wxga_1280x768,
            /// <summary>
            /// Medium1, Factor 1.5, wobble amplitude 3. Chosen only for widths 1280 to 1365 with a
            /// height of 800 or more, so 1280x1024 lands here.
            /// </summary>
            dsvga_1280x800,
            /// <summary>
            /// Medium1 assets, but Factor 1.6 and wobble amplitude 2 rather than 3. Chosen for
            /// widths 1366 to 1919 with a height of 768 or more, and for wider displays whose
            /// height is 768 to 1079.
            /// </summary>
            wxga2_1366x768,
            /// <summary>
            /// The only medium2 tier: Factor 2.25, wobble amplitude 5, and the High default zoom it
            /// shares with the big1 tiers. Chosen for widths 1920 to 2047 with a height of 1080 or
            /// more. Wider displays also land here when their height is at least 1080 but below
            /// their own width bracket's threshold, for example 2560x1200.
            /// </summary>
            hd1080_1920x1080,
            /// <summary>
            /// Big1 assets, Factor 3.2, wobble amplitude 7. Chosen only for widths 2048 to 2159
            /// with a height of 1536 or more.
            /// </summary>
            qxga_2048x1536,
            /// <summary>
            /// Big1 assets, Factor 3, wobble amplitude 2. Chosen only for widths 2160 to 2559 with
            /// a height of 1440 or more.
            /// </summary>
            surface3_2160x1440,
            /// <summary>
            /// Big1 assets, Factor 3, wobble amplitude 2. Chosen for widths of 2560 or more with
            /// heights 1440 to 1599.
            /// </summary>
            wqhd_2560x1440,
            /// <summary>
            /// The only big2 tier: Factor about 3.333, wobble amplitude 8, Ultra default zoom,
            /// MaxZoomOffset -1920. Chosen for widths of 2560 or more with a height of 1600 or
            /// more.
            /// </summary>
            wqxga_2560x1600
        }

        #endregion

        #region PROPERTIES
        #region TEXTURES

        /// <summary>
        /// Set only by Init through GetDisplaySize, which returns only named members. The default
        /// arms of the switches below are therefore reached only if a value outside the enum is
        /// stored. Before Init it holds the zero member, so every tier getter answers for 800x480
        /// until then.
        /// </summary>
        internal static DisplaySizeEnum DisplaySize { get; private set; }

        /// <summary>
        /// Maps the tier to one of five names. The grouping is five small members, five medium1,
        /// 1920x1080 alone, three big1, and 2560x1600 alone. The font-name getters, ClassicFontSize
        /// and every rect_ property repeat it, so a tier moved between groups must be moved in all
        /// of them to keep names and rectangles matching.
        /// </summary>
        internal static string TextureName
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return "small_Menu";
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return "medium1_Menu";
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return "medium2_Menu";
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return "big1_Menu";
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return "big2_Menu";
                    // Reached only for a DisplaySize outside the named members. It falls back to
                    // the small set, as do the default arms of the other getters.
                    default:
                        return "small_Menu";
                }
            }
        }

        /// <summary>
        /// Same grouping as TextureName with the suffix FontSmall. For 1366x768, for example, the
        /// answer is medium1_FontSmall, because that tier sits in the medium1 group.
        /// </summary>
        internal static string FontSmallName
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return "small_FontSmall";
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return "medium1_FontSmall";
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return "medium2_FontSmall";
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return "big1_FontSmall";
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return "big2_FontSmall";
                    default:
                        return "small_FontSmall";
                }
            }
        }

        /// <summary>
        /// Same five groups again, with the suffix FontBig. 2048x1536, 2160x1440 and 2560x1440 all
        /// share big1_FontBig, although their Factor values differ.
        /// </summary>
        internal static string FontBigName
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return "small_FontBig";
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return "medium1_FontBig";
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return "medium2_FontBig";
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return "big1_FontBig";
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return "big2_FontBig";
                    default:
                        return "small_FontBig";
                }
            }
        }

        /// <summary>
        /// Fourth name getter over the same groups. Its prefix matches the one TextureName returns
        /// for the same DisplaySize, so the four names always come from one asset group.
        /// </summary>
        internal static string FontMiniName
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return "small_FontMini";
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return "medium1_FontMini";
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return "medium2_FontMini";
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return "big1_FontMini";
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return "big2_FontMini";
                    default:
                        return "small_FontMini";
                }
            }
        }

        /// <summary>
        /// An integer per asset group rather than a name: 23, 38, 53, 70 and 78 from small to big2.
        /// It is not derived from Factor. For 1024x768, Factor is 1.25, yet the size stays 23, the
        /// same as at 800x480.
        /// </summary>
        internal static int ClassicFontSize
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return 23;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return 38;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return 53;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return 70;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return 78;
                    default:
                        return 23;
                }
            }
        }

        #endregion

        #region SCALE

        /// <summary>
        /// Returns the nominal width written in the tier name, not the width passed to Init. A
        /// 1300x700 display classified as ip5_1136x640 reports 1136 here. GameScreenWidth uses the
        /// raw width instead.
        /// </summary>
        internal static int RealGameScreenWidth
        {
            get
            {
                // Width groups here follow the tier names, not the asset groups. 800x480 and
                // 800x600 share 800, and 2560x1440 and 2560x1600 share 2560, although those two
                // use different assets.
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                        return 800;
                    case DisplaySizeEnum.dvga_960x640:
                        return 960;
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return 1024;
                    case DisplaySizeEnum.ip5_1136x640:
                        return 1136;
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                        return 1280;
                    case DisplaySizeEnum.wxga2_1366x768:
                        return 1366;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return 1920;
                    case DisplaySizeEnum.qxga_2048x1536:
                        return 2048;
                    case DisplaySizeEnum.surface3_2160x1440:
                        return 2160;
                    case DisplaySizeEnum.wqhd_2560x1440:
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return 2560;
                    default:
                        return 800;
                }
            }
        }

        /// <summary>
        /// Built from realScreenWidth, the raw width stored by Init, plus a fixed 32, so it tracks
        /// the actual display rather than the tier. After Init(1300, 700) this is 1332, while
        /// RealGameScreenWidth is 1136. Before Init it is 32.
        /// </summary>
        internal static int GameScreenWidth
        {
            get { return realScreenWidth + 32; }
        }

        /// <summary>
        /// Nominal height taken from the tier name. 1024x768, 1280x768 and 1366x768 all give 768.
        /// After Init(2560, 1200), which classifies as 1920x1080, this returns 1080.
        /// </summary>
        internal static int RealGameScreenHeight
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                        return 480;
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.wsvga_1024x600:
                        return 600;
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.ip5_1136x640:
                        return 640;
                    case DisplaySizeEnum.hd720_1280x720:
                        return 720;
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.evga_1024x768:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return 768;
                    case DisplaySizeEnum.dsvga_1280x800:
                        return 800;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return 1080;
                    case DisplaySizeEnum.qxga_2048x1536:
                        return 1536;
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return 1440;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return 1600;
                    default:
                        return 480;
                }
            }
        }

        /// <summary>
        /// Raw height from Init plus 32, mirroring GameScreenWidth. Init(1920, 1200) gives 1232
        /// here but 1080 from RealGameScreenHeight.
        /// </summary>
        internal static int GameScreenHeight
        {
            get { return realScreenHeight + 32; }
        }

        /// <summary>
        /// Reads its value from the shared settings object rather than a constant, choosing among
        /// four getters on it. This grouping differs from the asset groups: 1920x1080 shares the
        /// High value with the three big1 tiers instead of having its own.
        /// </summary>
        internal static int DefaultZoomOffset
        {
            get
            {
                // Without a settings object the getter answers 0 instead of dereferencing null; 0
                // is also MinZoomOffset.
                if (dcXnaGameBase.mySystemSettings != null)
                {
                    switch (DisplaySize)
                    {
                        case DisplaySizeEnum.wvga_800x480:
                        case DisplaySizeEnum.svga_800x600:
                        case DisplaySizeEnum.dvga_960x640:
                        case DisplaySizeEnum.wsvga_1024x600:
                        case DisplaySizeEnum.evga_1024x768:
                            return dcXnaGameBase.mySystemSettings.GetDefaultZoomSmall;
                        case DisplaySizeEnum.ip5_1136x640:
                        case DisplaySizeEnum.hd720_1280x720:
                        case DisplaySizeEnum.wxga_1280x768:
                        case DisplaySizeEnum.dsvga_1280x800:
                        case DisplaySizeEnum.wxga2_1366x768:
                            return dcXnaGameBase.mySystemSettings.GetDefaultZoomMed;
                        case DisplaySizeEnum.hd1080_1920x1080:
                        case DisplaySizeEnum.qxga_2048x1536:
                        case DisplaySizeEnum.surface3_2160x1440:
                        case DisplaySizeEnum.wqhd_2560x1440:
                            return dcXnaGameBase.mySystemSettings.GetDefaultZoomHigh;
                        case DisplaySizeEnum.wqxga_2560x1600:
                            return dcXnaGameBase.mySystemSettings.GetDefaultZoomUltra;
                        default:
                            return dcXnaGameBase.mySystemSettings.GetDefaultZoomSmall;
                    }
                }
                return 0;
            }
        }

        /// <summary>
        /// Negative limits per zoom group: -960 for the five small tiers, -1088 for medium1, -1440
        /// for 1920x1080 and the big1 tiers, and -1920 for 2560x1600. It uses the same grouping as
        /// DefaultZoomOffset. Paired with MinZoomOffset's 0, the allowed values run from this
        /// negative bound up to zero.
        /// </summary>
        internal static int MaxZoomOffset
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return -960;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return -1088;
                    case DisplaySizeEnum.hd1080_1920x1080:
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return -1440;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return -1920;
                    default:
                        return -960;
                }
            }
        }

        /// <summary>
        /// Fixed at 0 for every tier; only the negative bound from MaxZoomOffset varies with
        /// DisplaySize.
        /// </summary>
        internal static int MinZoomOffset
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Per-tier scale set by Init: 1, 1.25, about 1.333, 1.5, 1.6, 2.25, 3, 3.2 or about 3.333.
        /// It is 0 until Init runs, and so are the integer multiples below. It does not rise in
        /// step with the asset groups: 2048x1536 gets 3.2, while 2160x1440 and 2560x1440 get 3.
        /// </summary>
        internal static float Factor { get; private set; }
        /// <summary>
        /// Factor2 through Factor70 hold Factor times the number in their name, cast to int. The
        /// cast truncates toward zero rather than rounding: with Factor 1.25, Factor2 is 2 (from
        /// 2.5), not 3.
        /// </summary>
        internal static int Factor2 { get; private set; }
        /// <summary>
        /// With Factor about 1.333 this is 5 (from 5.33); with 1.25 it is exactly 5 as well, so the
        /// two tiers agree here but not in Factor10.
        /// </summary>
        internal static int Factor4 { get; private set; }
        /// <summary>
        /// With Factor about 1.333 this is 13, with 1.25 it is 12 (from 12.5), and with 2.25 it is
        /// 22 (from 22.5).
        /// </summary>
        internal static int Factor10 { get; private set; }
        /// <summary>
        /// With Factor 2.25 the product 33.75 truncates to 33; with 1.25 it is 18 (from 18.75).
        /// </summary>
        internal static int Factor15 { get; private set; }
        /// <summary>
        /// With Factor 1.25 this is exactly 25; with about 3.333 it is 66 (from about 66.67).
        /// </summary>
        internal static int Factor20 { get; private set; }
        /// <summary>
        /// With Factor about 1.333 the product 33.33 truncates to 33; with 1.25 it is 31 (from
        /// 31.25); with 2.25 it is 56 (from 56.25).
        /// </summary>
        internal static int Factor25 { get; private set; }
        /// <summary>
        /// With Factor 1.25 the product 37.5 truncates to 37; with 2.25 the 67.5 becomes 67.
        /// </summary>
        internal static int Factor30 { get; private set; }
        /// <summary>
        /// With Factor 1.25 the product 43.75 truncates to 43; with 2.25 the 78.75 becomes 78.
        /// </summary>
        internal static int Factor35 { get; private set; }
        /// <summary>
        /// With Factor about 3.333 this is 233 (from about 233.33); with about 1.333 it is 93; with
        /// 2.25 it is 157 (from 157.5).
        /// </summary>
        internal static int Factor70 { get; private set; }

        #endregion

        #region RECTANGLE

        /// <summary>
        /// Reads the rect_back_ family, whose names drop the Left. Side lengths by group: 48
        /// (wobbelSize) in small, then 64, 108, 144 and 160. Each call builds a new Rectangle
        /// value, which is a struct, so a caller changing its X or Y alters only its own copy.
        /// </summary>
        internal static Rectangle rect_backLeft
        {
            get
            {
                // The case lists here and in every rect_ getter below repeat TextureName's five
                // groups. Their default arms return the small rectangle.
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_back_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_back_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_back_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_back_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_back_big2;
                    default:
                        return rect_back_small;
                }
            }
        }

        /// <summary>
        /// Squares of 48, 64, 108, 144 and 160 from small to big2, the same sides as rect_backLeft;
        /// only the positions differ.
        /// </summary>
        internal static Rectangle rect_backRight
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_backRight_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_backRight_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_backRight_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_backRight_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_backRight_big2;
                    default:
                        return rect_backRight_small;
                }
            }
        }

        /// <summary>
        /// Same side lengths as the other back arrows. In big2 it sits at (428, 856), while its
        /// three siblings share x 696.
        /// </summary>
        internal static Rectangle rect_backUp
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_backUp_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_backUp_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_backUp_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_backUp_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_backUp_big2;
                    default:
                        return rect_backUp_small;
                }
            }
        }

        /// <summary>
        /// Same sides again. In medium1 it is at (172, 251), and rect_backUp starts 65 lower at
        /// (172, 316), leaving one unit between the 64-unit squares.
        /// </summary>
        internal static Rectangle rect_backDown
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_backDown_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_backDown_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_backDown_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_backDown_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_backDown_big2;
                    default:
                        return rect_backDown_small;
                }
            }
        }

        /// <summary>
        /// Not square: 24x29 in small, 32x39 in medium1, 54x65 in medium2, 72x87 in big1 and 80x97
        /// in big2.
        /// </summary>
        internal static Rectangle rect_dynamite
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_dynamite_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_dynamite_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_dynamite_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_dynamite_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_dynamite_big2;
                    default:
                        return rect_dynamite_small;
                }
            }
        }

        /// <summary>
        /// Squares of 64, 85, 144, 191 and 213. This is the same size series as play, next, the two
        /// shields, hammer1, hammer2, time1, time2 and wait.
        /// </summary>
        internal static Rectangle rect_dynamite1
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_dynamite1_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_dynamite1_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_dynamite1_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_dynamite1_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_dynamite1_big2;
                    default:
                        return rect_dynamite1_small;
                }
            }
        }

        /// <summary>
        /// Same series as rect_dynamite1. In big2, rect_dynamite1 is at (268, 293) and this one at
        /// (482, 0).
        /// </summary>
        internal static Rectangle rect_dynamite2
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_dynamite2_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_dynamite2_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_dynamite2_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_dynamite2_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_dynamite2_big2;
                    default:
                        return rect_dynamite2_small;
                }
            }
        }

        /// <summary>
        /// Squares of 48 (wobbelSize), 64, 108, 144 and 160, the button series shared with the back
        /// arrows, help, info, off, restart, settings and skip.
        /// </summary>
        internal static Rectangle rect_facebook
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_facebook_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_facebook_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_facebook_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_facebook_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_facebook_big2;
                    default:
                        return rect_facebook_small;
                }
            }
        }

        /// <summary>
        /// Squares of 24, 32, 54, 72 and 80, the same series as cancel and rect_extra.
        /// </summary>
        internal static Rectangle rect_hammer
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_hammer_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_hammer_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_hammer_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_hammer_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_hammer_big2;
                    default:
                        return rect_hammer_small;
                }
            }
        }

        /// <summary>
        /// Icon series again: 64, 85, 144, 191 and 213. In big1 it is at (471, 0), just right of
        /// the logo's 470-unit width.
        /// </summary>
        internal static Rectangle rect_hammer1
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_hammer1_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_hammer1_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_hammer1_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_hammer1_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_hammer1_big2;
                    default:
                        return rect_hammer1_small;
                }
            }
        }

        /// <summary>
        /// Icon series: 64, 85, 144, 191 and 213; medium1 places it at (194, 165), directly below
        /// rect_dynamite2 at (194, 79).
        /// </summary>
        internal static Rectangle rect_hammer2
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_hammer2_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_hammer2_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_hammer2_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_hammer2_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_hammer2_big2;
                    default:
                        return rect_hammer2_small;
                }
            }
        }

        /// <summary>
        /// Button series: 48 (wobbelSize) in small, then 64, 108, 144 and 160.
        /// </summary>
        internal static Rectangle rect_help
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_help_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_help_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_help_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_help_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_help_big2;
                    default:
                        return rect_help_small;
                }
            }
        }

        /// <summary>
        /// Button series: 48 (wobbelSize) in small, then 64, 108, 144 and 160; medium2 places it at
        /// (218, 587), beside rect_help at (109, 587).
        /// </summary>
        internal static Rectangle rect_info
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_info_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_info_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_info_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_info_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_info_big2;
                    default:
                        return rect_info_small;
                }
            }
        }

        /// <summary>
        /// Sizes 24x18, 32x24, 54x41, 72x54 and 80x60; the red and yellow keys share these sizes in
        /// every group.
        /// </summary>
        internal static Rectangle rect_key_blue
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_key_blue_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_key_blue_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_key_blue_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_key_blue_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_key_blue_big2;
                    default:
                        return rect_key_blue_small;
                }
            }
        }

        /// <summary>
        /// Flattest of the keys: 24x15, 32x20, 54x34, 72x46 and 80x51.
        /// </summary>
        internal static Rectangle rect_key_green
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_key_green_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_key_green_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_key_green_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_key_green_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_key_green_big2;
                    default:
                        return rect_key_green_small;
                }
            }
        }

        /// <summary>
        /// Same sizes as the blue and yellow keys: 24x18 up to 80x60.
        /// </summary>
        internal static Rectangle rect_key_red
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_key_red_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_key_red_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_key_red_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_key_red_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_key_red_big2;
                    default:
                        return rect_key_red_small;
                }
            }
        }

        /// <summary>
        /// Tallest of the keys: 24x22, 32x29, 54x49, 72x66 and 80x73.
        /// </summary>
        internal static Rectangle rect_key_white
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_key_white_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_key_white_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_key_white_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_key_white_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_key_white_big2;
                    default:
                        return rect_key_white_small;
                }
            }
        }

        /// <summary>
        /// Same sizes as the blue and red keys. In medium2 it is stacked at (761, 250) in the x 761
        /// column.
        /// </summary>
        internal static Rectangle rect_key_yellow
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_key_yellow_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_key_yellow_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_key_yellow_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_key_yellow_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_key_yellow_big2;
                    default:
                        return rect_key_yellow_small;
                }
            }
        }

        /// <summary>
        /// Not square: 44x50, 59x68, 99x114, 132x151 and 147x169.
        /// </summary>
        internal static Rectangle rect_lock
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_lock_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_lock_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_lock_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_lock_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_lock_big2;
                    default:
                        return rect_lock_small;
                }
            }
        }

        /// <summary>
        /// Every group returns (0, 0, 470, 78), so the switch yields the same value for all tiers.
        /// Several rectangles in each group, such as the tombstone, start at y 79, just below it.
        /// </summary>
        internal static Rectangle rect_logo
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_logo_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_logo_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_logo_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_logo_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_logo_big2;
                    default:
                        return rect_logo_small;
                }
            }
        }

        /// <summary>
        /// Sizes 19x32, 25x43, 43x72, 57x96 and 63x107; rect_medal2 has the same sizes.
        /// </summary>
        internal static Rectangle rect_medal1
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_medal1_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_medal1_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_medal1_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_medal1_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_medal1_big2;
                    default:
                        return rect_medal1_small;
                }
            }
        }

        /// <summary>
        /// Same sizes as rect_medal1. In small it sits at (447, 256), twenty units right of medal1
        /// at (427, 262).
        /// </summary>
        internal static Rectangle rect_medal2
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_medal2_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_medal2_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_medal2_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_medal2_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_medal2_big2;
                    default:
                        return rect_medal2_small;
                }
            }
        }

        /// <summary>
        /// Squares of 32, 43, 72, 96 and 107, shared with plus, up and down.
        /// </summary>
        internal static Rectangle rect_minus
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_minus_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_minus_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_minus_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_minus_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_minus_big2;
                    default:
                        return rect_minus_small;
                }
            }
        }

        /// <summary>
        /// Icon series: 64, 85, 144, 191 and 213. In medium2 it starts the x 471 column at (471,
        /// 0), above rect_play at (471, 145).
        /// </summary>
        internal static Rectangle rect_next
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_next_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_next_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_next_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_next_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_next_big2;
                    default:
                        return rect_next_small;
                }
            }
        }

        /// <summary>
        /// Button series: 48 (wobbelSize) in small, then 64, 108, 144 and 160.
        /// </summary>
        internal static Rectangle rect_off
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_off_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_off_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_off_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_off_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_off_big2;
                    default:
                        return rect_off_small;
                }
            }
        }

        /// <summary>
        /// Icon series: 64, 85, 144, 191 and 213.
        /// </summary>
        internal static Rectangle rect_play
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_play_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_play_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_play_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_play_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_play_big2;
                    default:
                        return rect_play_small;
                }
            }
        }

        /// <summary>
        /// Button series: 48 (wobbelSize) in small, then 64, 108, 144 and 160.
        /// </summary>
        internal static Rectangle rect_skip
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_skip_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_skip_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_skip_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_skip_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_skip_big2;
                    default:
                        return rect_skip_small;
                }
            }
        }

        /// <summary>
        /// Squares of 32, 43, 72, 96 and 107, the same series as minus, up and down.
        /// </summary>
        internal static Rectangle rect_plus
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_plus_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_plus_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_plus_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_plus_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_plus_big2;
                    default:
                        return rect_plus_small;
                }
            }
        }

        /// <summary>
        /// Button series: 48 (wobbelSize) in small, then 64, 108, 144 and 160.
        /// </summary>
        internal static Rectangle rect_restart
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_restart_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_restart_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_restart_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_restart_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_restart_big2;
                    default:
                        return rect_restart_small;
                }
            }
        }

        /// <summary>
        /// Button series: 48 (wobbelSize) in small, then 64, 108, 144 and 160; in big2 it is at
        /// (161, 1257), below restart's cell column start of (161, 1096).
        /// </summary>
        internal static Rectangle rect_settings
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_settings_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_settings_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_settings_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_settings_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_settings_big2;
                    default:
                        return rect_settings_small;
                }
            }
        }

        /// <summary>
        /// Icon series: 64, 85, 144, 191 and 213.
        /// </summary>
        internal static Rectangle rect_shield1
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_shield1_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_shield1_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_shield1_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_shield1_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_shield1_big2;
                    default:
                        return rect_shield1_small;
                }
            }
        }

        /// <summary>
        /// Icon series. In medium1 it is at (0, 187), the first of a stack under the tombstone on
        /// the left edge.
        /// </summary>
        internal static Rectangle rect_shield2
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_shield2_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_shield2_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_shield2_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_shield2_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_shield2_big2;
                    default:
                        return rect_shield2_small;
                }
            }
        }

        /// <summary>
        /// Squares of 24, 32, 54 and 72, then 80x79 in big2.
        /// </summary>
        internal static Rectangle rect_star
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_star_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_star_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_star_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_star_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_star_big2;
                    default:
                        return rect_star_small;
                }
            }
        }

        /// <summary>
        /// Like rect_star, except big1 is 72x71 and big2 is 80x79.
        /// </summary>
        internal static Rectangle rect_star2
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_star2_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_star2_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_star2_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_star2_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_star2_big2;
                    default:
                        return rect_star2_small;
                }
            }
        }

        /// <summary>
        /// Icon series: 64, 85, 144, 191 and 213.
        /// </summary>
        internal static Rectangle rect_time1
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_time1_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_time1_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_time1_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_time1_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_time1_big2;
                    default:
                        return rect_time1_small;
                }
            }
        }

        /// <summary>
        /// Icon series: 64, 85, 144, 191 and 213; big1 places it at (192, 463).
        /// </summary>
        internal static Rectangle rect_time2
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_time2_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_time2_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_time2_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_time2_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_time2_big2;
                    default:
                        return rect_time2_small;
                }
            }
        }

        /// <summary>
        /// Squares of 80, 107, 180, 239 and 267, always with their corner at (0, 79), so only the
        /// size changes between groups.
        /// </summary>
        internal static Rectangle rect_tombstone
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_tombstone_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_tombstone_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_tombstone_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_tombstone_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_tombstone_big2;
                    default:
                        return rect_tombstone_small;
                }
            }
        }

        /// <summary>
        /// Reads the rect_extra2_ family. Squares of 24, 32, 54, 72 and 80.
        /// </summary>
        internal static Rectangle rect_extra
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_extra2_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_extra2_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_extra2_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_extra2_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_extra2_big2;
                    default:
                        return rect_extra2_small;
                }
            }
        }

        /// <summary>
        /// Slightly taller than wide: 32x32, 43x45, 72x75, 96x100 and 107x112.
        /// </summary>
        internal static Rectangle rect_world
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_world_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_world_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_world_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_world_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_world_big2;
                    default:
                        return rect_world_small;
                }
            }
        }

        /// <summary>
        /// Squares of 20, 27, 45, 60 and 67; rect_yingYang2 matches.
        /// </summary>
        internal static Rectangle rect_yingYang
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_yingYang_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_yingYang_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_yingYang_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_yingYang_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_yingYang_big2;
                    default:
                        return rect_yingYang_small;
                }
            }
        }

        /// <summary>
        /// Same sizes as rect_yingYang, at a different spot in each group.
        /// </summary>
        internal static Rectangle rect_yingYang2
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_yingYang2_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_yingYang2_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_yingYang2_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_yingYang2_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_yingYang2_big2;
                    default:
                        return rect_yingYang2_small;
                }
            }
        }

        /// <summary>
        /// 46x51 in all five groups. Only the position changes, so unlike the other rectangles it
        /// does not grow with the tier.
        /// </summary>
        internal static Rectangle rect_img_down
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_img_down_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_img_down_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_img_down_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_img_down_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_img_down_big2;
                    default:
                        return rect_img_down_small;
                }
            }
        }

        /// <summary>
        /// 47x31 in all five groups; only the position changes.
        /// </summary>
        internal static Rectangle rect_img_ignit
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_img_ignit_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_img_ignit_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_img_ignit_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_img_ignit_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_img_ignit_big2;
                    default:
                        return rect_img_ignit_small;
                }
            }
        }

        /// <summary>
        /// 51x46 in all five groups; only the position changes.
        /// </summary>
        internal static Rectangle rect_img_left
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_img_left_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_img_left_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_img_left_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_img_left_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_img_left_big2;
                    default:
                        return rect_img_left_small;
                }
            }
        }

        /// <summary>
        /// 53x53 in all five groups; only the position changes.
        /// </summary>
        internal static Rectangle rect_img_touch
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_img_touch_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_img_touch_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_img_touch_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_img_touch_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_img_touch_big2;
                    default:
                        return rect_img_touch_small;
                }
            }
        }

        /// <summary>
        /// Sizes 32x30, 43x40, 72x67, 96x90 and 107x100.
        /// </summary>
        internal static Rectangle rect_friends
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_friends_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_friends_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_friends_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_friends_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_friends_big2;
                    default:
                        return rect_friends_small;
                }
            }
        }

        /// <summary>
        /// Reads the rect_ok2_ family. Sizes 24x19, 32x25, 54x42, 72x57 and 80x63.
        /// </summary>
        internal static Rectangle rect_ok
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_ok2_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_ok2_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_ok2_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_ok2_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_ok2_big2;
                    default:
                        return rect_ok2_small;
                }
            }
        }

        /// <summary>
        /// Squares of 24, 32, 54, 72 and 80.
        /// </summary>
        internal static Rectangle rect_cancel
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_cancel_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_cancel_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_cancel_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_cancel_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_cancel_big2;
                    default:
                        return rect_cancel_small;
                }
            }
        }

        /// <summary>
        /// Icon series: 64, 85, 144, 191 and 213.
        /// </summary>
        internal static Rectangle rect_wait
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_wait_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_wait_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_wait_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_wait_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_wait_big2;
                    default:
                        return rect_wait_small;
                }
            }
        }

        /// <summary>
        /// 48 (wobbelSize) in small, matching the buttons there. Elsewhere it is 85, 144, 191 and
        /// 213, matching the larger icon series instead.
        /// </summary>
        internal static Rectangle rect_circleWhite
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_circleWhite_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_circleWhite_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_circleWhite_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_circleWhite_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_circleWhite_big2;
                    default:
                        return rect_circleWhite_small;
                }
            }
        }

        /// <summary>
        /// Squares of 32, 43, 72, 96 and 107; in small it is at (311, 294), directly under
        /// rect_plus at (311, 261).
        /// </summary>
        internal static Rectangle rect_up
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_up_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_up_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_up_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_up_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_up_big2;
                    default:
                        return rect_up_small;
                }
            }
        }

        /// <summary>
        /// Same series as rect_up. In small it is at (245, 290), beside rect_minus at (278, 290).
        /// </summary>
        internal static Rectangle rect_down
        {
            get
            {
                switch (DisplaySize)
                {
                    case DisplaySizeEnum.wvga_800x480:
                    case DisplaySizeEnum.svga_800x600:
                    case DisplaySizeEnum.dvga_960x640:
                    case DisplaySizeEnum.wsvga_1024x600:
                    case DisplaySizeEnum.evga_1024x768:
                        return rect_down_small;
                    case DisplaySizeEnum.ip5_1136x640:
                    case DisplaySizeEnum.hd720_1280x720:
                    case DisplaySizeEnum.wxga_1280x768:
                    case DisplaySizeEnum.dsvga_1280x800:
                    case DisplaySizeEnum.wxga2_1366x768:
                        return rect_down_medium1;
                    case DisplaySizeEnum.hd1080_1920x1080:
                        return rect_down_medium2;
                    case DisplaySizeEnum.qxga_2048x1536:
                    case DisplaySizeEnum.surface3_2160x1440:
                    case DisplaySizeEnum.wqhd_2560x1440:
                        return rect_down_big1;
                    case DisplaySizeEnum.wqxga_2560x1600:
                        return rect_down_big2;
                    default:
                        return rect_down_small;
                }
            }
        }

        #region SMALL

        /// <summary>
        /// Small-group rectangles follow. Twelve of them take their side from wobbelSize (48)
        /// rather than a literal, so changing that constant moves those sizes along with the
        /// WobbelArray length.
        /// </summary>
        private static Rectangle rect_logo_small
        {
            get { return new Rectangle(0, 0, 470, 78); }
        }

        /// <summary>
        /// At (406, 133). rect_backDown_small starts 49 lower at (406, 182), so a 48 side leaves a
        /// one-unit gap. Any wobbelSize above 49 would make the two overlap; the same holds for the
        /// backRight and backUp pair at x 0.
        /// </summary>
        private static Rectangle rect_back_small
        {
            get
            {
                return new Rectangle(
                    406, 133, wobbelSize, wobbelSize);
            }
        }

        private static Rectangle rect_backDown_small
        {
            get
            {
                return new Rectangle(
                    406, 182, wobbelSize, wobbelSize);
            }
        }

        /// <summary>
        /// At (0, 225). rect_backUp_small starts 49 lower at (0, 274), the same spacing as the back
        /// and backDown pair.
        /// </summary>
        private static Rectangle rect_backRight_small
        {
            get
            {
                return new Rectangle(
                    0, 225, wobbelSize, wobbelSize);
            }
        }

        private static Rectangle rect_backUp_small
        {
            get
            {
                return new Rectangle(
                    0, 274, wobbelSize, wobbelSize);
            }
        }

        /// <summary>
        /// A literal 24 square at (49, 305), directly below rect_circleWhite_small at (49, 256),
        /// whose 48 side puts its bottom at 304.
        /// </summary>
        private static Rectangle rect_cancel_small
        {
            get { return new Rectangle(49, 305, 24, 24); }
        }

        /// <summary>
        /// The only small-group circle sized by wobbelSize; the 24-unit cancel square sits one unit
        /// below its bottom edge.
        /// </summary>
        private static Rectangle rect_circleWhite_small
        {
            get
            {
                return new Rectangle(
                    49, 256, wobbelSize, wobbelSize);
            }
        }

        /// <summary>
        /// One of four 32-unit squares near y 290: down (245, 290), minus (278, 290), up (311, 294)
        /// and world (344, 261).
        /// </summary>
        private static Rectangle rect_down_small
        {
            get { return new Rectangle(245, 290, 32, 32); }
        }

        private static Rectangle rect_dynamite_small
        {
            get { return new Rectangle(344, 294, 24, 29); }
        }

        /// <summary>
        /// The 64-unit icons in this group sit on two rows, at y 79 and y 144, 65 apart, with
        /// columns 65 apart from x 81. This one alone is at (0, 160), below the 80-unit tombstone.
        /// </summary>
        private static Rectangle rect_dynamite1_small
        {
            get { return new Rectangle(0, 160, 64, 64); }
        }

        private static Rectangle rect_dynamite2_small
        {
            get { return new Rectangle(81, 79, 64, 64); }
        }

        /// <summary>
        /// Shares the 24-unit size with hammer and star; here they sit at (377, 260), (377, 285)
        /// and (402, 262).
        /// </summary>
        private static Rectangle rect_extra2_small
        {
            get { return new Rectangle(377, 260, 24, 24); }
        }

        private static Rectangle rect_facebook_small
        {
            get
            {
                return new Rectangle(
                    117, 209, wobbelSize, wobbelSize);
            }
        }

        private static Rectangle rect_friends_small
        {
            get { return new Rectangle(405, 231, 32, 30); }
        }

        private static Rectangle rect_hammer_small
        {
            get { return new Rectangle(377, 285, 24, 24); }
        }

        private static Rectangle rect_hammer1_small
        {
            get { return new Rectangle(81, 144, 64, 64); }
        }

        private static Rectangle rect_hammer2_small
        {
            get { return new Rectangle(146, 79, 64, 64); }
        }

        private static Rectangle rect_help_small
        {
            get
            {
                return new Rectangle(
                    98, 258, wobbelSize, wobbelSize);
            }
        }

        private static Rectangle rect_info_small
        {
            get
            {
                return new Rectangle(
                    166, 209, wobbelSize, wobbelSize);
            }
        }

        /// <summary>
        /// Keys and the ok sign share a row at y 307, spaced 25 apart: white 74, ok2 99, blue 124,
        /// red 149, yellow 174, green 199, then yingYang at 224.
        /// </summary>
        private static Rectangle rect_key_blue_small
        {
            get { return new Rectangle(124, 307, 24, 18); }
        }

        private static Rectangle rect_key_green_small
        {
            get { return new Rectangle(199, 307, 24, 15); }
        }

        private static Rectangle rect_key_red_small
        {
            get { return new Rectangle(149, 307, 24, 18); }
        }

        private static Rectangle rect_key_white_small
        {
            get { return new Rectangle(74, 307, 24, 22); }
        }

        private static Rectangle rect_key_yellow_small
        {
            get { return new Rectangle(174, 307, 24, 18); }
        }

        /// <summary>
        /// Not square, 44x50, at (360, 209), beside rect_img_down_small at (313, 209).
        /// </summary>
        private static Rectangle rect_lock_small
        {
            get { return new Rectangle(360, 209, 44, 50); }
        }

        /// <summary>
        /// Medals are 19x32 here; the two are offset by 20 in x and 6 in y.
        /// </summary>
        private static Rectangle rect_medal1_small
        {
            get { return new Rectangle(427, 262, 19, 32); }
        }

        private static Rectangle rect_medal2_small
        {
            get { return new Rectangle(447, 256, 19, 32); }
        }

        private static Rectangle rect_minus_small
        {
            get { return new Rectangle(278, 290, 32, 32); }
        }

        private static Rectangle rect_next_small
        {
            get { return new Rectangle(146, 144, 64, 64); }
        }

        private static Rectangle rect_off_small
        {
            get
            {
                return new Rectangle(
                    147, 258, wobbelSize, wobbelSize);
            }
        }

        private static Rectangle rect_ok2_small
        {
            get { return new Rectangle(99, 307, 24, 19); }
        }

        private static Rectangle rect_play_small
        {
            get { return new Rectangle(211, 79, 64, 64); }
        }

        private static Rectangle rect_plus_small
        {
            get { return new Rectangle(311, 261, 32, 32); }
        }

        private static Rectangle rect_restart_small
        {
            get
            {
                return new Rectangle(
                    215, 209, wobbelSize, wobbelSize);
            }
        }

        private static Rectangle rect_settings_small
        {
            get
            {
                return new Rectangle(
                    196, 258, wobbelSize, wobbelSize);
            }
        }

        private static Rectangle rect_shield1_small
        {
            get { return new Rectangle(211, 144, 64, 64); }
        }

        private static Rectangle rect_shield2_small
        {
            get { return new Rectangle(276, 79, 64, 64); }
        }

        private static Rectangle rect_skip_small
        {
            get
            {
                return new Rectangle(
                    264, 209, wobbelSize, wobbelSize);
            }
        }

        private static Rectangle rect_star_small
        {
            get { return new Rectangle(402, 262, 24, 24); }
        }

        private static Rectangle rect_star2_small
        {
            get { return new Rectangle(438, 231, 24, 24); }
        }

        private static Rectangle rect_time1_small
        {
            get { return new Rectangle(341, 79, 64, 64); }
        }

        private static Rectangle rect_time2_small
        {
            get { return new Rectangle(276, 144, 64, 64); }
        }

        /// <summary>
        /// Covers x 0 to 79 from y 79, which is why the icon rows above start at x 81.
        /// </summary>
        private static Rectangle rect_tombstone_small
        {
            get { return new Rectangle(0, 79, 80, 80); }
        }

        private static Rectangle rect_up_small
        {
            get { return new Rectangle(311, 294, 32, 32); }
        }

        private static Rectangle rect_wait_small
        {
            get { return new Rectangle(341, 144, 64, 64); }
        }

        private static Rectangle rect_world_small
        {
            get { return new Rectangle(344, 261, 32, 32); }
        }

        private static Rectangle rect_yingYang_small
        {
            get { return new Rectangle(224, 307, 20, 20); }
        }

        private static Rectangle rect_yingYang2_small
        {
            get { return new Rectangle(402, 287, 20, 20); }
        }

        /// <summary>
        /// The four img_ rectangles keep the same sizes in every group; here they sit at (313,
        /// 209), (245, 258), (65, 209) and (406, 79).
        /// </summary>
        private static Rectangle rect_img_down_small
        {
            get { return new Rectangle(313, 209, 46, 51); }
        }

        private static Rectangle rect_img_ignit_small
        {
            get { return new Rectangle(245, 258, 47, 31); }
        }

        private static Rectangle rect_img_left_small
        {
            get { return new Rectangle(65, 209, 51, 46); }
        }

        private static Rectangle rect_img_touch_small
        {
            get { return new Rectangle(406, 79, 53, 53); }
        }

        #endregion

        #region MEDIUM1

        /// <summary>
        /// Medium1 rectangles use literal sizes only: 64 for buttons, 85 for icons and the white
        /// circle, 43 for arrows, plus and minus, and 32 for the smallest items.
        /// </summary>
        private static Rectangle rect_logo_medium1
        {
            get { return new Rectangle(0, 0, 470, 78); }
        }

        private static Rectangle rect_back_medium1
        {
            // At (86, 337); rect_backRight_medium1 starts 65 lower at (86, 402), leaving a
            // one-unit gap between the 64-unit squares.
            get { return new Rectangle(86, 337, 64, 64); }
        }

        private static Rectangle rect_backDown_medium1
        {
            get { return new Rectangle(172, 251, 64, 64); }
        }

        private static Rectangle rect_backRight_medium1
        {
            get { return new Rectangle(86, 402, 64, 64); }
        }

        private static Rectangle rect_backUp_medium1
        {
            get { return new Rectangle(172, 316, 64, 64); }
        }

        private static Rectangle rect_cancel_medium1
        {
            get { return new Rectangle(452, 79, 32, 32); }
        }

        private static Rectangle rect_circleWhite_medium1
        {
            // At (108, 79), next to the 107-unit tombstone, which ends at x 107.
            get { return new Rectangle(108, 79, 85, 85); }
        }

        private static Rectangle rect_down_medium1
        {
            get { return new Rectangle(151, 446, 43, 43); }
        }

        private static Rectangle rect_dynamite_medium1
        {
            get { return new Rectangle(48, 445, 32, 39); }
        }

        private static Rectangle rect_dynamite1_medium1
        {
            get { return new Rectangle(108, 165, 85, 85); }
        }

        private static Rectangle rect_dynamite2_medium1
        {
            get { return new Rectangle(194, 79, 85, 85); }
        }

        private static Rectangle rect_extra2_medium1
        {
            get { return new Rectangle(452, 112, 32, 32); }
        }

        private static Rectangle rect_facebook_medium1
        {
            get { return new Rectangle(237, 251, 64, 64); }
        }

        private static Rectangle rect_friends_medium1
        {
            get { return new Rectangle(239, 450, 43, 40); }
        }

        private static Rectangle rect_hammer_medium1
        {
            get { return new Rectangle(452, 145, 32, 32); }
        }

        private static Rectangle rect_hammer1_medium1
        {
            get { return new Rectangle(280, 79, 85, 85); }
        }

        private static Rectangle rect_hammer2_medium1
        {
            get { return new Rectangle(194, 165, 85, 85); }
        }

        private static Rectangle rect_help_medium1
        {
            get { return new Rectangle(151, 381, 64, 64); }
        }

        private static Rectangle rect_info_medium1
        {
            get { return new Rectangle(302, 251, 64, 64); }
        }

        /// <summary>
        /// Key sizes here are 32x24 for blue, red and yellow, 32x20 for green and 32x29 for white.
        /// </summary>
        private static Rectangle rect_key_blue_medium1
        {
            get { return new Rectangle(432, 362, 32, 24); }
        }

        private static Rectangle rect_key_green_medium1
        {
            get { return new Rectangle(81, 467, 32, 20); }
        }

        private static Rectangle rect_key_red_medium1
        {
            get { return new Rectangle(385, 433, 32, 24); }
        }

        private static Rectangle rect_key_white_medium1
        {
            get { return new Rectangle(283, 450, 32, 29); }
        }

        private static Rectangle rect_key_yellow_medium1
        {
            get { return new Rectangle(432, 387, 32, 24); }
        }

        private static Rectangle rect_lock_medium1
        {
            // 59x68 at (281, 381), the largest non-square item in this group.
            get { return new Rectangle(281, 381, 59, 68); }
        }

        private static Rectangle rect_medal1_medium1
        {
            get { return new Rectangle(418, 440, 25, 43); }
        }

        private static Rectangle rect_medal2_medium1
        {
            get { return new Rectangle(449, 412, 25, 43); }
        }

        private static Rectangle rect_minus_medium1
        {
            get { return new Rectangle(195, 446, 43, 43); }
        }

        private static Rectangle rect_next_medium1
        {
            get { return new Rectangle(280, 165, 85, 85); }
        }

        private static Rectangle rect_off_medium1
        {
            get { return new Rectangle(237, 316, 64, 64); }
        }

        private static Rectangle rect_ok2_medium1
        {
            get { return new Rectangle(388, 407, 32, 25); }
        }

        private static Rectangle rect_play_medium1
        {
            get { return new Rectangle(366, 79, 85, 85); }
        }

        private static Rectangle rect_plus_medium1
        {
            get { return new Rectangle(388, 363, 43, 43); }
        }

        private static Rectangle rect_restart_medium1
        {
            get { return new Rectangle(216, 381, 64, 64); }
        }

        private static Rectangle rect_settings_medium1
        {
            get { return new Rectangle(302, 316, 64, 64); }
        }

        private static Rectangle rect_shield1_medium1
        {
            get { return new Rectangle(366, 165, 85, 85); }
        }

        private static Rectangle rect_shield2_medium1
        {
            // Starts a stack on the left edge below the tombstone (79 + 107 = 186, plus a gap of
            // one). time1 follows at (0, 273), wait at (0, 359) and img_ignit at (0, 445), each
            // one unit after the previous 85-unit square.
            get { return new Rectangle(0, 187, 85, 85); }
        }

        private static Rectangle rect_skip_medium1
        {
            get { return new Rectangle(367, 251, 64, 64); }
        }

        private static Rectangle rect_star_medium1
        {
            get { return new Rectangle(452, 178, 32, 32); }
        }

        private static Rectangle rect_star2_medium1
        {
            get { return new Rectangle(452, 211, 32, 32); }
        }

        private static Rectangle rect_time1_medium1
        {
            get { return new Rectangle(0, 273, 85, 85); }
        }

        private static Rectangle rect_time2_medium1
        {
            get { return new Rectangle(86, 251, 85, 85); }
        }

        /// <summary>
        /// 107-unit square at (0, 79); the icon columns to its right begin at x 108.
        /// </summary>
        private static Rectangle rect_tombstone_medium1
        {
            get { return new Rectangle(0, 79, 107, 107); }
        }

        private static Rectangle rect_up_medium1
        {
            get { return new Rectangle(341, 433, 43, 43); }
        }

        private static Rectangle rect_wait_medium1
        {
            get { return new Rectangle(0, 359, 85, 85); }
        }

        private static Rectangle rect_world_medium1
        {
            get { return new Rectangle(419, 316, 43, 45); }
        }

        private static Rectangle rect_yingYang_medium1
        {
            get { return new Rectangle(385, 458, 27, 27); }
        }

        private static Rectangle rect_yingYang2_medium1
        {
            get { return new Rectangle(421, 412, 27, 27); }
        }

        private static Rectangle rect_img_down_medium1
        {
            get { return new Rectangle(341, 381, 46, 51); }
        }

        private static Rectangle rect_img_ignit_medium1
        {
            get { return new Rectangle(0, 445, 47, 31); }
        }

        private static Rectangle rect_img_left_medium1
        {
            get { return new Rectangle(367, 316, 51, 46); }
        }

        private static Rectangle rect_img_touch_medium1
        {
            get { return new Rectangle(432, 251, 53, 53); }
        }

        #endregion

        #region MEDIUM2

        /// <summary>
        /// Medium2 rectangles are used only by 1920x1080. Buttons are 108, icons 144, arrows, plus
        /// and minus 72, and the smallest items 54.
        /// </summary>
        private static Rectangle rect_logo_medium2
        {
            get { return new Rectangle(0, 0, 470, 78); }
        }

        private static Rectangle rect_back_medium2
        {
            get { return new Rectangle(0, 550, 108, 108); }
        }

        private static Rectangle rect_backDown_medium2
        {
            get { return new Rectangle(145, 369, 108, 108); }
        }

        private static Rectangle rect_backRight_medium2
        {
            get { return new Rectangle(145, 478, 108, 108); }
        }

        private static Rectangle rect_backUp_medium2
        {
            get { return new Rectangle(254, 369, 108, 108); }
        }

        /// <summary>
        /// Ten rectangles in this group form one column at x 761, each starting one unit below the
        /// previous bottom edge: cancel 0, hammer 55, star2 110, ok2 165, key_red 208, key_yellow
        /// 250, key_green 292, img_touch 327, img_ignit 381 and img_down 413. Resizing one means
        /// moving every entry below it.
        /// </summary>
        private static Rectangle rect_cancel_medium2
        {
            get { return new Rectangle(761, 0, 54, 54); }
        }

        private static Rectangle rect_circleWhite_medium2
        {
            get { return new Rectangle(0, 260, 144, 144); }
        }

        private static Rectangle rect_down_medium2
        {
            get { return new Rectangle(327, 653, 72, 72); }
        }

        private static Rectangle rect_dynamite_medium2
        {
            get { return new Rectangle(363, 369, 54, 65); }
        }

        private static Rectangle rect_dynamite1_medium2
        {
            // Icons in this group sit in columns at x 181, 326, 471 and 616, each row 145 apart
            // from y 79 or y 0.
            get { return new Rectangle(181, 79, 144, 144); }
        }

        private static Rectangle rect_dynamite2_medium2
        {
            get { return new Rectangle(181, 224, 144, 144); }
        }

        private static Rectangle rect_extra2_medium2
        {
            get { return new Rectangle(73, 696, 54, 54); }
        }

        private static Rectangle rect_facebook_medium2
        {
            get { return new Rectangle(254, 478, 108, 108); }
        }

        private static Rectangle rect_friends_medium2
        {
            get { return new Rectangle(581, 550, 72, 67); }
        }

        private static Rectangle rect_hammer_medium2
        {
            get { return new Rectangle(761, 55, 54, 54); }
        }

        private static Rectangle rect_hammer1_medium2
        {
            get { return new Rectangle(326, 79, 144, 144); }
        }

        private static Rectangle rect_hammer2_medium2
        {
            get { return new Rectangle(326, 224, 144, 144); }
        }

        private static Rectangle rect_help_medium2
        {
            get { return new Rectangle(109, 587, 108, 108); }
        }

        private static Rectangle rect_info_medium2
        {
            get { return new Rectangle(218, 587, 108, 108); }
        }

        private static Rectangle rect_key_blue_medium2
        {
            get { return new Rectangle(238, 696, 54, 41); }
        }

        private static Rectangle rect_key_green_medium2
        {
            get { return new Rectangle(761, 292, 54, 34); }
        }

        private static Rectangle rect_key_red_medium2
        {
            get { return new Rectangle(761, 208, 54, 41); }
        }

        private static Rectangle rect_key_white_medium2
        {
            get { return new Rectangle(183, 696, 54, 49); }
        }

        private static Rectangle rect_key_yellow_medium2
        {
            get { return new Rectangle(761, 250, 54, 41); }
        }

        private static Rectangle rect_lock_medium2
        {
            get { return new Rectangle(581, 435, 99, 114); }
        }

        private static Rectangle rect_medal1_medium2
        {
            get { return new Rectangle(754, 465, 43, 72); }
        }

        private static Rectangle rect_medal2_medium2
        {
            get { return new Rectangle(654, 554, 43, 72); }
        }

        private static Rectangle rect_minus_medium2
        {
            get { return new Rectangle(400, 653, 72, 72); }
        }

        private static Rectangle rect_next_medium2
        {
            get { return new Rectangle(471, 0, 144, 144); }
        }

        private static Rectangle rect_off_medium2
        {
            get { return new Rectangle(363, 435, 108, 108); }
        }

        private static Rectangle rect_ok2_medium2
        {
            get { return new Rectangle(761, 165, 54, 42); }
        }

        private static Rectangle rect_play_medium2
        {
            get { return new Rectangle(471, 145, 144, 144); }
        }

        private static Rectangle rect_plus_medium2
        {
            get { return new Rectangle(681, 435, 72, 72); }
        }

        private static Rectangle rect_restart_medium2
        {
            get { return new Rectangle(363, 544, 108, 108); }
        }

        private static Rectangle rect_settings_medium2
        {
            get { return new Rectangle(472, 435, 108, 108); }
        }

        private static Rectangle rect_shield1_medium2
        {
            get { return new Rectangle(616, 0, 144, 144); }
        }

        private static Rectangle rect_shield2_medium2
        {
            get { return new Rectangle(616, 145, 144, 144); }
        }

        private static Rectangle rect_skip_medium2
        {
            get { return new Rectangle(472, 544, 108, 108); }
        }

        private static Rectangle rect_star_medium2
        {
            get { return new Rectangle(128, 696, 54, 54); }
        }

        private static Rectangle rect_star2_medium2
        {
            get { return new Rectangle(761, 110, 54, 54); }
        }

        private static Rectangle rect_time1_medium2
        {
            get { return new Rectangle(471, 290, 144, 144); }
        }

        private static Rectangle rect_time2_medium2
        {
            get { return new Rectangle(616, 290, 144, 144); }
        }

        /// <summary>
        /// 180-unit square at (0, 79). Below it on the left edge come circleWhite at (0, 260), wait
        /// at (0, 405), back at (0, 550) and world at (0, 659), each one unit after the previous
        /// bottom.
        /// </summary>
        private static Rectangle rect_tombstone_medium2
        {
            get { return new Rectangle(0, 79, 180, 180); }
        }

        private static Rectangle rect_up_medium2
        {
            get { return new Rectangle(473, 653, 72, 72); }
        }

        private static Rectangle rect_wait_medium2
        {
            get { return new Rectangle(0, 405, 144, 144); }
        }

        private static Rectangle rect_world_medium2
        {
            get { return new Rectangle(0, 659, 72, 75); }
        }

        private static Rectangle rect_yingYang_medium2
        {
            get { return new Rectangle(681, 508, 45, 45); }
        }

        private static Rectangle rect_yingYang2_medium2
        {
            get { return new Rectangle(581, 618, 45, 45); }
        }

        private static Rectangle rect_img_down_medium2
        {
            get { return new Rectangle(761, 413, 46, 51); }
        }

        private static Rectangle rect_img_ignit_medium2
        {
            get { return new Rectangle(761, 381, 47, 31); }
        }

        private static Rectangle rect_img_left_medium2
        {
            get { return new Rectangle(418, 369, 51, 46); }
        }

        private static Rectangle rect_img_touch_medium2
        {
            get { return new Rectangle(761, 327, 53, 53); }
        }

        #endregion

        #region BIG1

        /// <summary>
        /// Big1 rectangles serve 2048x1536, 2160x1440 and 2560x1440. Buttons are 144, icons 191,
        /// arrows, plus and minus 96, and the smallest items 72.
        /// </summary>
        private static Rectangle rect_back_big1
        {
            get { return new Rectangle(192, 655, 144, 144); }
        }

        private static Rectangle rect_backDown_big1
        {
            get { return new Rectangle(855, 0, 144, 144); }
        }

        private static Rectangle rect_backRight_big1
        {
            get { return new Rectangle(192, 800, 144, 144); }
        }

        private static Rectangle rect_backUp_big1
        {
            get { return new Rectangle(337, 655, 144, 144); }
        }

        private static Rectangle rect_cancel_big1
        {
            get { return new Rectangle(170, 945, 72, 72); }
        }

        /// <summary>
        /// Starts the left-edge stack below the tombstone: circleWhite at 319, shield2 at 511,
        /// time1 at 703 and world at 895. Each is one unit after the previous bottom (79 + 239 =
        /// 318, then steps of 192).
        /// </summary>
        private static Rectangle rect_circleWhite_big1
        {
            get { return new Rectangle(0, 319, 191, 191); }
        }

        private static Rectangle rect_down_big1
        {
            get { return new Rectangle(914, 384, 96, 96); }
        }

        private static Rectangle rect_dynamite_big1
        {
            get { return new Rectangle(97, 895, 72, 87); }
        }

        private static Rectangle rect_dynamite1_big1
        {
            get { return new Rectangle(240, 79, 191, 191); }
        }

        private static Rectangle rect_dynamite2_big1
        {
            get { return new Rectangle(240, 271, 191, 191); }
        }

        private static Rectangle rect_extra2_big1
        {
            get { return new Rectangle(243, 945, 72, 72); }
        }

        private static Rectangle rect_facebook_big1
        {
            get { return new Rectangle(624, 384, 144, 144); }
        }

        private static Rectangle rect_friends_big1
        {
            get { return new Rectangle(772, 681, 96, 90); }
        }

        private static Rectangle rect_hammer_big1
        {
            get { return new Rectangle(316, 945, 72, 72); }
        }

        private static Rectangle rect_hammer1_big1
        {
            get { return new Rectangle(471, 0, 191, 191); }
        }

        private static Rectangle rect_hammer2_big1
        {
            get { return new Rectangle(432, 192, 191, 191); }
        }

        private static Rectangle rect_help_big1
        {
            get { return new Rectangle(337, 800, 144, 144); }
        }

        private static Rectangle rect_info_big1
        {
            get { return new Rectangle(482, 576, 144, 144); }
        }

        private static Rectangle rect_key_blue_big1
        {
            get { return new Rectangle(535, 963, 72, 54); }
        }

        private static Rectangle rect_key_green_big1
        {
            get { return new Rectangle(855, 145, 72, 46); }
        }

        private static Rectangle rect_key_red_big1
        {
            get { return new Rectangle(772, 772, 72, 54); }
        }

        private static Rectangle rect_key_white_big1
        {
            get { return new Rectangle(676, 819, 72, 66); }
        }

        private static Rectangle rect_key_yellow_big1
        {
            get { return new Rectangle(869, 681, 72, 54); }
        }

        private static Rectangle rect_lock_big1
        {
            get { return new Rectangle(772, 529, 132, 151); }
        }

        private static Rectangle rect_medal1_big1
        {
            get { return new Rectangle(749, 827, 57, 96); }
        }

        private static Rectangle rect_medal2_big1
        {
            get { return new Rectangle(869, 736, 57, 96); }
        }

        private static Rectangle rect_minus_big1
        {
            get { return new Rectangle(482, 866, 96, 96); }
        }

        private static Rectangle rect_next_big1
        {
            get { return new Rectangle(663, 0, 191, 191); }
        }

        private static Rectangle rect_off_big1
        {
            get { return new Rectangle(769, 384, 144, 144); }
        }

        private static Rectangle rect_ok2_big1
        {
            get { return new Rectangle(462, 963, 72, 57); }
        }

        private static Rectangle rect_play_big1
        {
            get { return new Rectangle(624, 192, 191, 191); }
        }

        private static Rectangle rect_plus_big1
        {
            get { return new Rectangle(914, 481, 96, 96); }
        }

        private static Rectangle rect_restart_big1
        {
            get { return new Rectangle(482, 721, 144, 144); }
        }

        private static Rectangle rect_settings_big1
        {
            get { return new Rectangle(627, 529, 144, 144); }
        }

        private static Rectangle rect_shield1_big1
        {
            get { return new Rectangle(816, 192, 191, 191); }
        }

        private static Rectangle rect_shield2_big1
        {
            get { return new Rectangle(0, 511, 191, 191); }
        }

        private static Rectangle rect_skip_big1
        {
            get { return new Rectangle(627, 674, 144, 144); }
        }

        private static Rectangle rect_star_big1
        {
            get { return new Rectangle(389, 945, 72, 72); }
        }

        private static Rectangle rect_star2_big1
        {
            get { return new Rectangle(905, 578, 72, 71); }
        }

        private static Rectangle rect_time1_big1
        {
            get { return new Rectangle(0, 703, 191, 191); }
        }

        private static Rectangle rect_time2_big1
        {
            get { return new Rectangle(192, 463, 191, 191); }
        }

        /// <summary>
        /// 239-unit square at (0, 79); the icon columns to its right begin at x 240.
        /// </summary>
        private static Rectangle rect_tombstone_big1
        {
            get { return new Rectangle(0, 79, 239, 239); }
        }

        private static Rectangle rect_up_big1
        {
            get { return new Rectangle(579, 866, 96, 96); }
        }

        private static Rectangle rect_wait_big1
        {
            get { return new Rectangle(432, 384, 191, 191); }
        }

        private static Rectangle rect_world_big1
        {
            get { return new Rectangle(0, 895, 96, 100); }
        }

        private static Rectangle rect_yingYang_big1
        {
            get { return new Rectangle(676, 886, 60, 60); }
        }

        private static Rectangle rect_yingYang2_big1
        {
            get { return new Rectangle(608, 963, 60, 60); }
        }

        /// <summary>
        /// Placed last in this group but, as in every group, still (0, 0, 470, 78).
        /// </summary>
        private static Rectangle rect_logo_big1
        {
            get { return new Rectangle(0, 0, 470, 78); }
        }

        private static Rectangle rect_img_down_big1
        {
            get { return new Rectangle(192, 351, 46, 51); }
        }

        private static Rectangle rect_img_ignit_big1
        {
            get { return new Rectangle(192, 319, 47, 31); }
        }

        private static Rectangle rect_img_left_big1
        {
            get { return new Rectangle(928, 145, 51, 46); }
        }

        private static Rectangle rect_img_touch_big1
        {
            get { return new Rectangle(676, 947, 53, 53); }
        }

        #endregion

        #region BIG2

        /// <summary>
        /// Big2 rectangles are used only by 2560x1600. Buttons are 160, icons 213, arrows, plus and
        /// minus 107, and the smallest items 80. back, backDown, backRight and world form a column
        /// at x 696, at y 0, 161, 322 and 483.
        /// </summary>
        private static Rectangle rect_back_big2
        {
            get { return new Rectangle(696, 0, 160, 160); }
        }

        private static Rectangle rect_backDown_big2
        {
            get { return new Rectangle(696, 161, 160, 160); }
        }

        private static Rectangle rect_backRight_big2
        {
            get { return new Rectangle(696, 322, 160, 160); }
        }

        private static Rectangle rect_backUp_big2
        {
            get { return new Rectangle(428, 856, 160, 160); }
        }

        private static Rectangle rect_cancel_big2
        {
            get { return new Rectangle(631, 1125, 80, 80); }
        }

        private static Rectangle rect_circleWhite_big2
        {
            get { return new Rectangle(268, 79, 213, 213); }
        }

        private static Rectangle rect_down_big2
        {
            get { return new Rectangle(0, 1311, 107, 107); }
        }

        private static Rectangle rect_dynamite_big2
        {
            get { return new Rectangle(750, 964, 80, 97); }
        }

        private static Rectangle rect_dynamite1_big2
        {
            get { return new Rectangle(268, 293, 213, 213); }
        }

        private static Rectangle rect_dynamite2_big2
        {
            get { return new Rectangle(482, 0, 213, 213); }
        }

        private static Rectangle rect_extra2_big2
        {
            get { return new Rectangle(430, 1288, 80, 80); }
        }

        private static Rectangle rect_facebook_big2
        {
            get { return new Rectangle(589, 856, 160, 160); }
        }

        private static Rectangle rect_friends_big2
        {
            get { return new Rectangle(483, 1187, 107, 100); }
        }

        private static Rectangle rect_hammer_big2
        {
            get { return new Rectangle(511, 1288, 80, 80); }
        }

        private static Rectangle rect_hammer1_big2
        {
            get { return new Rectangle(482, 214, 213, 213); }
        }

        private static Rectangle rect_hammer2_big2
        {
            get { return new Rectangle(0, 347, 213, 213); }
        }

        private static Rectangle rect_help_big2
        {
            get { return new Rectangle(0, 989, 160, 160); }
        }

        private static Rectangle rect_info_big2
        {
            get { return new Rectangle(214, 935, 160, 160); }
        }

        private static Rectangle rect_key_blue_big2
        {
            get { return new Rectangle(484, 1369, 80, 60); }
        }

        private static Rectangle rect_key_green_big2
        {
            get { return new Rectangle(712, 1142, 80, 51); }
        }

        private static Rectangle rect_key_red_big2
        {
            get { return new Rectangle(672, 1206, 80, 60); }
        }

        private static Rectangle rect_key_white_big2
        {
            get { return new Rectangle(322, 1365, 80, 73); }
        }

        private static Rectangle rect_key_yellow_big2
        {
            get { return new Rectangle(592, 1286, 80, 60); }
        }

        private static Rectangle rect_lock_big2
        {
            get { return new Rectangle(483, 1017, 147, 169); }
        }

        private static Rectangle rect_medal1_big2
        {
            get { return new Rectangle(793, 1142, 63, 107); }
        }

        private static Rectangle rect_medal2_big2
        {
            get { return new Rectangle(741, 1267, 63, 107); }
        }

        private static Rectangle rect_minus_big2
        {
            get { return new Rectangle(322, 1257, 107, 107); }
        }

        private static Rectangle rect_next_big2
        {
            get { return new Rectangle(0, 561, 213, 213); }
        }

        private static Rectangle rect_off_big2
        {
            get { return new Rectangle(0, 1150, 160, 160); }
        }

        private static Rectangle rect_ok2_big2
        {
            get { return new Rectangle(403, 1369, 80, 63); }
        }

        private static Rectangle rect_play_big2
        {
            get { return new Rectangle(0, 775, 213, 213); }
        }

        private static Rectangle rect_plus_big2
        {
            get { return new Rectangle(750, 856, 107, 107); }
        }

        private static Rectangle rect_restart_big2
        {
            get { return new Rectangle(161, 1096, 160, 160); }
        }

        private static Rectangle rect_settings_big2
        {
            get { return new Rectangle(161, 1257, 160, 160); }
        }

        private static Rectangle rect_shield1_big2
        {
            get { return new Rectangle(214, 507, 213, 213); }
        }

        private static Rectangle rect_shield2_big2
        {
            get { return new Rectangle(482, 428, 213, 213); }
        }

        private static Rectangle rect_skip_big2
        {
            get { return new Rectangle(322, 1096, 160, 160); }
        }

        private static Rectangle rect_star_big2
        {
            get { return new Rectangle(739, 1062, 80, 79); }
        }

        private static Rectangle rect_star2_big2
        {
            get { return new Rectangle(591, 1206, 80, 79); }
        }

        private static Rectangle rect_time1_big2
        {
            get { return new Rectangle(214, 721, 213, 213); }
        }

        private static Rectangle rect_time2_big2
        {
            get { return new Rectangle(428, 642, 213, 213); }
        }

        /// <summary>
        /// 267-unit square at (0, 79). Below it on the left edge come hammer2 at 347, next at 561,
        /// play at 775, help at 989, off at 1150 and down at 1311, each one unit after the previous
        /// bottom.
        /// </summary>
        private static Rectangle rect_tombstone_big2
        {
            get { return new Rectangle(0, 79, 267, 267); }
        }

        private static Rectangle rect_up_big2
        {
            get { return new Rectangle(631, 1017, 107, 107); }
        }

        private static Rectangle rect_wait_big2
        {
            get { return new Rectangle(642, 642, 213, 213); }
        }

        private static Rectangle rect_world_big2
        {
            get { return new Rectangle(696, 483, 107, 112); }
        }

        private static Rectangle rect_yingYang_big2
        {
            get { return new Rectangle(565, 1369, 67, 67); }
        }

        private static Rectangle rect_yingYang2_big2
        {
            get { return new Rectangle(673, 1267, 67, 67); }
        }

        /// <summary>
        /// Same (0, 0, 470, 78) as every other group.
        /// </summary>
        private static Rectangle rect_logo_big2
        {
            get { return new Rectangle(0, 0, 470, 78); }
        }

        private static Rectangle rect_img_down_big2
        {
            get { return new Rectangle(428, 507, 46, 51); }
        }

        private static Rectangle rect_img_ignit_big2
        {
            get { return new Rectangle(214, 448, 47, 31); }
        }

        private static Rectangle rect_img_left_big2
        {
            get { return new Rectangle(214, 401, 51, 46); }
        }

        private static Rectangle rect_img_touch_big2
        {
            get { return new Rectangle(214, 347, 53, 53); }
        }
        #endregion

        #endregion
        #endregion

        #region METHODS

        /// <summary>
        /// Must run before any getter that depends on the tier, Factor, the integer factors,
        /// WobbelArray or the raw size, since it is the only writer of all of them. It does no
        /// validation: zero or negative sizes classify as 800x480, and GameScreenWidth and
        /// GameScreenHeight then come out as 32 plus those values. A repeat call recomputes
        /// everything from the new size.
        /// </summary>
        internal static void Init(int displayWidth, int displayHeight)
        {
            // Raw values kept for GameScreenWidth and GameScreenHeight, which add 32 to them; the
            // tier properties never read these.
            realScreenWidth = displayWidth;
            realScreenHeight = displayHeight;
            // Classified before the Factor switch and InitWobbelArray, because both of them read
            // DisplaySize.
            DisplaySize = GetDisplaySize(displayWidth, displayHeight);
            // Factor groups tiers differently from the asset groups. 1024x600 and 1024x768 get
            // 1.25 though they use small assets, and 1366x768 gets 1.6 against 1.5 for the
            // 1280-wide tiers.
            switch (DisplaySize)
            {
                case DisplaySizeEnum.wvga_800x480:
                case DisplaySizeEnum.svga_800x600:
                case DisplaySizeEnum.dvga_960x640:
                    Factor = 1f;
                    break;
                case DisplaySizeEnum.wsvga_1024x600:
                case DisplaySizeEnum.evga_1024x768:
                    Factor = 1.25f;
                    break;
                case DisplaySizeEnum.ip5_1136x640:
                    // Written with nine decimals but stored as a float, so it holds only about
                    // seven significant digits, roughly 1.3333334. The truncating casts below see
                    // that value.
                    Factor = 1.333333333f;
                    break;
                case DisplaySizeEnum.hd720_1280x720:
                case DisplaySizeEnum.wxga_1280x768:
                case DisplaySizeEnum.dsvga_1280x800:
                    Factor = 1.5f;
                    break;
                case DisplaySizeEnum.wxga2_1366x768:
                    Factor = 1.6f;
                    break;
                case DisplaySizeEnum.hd1080_1920x1080:
                    Factor = 2.25f;
                    break;
                case DisplaySizeEnum.qxga_2048x1536:
                    // 2048x1536 gets a larger Factor (3.2) than 2160x1440 and 2560x1440 (3),
                    // although all three share big1 assets and zoom values.
                    Factor = 3.2f;
                    break;
                case DisplaySizeEnum.surface3_2160x1440:
                case DisplaySizeEnum.wqhd_2560x1440:
                    Factor = 3f;
                    break;
                case DisplaySizeEnum.wqxga_2560x1600:
                    Factor = 3.333333333f;
                    break;
                // Reached only for a DisplaySize outside the named members.
                default:
                    Factor = 1f;
                    break;
            }
            // Computed once here rather than on each read, so they stay fixed until the next Init.
            // With Factor 2.25 the nine values are 4, 9, 22, 33, 45, 56, 67, 78 and 157, each a
            // truncated product.
            Factor2 = (int)(Factor * 2);
            Factor4 = (int)(Factor * 4);
            Factor10 = (int)(Factor * 10);
            Factor15 = (int)(Factor * 15);
            Factor20 = (int)(Factor * 20);
            Factor25 = (int)(Factor * 25);
            Factor30 = (int)(Factor * 30);
            Factor35 = (int)(Factor * 35);
            Factor70 = (int)(Factor * 70);
            // Must follow the DisplaySize assignment, because the wobble amplitude is chosen from
            // the tier.
            InitWobbelArray();                
        }

        /// <summary>
        /// Serves two roles: the length of WobbelArray and the side of twelve small-group
        /// rectangles. Being a const, its value is compiled into any code that reads it.
        /// </summary>
        internal const int wobbelSize = 48;
        /// <summary>
        /// Raw width from the last Init. GameScreenWidth reads it on every call, so a later Init or
        /// a direct assignment changes that result without changing DisplaySize.
        /// </summary>
        internal static int realScreenWidth;
        /// <summary>
        /// Raw height counterpart, read in this class only by GameScreenHeight.
        /// </summary>
        internal static int realScreenHeight;

        /// <summary>
        /// Null until Init. Afterwards it holds wobbelSize (48) integers, each between minus and
        /// plus the tier's amplitude. Each Init assigns a new array rather than refilling the old
        /// one, so a reader still holding the previous array keeps its old values.
        /// </summary>
        internal static int[] WobbelArray;

        /// <summary>
        /// Picks an integer amplitude from the tier, then fills a new array with sine samples
        /// scaled by it and rounded to whole numbers.
        /// </summary>
        private static void InitWobbelArray()
        {
            int size;
            // The amplitude grouping matches neither the asset groups nor Factor. It is 2 for the
            // small tiers, for 1366x768, and for 2160x1440 and 2560x1440, but 3 for 1136x640
            // through 1280x800, 5 for 1920x1080, 7 for 2048x1536 and 8 for 2560x1600.
            switch (DisplaySize)
            {
                case DisplaySizeEnum.wvga_800x480:
                case DisplaySizeEnum.svga_800x600:
                case DisplaySizeEnum.dvga_960x640:
                case DisplaySizeEnum.wsvga_1024x600:
                case DisplaySizeEnum.evga_1024x768:
                    size = 2;
                    break;
                case DisplaySizeEnum.ip5_1136x640:
                case DisplaySizeEnum.hd720_1280x720:
                case DisplaySizeEnum.wxga_1280x768:
                case DisplaySizeEnum.dsvga_1280x800:
                    size = 3;
                    break;
                case DisplaySizeEnum.wxga2_1366x768:
                    size = 2;
                    break;
                case DisplaySizeEnum.hd1080_1920x1080:
                    size = 5;
                    break;
                case DisplaySizeEnum.qxga_2048x1536:
                    size = 7;
                    break;
                case DisplaySizeEnum.surface3_2160x1440:
                case DisplaySizeEnum.wqhd_2560x1440:
                    size = 2;
                    break;
                case DisplaySizeEnum.wqxga_2560x1600:
                    size = 8;
                    break;
                default:
                    size = 2;
                    break;
            }
            // A fresh array on every call, sized by wobbelSize, so its length is the same for
            // every tier.
            WobbelArray = new int[wobbelSize];
            for (int i = 0; i < WobbelArray.Length; i++)
            {
                // Entry i is sin(0.1308996938995747 * i) times the amplitude, rounded by
                // Math.Round, which goes to the even neighbour on exact halves. With amplitude 3:
                // i = 0 gives 0, i = 12 gives sin(1.5708), about 1, so 3, and i = 36 gives
                // sin(4.7124), about -1, so -3. With amplitude 2: i = 1 gives 0.26, so 0, and i =
                // 2 gives 0.52, so 1.
                WobbelArray[i] = (int)
                    Math.Round(Math.Sin(0.1308996938995747 * i) * size);
            }
        }

        /// <summary>
        /// Buckets by width first, testing from the widest threshold down, so the first threshold
        /// the width reaches decides the helper. Each helper then tests height. If the height is
        /// below its smallest tier, it passes the same width and height to a narrower helper.
        /// Widths below 960, including zero and negatives, go straight to GetDisplaySize800.
        /// </summary>
        private static DisplaySizeEnum GetDisplaySize(
            int displayWidth, int displayHeight)
        {
            // Example: 2560x1500 enters here, fails the 1600 test, passes the 1440 test and yields
            // wqhd_2560x1440.
            if (displayWidth >= 2560)
            {
                return GetDisplaySize2560(displayWidth, displayHeight);
            }
            else if (displayWidth >= 2160)
            {
                return GetDisplaySize2160(displayWidth, displayHeight);
            }
            else if (displayWidth >= 2048)
            {
                return GetDisplaySize2048(displayWidth, displayHeight);
            }
            else if (displayWidth >= 1920)
            {
                return GetDisplaySize1920(displayWidth, displayHeight);
            }
            else if (displayWidth >= 1366)
            {
                // A 1366x700 display enters here, drops to the 1280 helper (700 < 768), then to
                // the 1136 helper (700 < 720), and ends as ip5_1136x640.
                return GetDisplaySize1366(displayWidth, displayHeight);
            }
            else if (displayWidth >= 1280)
            {
                return GetDisplaySize1280(displayWidth, displayHeight);
            }
            else if (displayWidth >= 1136)
            {
                // Widths 1136 to 1279 only. This helper's fallback goes directly to
                // GetDisplaySize800, skipping the 1024 and 960 helpers.
                return GetDisplaySize1136(displayWidth, displayHeight);
            }
            else if (displayWidth >= 1024)
            {
                // Widths 1024 to 1135 only. A width in this range never reaches the 960 helper,
                // even when the height is below 600.
                return GetDisplaySize1024(displayWidth, displayHeight);
            }
            else if (displayWidth >= 960)
            {
                // Widths 960 to 1023 only.
                return GetDisplaySize960(displayWidth, displayHeight);
            }
            else
            {
                return GetDisplaySize800(displayWidth, displayHeight);
            }
        }

        /// <summary>
        /// Heights below 1440 skip the 2160 and 2048 helpers and go to the 1920 check, so 2560x1200
        /// becomes hd1080_1920x1080.
        /// </summary>
        private static DisplaySizeEnum GetDisplaySize2560(
            int displayWidth, int displayHeight)
        {
            if (displayHeight >= 1600)
            {
                return DisplaySizeEnum.wqxga_2560x1600;
            }
            else if (displayHeight >= 1440)
            {
                return DisplaySizeEnum.wqhd_2560x1440;
            }
            else
            {
                return GetDisplaySize1920(displayWidth, displayHeight);
            }
        }

        /// <summary>
        /// Accepts only heights of 1440 and up. 2160x1200 falls to the 1920 check and becomes
        /// hd1080_1920x1080 because 1200 &gt;= 1080.
        /// </summary>
        private static DisplaySizeEnum GetDisplaySize2160(
            int displayWidth, int displayHeight)
        {
            if (displayHeight >= 1440)
            {
                return DisplaySizeEnum.surface3_2160x1440;
            }
            else
            {
                return GetDisplaySize1920(displayWidth, displayHeight);
            }
        }

        /// <summary>
        /// 2048x1440 falls through here (1440 &lt; 1536) to the 1920 check and becomes
        /// hd1080_1920x1080, not a big1 tier.
        /// </summary>
        private static DisplaySizeEnum GetDisplaySize2048(
            int displayWidth, int displayHeight)
        {
            if (displayHeight >= 1536)
            {
                return DisplaySizeEnum.qxga_2048x1536;
            }
            else
            {
                return GetDisplaySize1920(displayWidth, displayHeight);
            }
        }

        /// <summary>
        /// Shared fallback of the three wider helpers. Heights below 1080 continue to the 1366
        /// check, so 1920x900 becomes wxga2_1366x768.
        /// </summary>
        private static DisplaySizeEnum GetDisplaySize1920(
            int displayWidth, int displayHeight)
        {
            if (displayHeight >= 1080)
            {
                return DisplaySizeEnum.hd1080_1920x1080;
            }
            else
            {
                return GetDisplaySize1366(displayWidth, displayHeight);
            }
        }

        /// <summary>
        /// Heights below 768 move on to the 1280 helper, so 1600x720 becomes hd720_1280x720.
        /// </summary>
        private static DisplaySizeEnum GetDisplaySize1366(
            int displayWidth, int displayHeight)
        {
            if (displayHeight >= 768)
            {
                return DisplaySizeEnum.wxga2_1366x768;
            }
            else
            {
                return GetDisplaySize1280(displayWidth, displayHeight);
            }
        }

        /// <summary>
        /// Three height steps, tested tallest first, so 1280x1024 becomes dsvga_1280x800. Heights
        /// below 720 continue to GetDisplaySize1136.
        /// </summary>
        private static DisplaySizeEnum GetDisplaySize1280(
            int displayWidth, int displayHeight)
        {
            if (displayHeight >= 800)
            {
                return DisplaySizeEnum.dsvga_1280x800;
            }
            else if (displayHeight >= 768)
            {
                return DisplaySizeEnum.wxga_1280x768;
            }
            else if (displayHeight >= 720)
            {
                return DisplaySizeEnum.hd720_1280x720;
            }
            else
            {
                return GetDisplaySize1136(displayWidth, displayHeight);
            }
        }

        /// <summary>
        /// Heights below 640 go straight to GetDisplaySize800, so 1280x600 becomes svga_800x600
        /// rather than wsvga_1024x600. That value comes through the 1280 and 1136 helpers.
        /// </summary>
        private static DisplaySizeEnum GetDisplaySize1136(
            int displayWidth, int displayHeight)
        {
            if (displayHeight >= 640)
            {
                return DisplaySizeEnum.ip5_1136x640;
            }
            else
            {
                return GetDisplaySize800(displayWidth, displayHeight);
            }
        }

        /// <summary>
        /// 1024x700 becomes wsvga_1024x600, and 1024x500 ends at wvga_800x480 through the 800
        /// helper.
        /// </summary>
        private static DisplaySizeEnum GetDisplaySize1024(
            int displayWidth, int displayHeight)
        {
            if (displayHeight >= 768)
            {
                return DisplaySizeEnum.evga_1024x768;
            }
            else if (displayHeight >= 600)
            {
                return DisplaySizeEnum.wsvga_1024x600;
            }
            else
            {
                return GetDisplaySize800(displayWidth, displayHeight);
            }
        }

        /// <summary>
        /// 960x600 falls to GetDisplaySize800 (600 &lt; 640) and becomes svga_800x600.
        /// </summary>
        private static DisplaySizeEnum GetDisplaySize960(
            int displayWidth, int displayHeight)
        {
            if (displayHeight >= 640)
            {
                return DisplaySizeEnum.dvga_960x640;
            }
            else
            {
                return GetDisplaySize800(displayWidth, displayHeight);
            }
        }

        /// <summary>
        /// Terminal step reached by every chain. A height of 600 or more gives svga_800x600;
        /// anything less, including zero or negative heights, gives wvga_800x480.
        /// </summary>
        private static DisplaySizeEnum GetDisplaySize800(
            int displayWidth, int displayHeight)
        {
            if (displayHeight >= 600)
            {
                return DisplaySizeEnum.svga_800x600;
            }
            else
            {
                return DisplaySizeEnum.wvga_800x480;
            }
        }

        #endregion
    }
}
