/*
 * Describes one level goal as three values (a counter kind, a target number and a comparison) and
 * offers several views of it: a German sentence, an English sentence, a comparison symbol, and a
 * check against a finished level. Won reads the matching counter from the map, or the end time or
 * end score passed in, and compares it with aNumber using aComparer. SaveToWriter and
 * LoadFromReader store the three fields as three Int16 values in a fixed order, so stored goals
 * must be read back in that same order. The text properties only read the fields. Each builds its
 * sentence in successive switch passes: verb phrase, comparison word, number, noun, then a closing
 * suffix.
 */
using System;
using System.IO;

namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// Holds no reference to the map or to other goals. Every text and every Won result is derived
    /// from the three fields at call time, so changing a field changes the next text and the next
    /// check.
    /// </summary>
    class dcAchievement
    {
        /// <summary>
        /// Relation between the measured value on the left and aNumber on the right, exactly as Won
        /// applies it. SaveToWriter stores these numbers as Int16, so renumbering them changes the
        /// meaning of goals already written.
        /// </summary>
        internal enum AchievementComparer : int
        {
            Equal = 0,
            Greater = 1,
            GreaterEqual = 2,
            Lower = 3,
            LowerEqual = 4,
            NotEqual = 5
        }
        /// <summary>
        /// Chooses which counter Won reads and which words both text properties use. Its numeric
        /// values are written out as Int16, so existing numbers must not shift. JewelsCollected and
        /// KeyCollected are sums of the single counters, while ExitTime and Score come from Won's
        /// arguments rather than from the map.
        /// </summary>
        internal enum AchievementType : int
        {
            Score = 0,
            ExitTime = 1,
            JewelsCollected = 2,
            EmeraldsCollected = 3,
            RubysCollected = 4,
            DiamondsCollected = 5,
            PearlsCollected = 6,
            CrystalsCollected = 7,
            DynamiteCollected = 8,
            HammersCollected = 9,
            TimeCoinCollected = 10,
            ShieldCoinCollected = 11,
            RedKeyCollected = 12,
            GreenKeyCollected = 13,
            YellowKeyCollected = 14,
            BlueKeyCollected = 15,
            WhiteKeyCollected = 16,
            SkullKeyCollected = 17,
            DiamondsDestroyed = 18,
            PearlsDestroyed = 19,
            BugsSmashed = 20,
            ShipsSmashed = 21,
            EaterSmashed = 22,
            RobotSmashed = 23,
            SlimeSmashed = 24,
            DiamondsEaten = 25,
            NutCracked = 26,
            DynamiteUsed = 27,
            DynamiteLeft = 28,
            HammersUsed = 29,
            HammersLeft = 30,
            WhiteKeyLeft = 31,
            ChestsOpened = 32,
            WheelSpinned = 33,
            LightswitchedUsed = 34,
            KeyCollected = 35,
            TurnUsed = 36
        }
        /// <summary>
        /// Selects the counter Won measures and the verb and noun of both sentences.
        /// </summary>
        internal AchievementType aType;
        /// <summary>
        /// Target value, stored in two bytes. Both text properties treat a target of zero or less
        /// combined with Equal as the "none at all" wording and then print no number, except for
        /// Score.
        /// </summary>
        internal short aNumber;
        /// <summary>
        /// How the measured value must relate to aNumber. It also picks the comparison word in both
        /// sentences and the symbol in CompareText.
        /// </summary>
        internal AchievementComparer aComparer;

        /// <summary>
        /// German sentence for the goal. Five passes each append to tmpString: a verb phrase by
        /// aType, a comparison word, the number, a noun (singular only when aNumber is 1), and for
        /// ExitTime and the Left types a closing verb. Example: DiamondsCollected, GreaterEqual, 5
        /// becomes "Sammle" + "mindestens" + "5" + "Diamanten", i.e. "Sammle mindestens 5
        /// Diamanten".
        /// </summary>
        internal string TextD
        {
            get
            {
                string tmpString = string.Empty;
                // First pass: the opening verb phrase. A type value outside the enum leaves it
                // empty, and the later passes still append their separators.
                switch (aType)
                {
                    case AchievementType.ChestsOpened:
                        tmpString = "Öffne";
                        break;
                    case AchievementType.Score:
                    case AchievementType.CrystalsCollected:
                    case AchievementType.DiamondsCollected:
                    case AchievementType.EmeraldsCollected:
                    case AchievementType.RubysCollected:
                    case AchievementType.PearlsCollected:
                    case AchievementType.JewelsCollected:
                    case AchievementType.DynamiteCollected:
                    case AchievementType.HammersCollected:
                    case AchievementType.TimeCoinCollected:
                    case AchievementType.ShieldCoinCollected:
                    case AchievementType.RedKeyCollected:
                    case AchievementType.GreenKeyCollected:
                    case AchievementType.YellowKeyCollected:
                    case AchievementType.BlueKeyCollected:
                    case AchievementType.WhiteKeyCollected:
                    case AchievementType.SkullKeyCollected:
                    case AchievementType.KeyCollected:
                        tmpString = "Sammle";
                        break;
                    case AchievementType.DiamondsDestroyed:
                    case AchievementType.PearlsDestroyed:
                        tmpString = "Zerbreche";
                        break;
                    case AchievementType.BugsSmashed:
                    case AchievementType.ShipsSmashed:
                    case AchievementType.EaterSmashed:
                    case AchievementType.RobotSmashed:
                    case AchievementType.SlimeSmashed:
                        tmpString = "Erschlage";
                        break;
                    // The eaten-diamonds goal uses the Eaters as subject; the noun pass completes
                    // it by appending the infinitive "fressen" after the noun.
                    case AchievementType.DiamondsEaten:
                        tmpString = "Die Fresser sollen";
                        break;
                    case AchievementType.NutCracked:
                        tmpString = "Knacke";
                        break;
                    case AchievementType.DynamiteUsed:
                    case AchievementType.HammersUsed:
                        tmpString = "Benutze";
                        break;
                    case AchievementType.ExitTime:
                    case AchievementType.DynamiteLeft:
                    case AchievementType.HammersLeft:
                    case AchievementType.WhiteKeyLeft:
                        // ExitTime and the Left types pick the verb's number from aNumber alone.
                        // Exactly 1 gives the singular "soll"; every other value, zero and
                        // negatives included, gives the plural "sollen".
                        if (aNumber == 1)
                        {
                            tmpString = "Am Ende soll";
                        }
                        else
                        {
                            tmpString = "Am Ende sollen";
                        }
                        break;
                    case AchievementType.LightswitchedUsed:
                        // For the light switch, and in the same way for TurnUsed and WheelSpinned
                        // below, Equal with a target of zero or less selects the negated phrase
                        // here. The later passes then add neither a comparison word, a number nor
                        // "mal", so the negation carries the whole meaning.
                        if ((aNumber > 0) || (aComparer != AchievementComparer.Equal))
                        {
                            tmpString = "Benutze den Lichtschalter";
                        }
                        else
                        {
                            tmpString = "Benutze den Lichtschalter nicht";
                        }
                        break;
                    case AchievementType.TurnUsed:
                        if ((aNumber > 0) || (aComparer != AchievementComparer.Equal))
                        {
                            tmpString = "Drehe den Level";
                        }
                        else
                        {
                            tmpString = "Drehe den Level nicht";
                        }
                        break;
                    case AchievementType.WheelSpinned:
                        if ((aNumber > 0) || (aComparer != AchievementComparer.Equal))
                        {
                            tmpString = "Drehe das Rad";
                        }
                        else
                        {
                            tmpString = "Drehe das Rad nicht";
                        }
                        break;
                    default:
                        break;
                }
                // Separator appended whether or not the first pass produced text.
                tmpString += " ";
                // Second pass: comparison word. Equal says "genau" only when a number will be
                // printed, that is a positive target or any Score goal.
                switch (aComparer)
                {
                    case AchievementComparer.Equal:
                        if ((aNumber > 0) || (aType == AchievementType.Score))
                        {
                            tmpString += "genau";
                        }
                        else
                        {
                            // Equal with a target of zero or less. TurnUsed, WheelSpinned and
                            // LightswitchedUsed get nothing because their negation was already
                            // written in the first pass. Every other type, the Left group
                            // included, gets "keine". Example: DiamondsCollected, Equal, 0 gives
                            // "Sammle keine Diamanten".
                            if (aType != AchievementType.TurnUsed)
                            {
                                switch (aType)
                                {
                                    case AchievementType.WheelSpinned:
                                    case AchievementType.LightswitchedUsed:
                                        break;
                                    case AchievementType.ExitTime:
                                    case AchievementType.DynamiteLeft:
                                    case AchievementType.HammersLeft:
                                    case AchievementType.WhiteKeyLeft:
                                    default:
                                        tmpString += "keine";
                                        break;
                                }
                            }
                        }
                        break;
                    case AchievementComparer.Greater:
                        tmpString += "mehr als";
                        break;
                    case AchievementComparer.GreaterEqual:
                        tmpString += "mindestens";
                        break;
                    case AchievementComparer.Lower:
                        tmpString += "weniger als";
                        break;
                    case AchievementComparer.LowerEqual:
                        tmpString += "höchstens";
                        break;
                    case AchievementComparer.NotEqual:
                        tmpString += "nicht";
                        break;
                    default:
                        break;
                }
                tmpString += " ";
                // The number is printed unless the goal is Equal with a target of zero or less.
                // Score prints it even then, and every non-Equal comparer always prints it. The
                // same test appears in TextE, so both languages show or hide the number together.
                if ((aNumber > 0) || (aType == AchievementType.Score) || (aComparer != AchievementComparer.Equal))
                {
                    tmpString += aNumber.ToString() + " ";
                }
                // Third pass: the noun. Where two forms exist, the singular is used only for
                // exactly 1, so 0 and negative targets read as plural.
                switch (aType)
                {
                    case AchievementType.BlueKeyCollected:
                        if (aNumber == 1)
                        {
                            tmpString += "blauen Schlüssel";
                        }
                        else
                        {
                            tmpString += "blaue Schlüssel";
                        }
                        break;
                    case AchievementType.BugsSmashed:
                        tmpString += "Käfer";
                        break;
                    case AchievementType.ChestsOpened:
                        if (aNumber == 1)
                        {
                            tmpString += "Schatztruhe";
                        }
                        else
                        {
                            tmpString += "Schatztruhen";
                        }
                        break;
                    case AchievementType.CrystalsCollected:
                        if (aNumber == 1)
                        {
                            tmpString += "Kristall";
                        }
                        else
                        {
                            tmpString += "Kristalle";
                        }
                        break;
                    case AchievementType.DiamondsCollected:
                    case AchievementType.DiamondsDestroyed:
                        if (aNumber == 1)
                        {
                            tmpString += "Diamant";
                        }
                        else
                        {
                            tmpString += "Diamanten";
                        }
                        break;
                    // The eaten-diamonds noun carries the infinitive that completes the "Die
                    // Fresser sollen" opening from the first pass.
                    case AchievementType.DiamondsEaten:
                        if (aNumber == 1)
                        {
                            tmpString += "Diamant fressen";
                        }
                        else
                        {
                            tmpString += "Diamanten fressen";
                        }
                        break;
                    case AchievementType.DynamiteCollected:
                    case AchievementType.DynamiteUsed:
                    case AchievementType.DynamiteLeft:
                        if (aNumber == 1)
                        {
                            tmpString += "Dynamitstange";
                        }
                        else
                        {
                            tmpString += "Dynamitstangen";
                        }
                        break;
                    case AchievementType.EaterSmashed:
                        tmpString += "Fresser";
                        break;
                    case AchievementType.EmeraldsCollected:
                        if (aNumber == 1)
                        {
                            tmpString += "Smaragd";
                        }
                        else
                        {
                            tmpString += "Smaragde";
                        }
                        break;
                    case AchievementType.ExitTime:
                        if (aNumber == 1)
                        {
                            tmpString += "Sekunde";
                        }
                        else
                        {
                            tmpString += "Sekunden";
                        }
                        break;
                    case AchievementType.GreenKeyCollected:
                        if (aNumber == 1)
                        {
                            tmpString += "grünen Schlüssel";
                        }
                        else
                        {
                            tmpString += "grüne Schlüssel";
                        }
                        break;
                    case AchievementType.HammersCollected:
                    case AchievementType.HammersUsed:
                    case AchievementType.HammersLeft:
                        tmpString += "Hammer";
                        break;
                    case AchievementType.JewelsCollected:
                        tmpString += "Juwelen (aller Art)";
                        break;
                    case AchievementType.KeyCollected:
                        tmpString += "Schlüssel (aller Art)";
                        break;
                    case AchievementType.NutCracked:
                        if (aNumber == 1)
                        {
                            tmpString += "Nuß";
                        }
                        else
                        {
                            tmpString += "Nüsse";
                        }
                        break;
                    case AchievementType.PearlsCollected:
                    case AchievementType.PearlsDestroyed:
                        if (aNumber == 1)
                        {
                            tmpString += "Perle";
                        }
                        else
                        {
                            tmpString += "Perlen";
                        }
                        break;
                    case AchievementType.RedKeyCollected:
                        if (aNumber == 1)
                        {
                            tmpString += "roten Schlüssel";
                        }
                        else
                        {
                            tmpString += "rote Schlüssel";
                        }
                        break;
                    case AchievementType.RobotSmashed:
                        tmpString += "Roboter";
                        break;
                    case AchievementType.RubysCollected:
                        if (aNumber == 1)
                        {
                            tmpString += "Rubin";
                        }
                        else
                        {
                            tmpString += "Rubine";
                        }
                        break;
                    case AchievementType.ShieldCoinCollected:
                        if (aNumber == 1)
                        {
                            tmpString += "Schutzschildmünze";
                        }
                        else
                        {
                            tmpString += "Schutzschildmünzen";
                        }
                        break;
                    case AchievementType.ShipsSmashed:
                        if (aNumber == 1)
                        {
                            tmpString += "Raumschiff";
                        }
                        else
                        {
                            tmpString += "Raumschiffe";
                        }
                        break;
                    case AchievementType.SkullKeyCollected:
                        tmpString += "Totenkopfschlüssel";
                        break;
                    case AchievementType.SlimeSmashed:
                        if (aNumber == 1)
                        {
                            tmpString += "Schleim";
                        }
                        else
                        {
                            tmpString += "Schleim";
                        }
                        break;
                    case AchievementType.TimeCoinCollected:
                        if (aNumber == 1)
                        {
                            tmpString += "Zeitmünze";
                        }
                        else
                        {
                            tmpString += "Zeitmünzen";
                        }
                        break;
                    case AchievementType.WhiteKeyCollected:
                    case AchievementType.WhiteKeyLeft:
                        if (aNumber == 1)
                        {
                            tmpString += "weißer Schlüssel";
                        }
                        else
                        {
                            tmpString += "weiße Schlüssel";
                        }
                        break;
                    case AchievementType.YellowKeyCollected:
                        if (aNumber == 1)
                        {
                            tmpString += "gelben Schlüssel";
                        }
                        else
                        {
                            tmpString += "gelbe Schlüssel";
                        }
                        break;
                    case AchievementType.Score:
                        if (aNumber == 1)
                        {
                            tmpString += "Punkt";
                        }
                        else
                        {
                            tmpString += "Punkte";
                        }
                        break;
                    case AchievementType.WheelSpinned:
                    case AchievementType.LightswitchedUsed:
                    case AchievementType.TurnUsed:
                        // "mal" is added only when a number was printed. This uses the same
                        // condition as the negation test in the first pass, so the negated phrase
                        // never gets a trailing "mal".
                        if ((aNumber > 0) || (aComparer != AchievementComparer.Equal))
                        {
                            tmpString += "mal";
                        }
                        break;
                    default:
                        break;
                }
                // Final pass: ExitTime and the Left types close with the verb that pairs with the
                // "Am Ende soll/sollen" opening. Example: ExitTime, Equal, 1 gives "Am Ende soll
                // genau 1 Sekunde übrig bleiben".
                switch (aType)
                {
                    case AchievementType.ExitTime:
                    case AchievementType.DynamiteLeft:
                    case AchievementType.HammersLeft:
                    case AchievementType.WhiteKeyLeft:
                        tmpString += " übrig bleiben";
                        break;
                    default:
                        break;
                }

                return tmpString;
            }
        }

        /// <summary>
        /// English sentence, built in the same pass order as TextD. Here every action type carries
        /// its own negated "Do not" form in the first pass. The plural is made in a separate pass
        /// by appending "s" to the singular noun. Example: DiamondsCollected, GreaterEqual, 5
        /// becomes "Collect at least 5 Diamond" plus "s", i.e. "Collect at least 5 Diamonds".
        /// </summary>
        internal string TextE
        {
            get
            {
                string tmpString = "";
                // First pass: the verb phrase. A type value outside the enum leaves it empty.
                switch (aType)
                {
                    case AchievementType.JewelsCollected:
                    case AchievementType.EmeraldsCollected:
                    case AchievementType.RubysCollected:
                    case AchievementType.DiamondsCollected:
                    case AchievementType.PearlsCollected:
                    case AchievementType.CrystalsCollected:
                    case AchievementType.DynamiteCollected:
                    case AchievementType.HammersCollected:
                    case AchievementType.TimeCoinCollected:
                    case AchievementType.ShieldCoinCollected:
                    case AchievementType.RedKeyCollected:
                    case AchievementType.GreenKeyCollected:
                    case AchievementType.YellowKeyCollected:
                    case AchievementType.BlueKeyCollected:
                    case AchievementType.WhiteKeyCollected:
                    case AchievementType.SkullKeyCollected:
                    case AchievementType.KeyCollected:
                        // The positive form is chosen when the target is positive or the comparer
                        // is anything but Equal. This matches the number test further down, so the
                        // "Do not" form always appears with the number omitted.
                        if ((aNumber > 0) || (aComparer != AchievementComparer.Equal))
                        {
                            tmpString = "Collect";
                        }
                        else
                        {
                            tmpString = "Do not collect";
                        }
                        break;
                    case AchievementType.BugsSmashed:
                    case AchievementType.ShipsSmashed:
                    case AchievementType.EaterSmashed:
                    case AchievementType.RobotSmashed:
                    case AchievementType.SlimeSmashed:
                        if ((aNumber > 0) || (aComparer != AchievementComparer.Equal))
                        {
                            tmpString = "Kill";
                        }
                        else
                        {
                            tmpString = "Do not kill";
                        }
                        break;
                    case AchievementType.ChestsOpened:
                        if ((aNumber > 0) || (aComparer != AchievementComparer.Equal))
                        {
                            tmpString = "Open";
                        }
                        else
                        {
                            tmpString = "Do not open";
                        }
                        break;
                    case AchievementType.DiamondsDestroyed:
                    case AchievementType.PearlsDestroyed:
                        if ((aNumber > 0) || (aComparer != AchievementComparer.Equal))
                        {
                            tmpString = "Smash";
                        }
                        else
                        {
                            tmpString = "Do not smash";
                        }
                        break;
                    case AchievementType.DiamondsEaten:
                        if ((aNumber > 0) || (aComparer != AchievementComparer.Equal))
                        {
                            tmpString = "The Eaters should eat";
                        }
                        else
                        {
                            tmpString = "The Eaters should not eat";
                        }
                        break;
                    case AchievementType.NutCracked:
                        if ((aNumber > 0) || (aComparer != AchievementComparer.Equal))
                        {
                            tmpString = "Crack";
                        }
                        else
                        {
                            tmpString = "Do not crack";
                        }
                        break;
                    case AchievementType.ExitTime:
                    case AchievementType.DynamiteLeft:
                    case AchievementType.HammersLeft:
                    case AchievementType.WhiteKeyLeft:
                        // ExitTime and the Left types have no negated verb. Their "none" case is
                        // expressed by "no" in the comparison pass instead, giving for example
                        // "You should have no Dynamite left".
                        tmpString = "You should have";
                        break;
                    case AchievementType.Score:
                        // Score uses one phrase for every comparer, and its number is always
                        // printed, even for Equal 0.
                        tmpString = "You should have a score of";
                        break;
                    case AchievementType.DynamiteUsed:
                    case AchievementType.HammersUsed:
                        if ((aNumber > 0) || (aComparer != AchievementComparer.Equal))
                        {
                            tmpString = "Use";
                        }
                        else
                        {
                            tmpString = "Do not use";
                        }
                        break;
                    case AchievementType.LightswitchedUsed:
                        if ((aNumber > 0) || (aComparer != AchievementComparer.Equal))
                        {
                            tmpString = "Use the Lightswitch";
                        }
                        else
                        {
                            tmpString = "Do not use the Lightswitch";
                        }
                        break;
                    case AchievementType.TurnUsed:
                        if ((aNumber > 0) || (aComparer != AchievementComparer.Equal))
                        {
                            tmpString = "Turn the Level";
                        }
                        else
                        {
                            tmpString = "Do not turn the Level";
                        }
                        break;
                    case AchievementType.WheelSpinned:
                        if ((aNumber > 0) || (aComparer != AchievementComparer.Equal))
                        {
                            tmpString = "Spin the wheel";
                        }
                        else
                        {
                            tmpString = "Do not spin the wheel";
                        }
                        break;
                    default:
                        break;
                }
                tmpString += " ";
                // Second pass: comparison word, chosen by aComparer.
                switch (aComparer)
                {
                    case AchievementComparer.Equal:
                        // Equal with a positive target, or any Score goal, reads "exactly".
                        // Otherwise the wording depends on the type: the Left group and ExitTime
                        // get "no", the three action types get "at all", and every other type gets
                        // "any". Example: DiamondsCollected, Equal, 0 becomes "Do not collect any
                        // Diamonds".
                        if ((aNumber > 0) || (aType == AchievementType.Score))
                        {
                            tmpString += "exactly";
                        }
                        else
                        {
                            switch (aType)
                            {
                                case AchievementType.ExitTime:
                                case AchievementType.DynamiteLeft:
                                case AchievementType.HammersLeft:
                                case AchievementType.WhiteKeyLeft:
                                    tmpString += "no";
                                    break;
                                case AchievementType.WheelSpinned:
                                case AchievementType.LightswitchedUsed:
                                case AchievementType.TurnUsed:
                                    tmpString += "at all";
                                    break;
                                default:
                                    tmpString += "any";
                                    break;
                            }
                        }
                        break;
                    case AchievementComparer.Greater:
                        tmpString += "more than";
                        break;
                    case AchievementComparer.GreaterEqual:
                        tmpString += "at least";
                        break;
                    case AchievementComparer.Lower:
                        tmpString += "less than";
                        break;
                    case AchievementComparer.LowerEqual:
                        tmpString += "not more than";
                        break;
                    case AchievementComparer.NotEqual:
                        tmpString += "not";
                        break;
                    default:
                        break;
                }
                tmpString += " ";
                // Same number rule as in TextD: hidden only for Equal with a target of zero or
                // less, and never hidden for Score.
                if ((aNumber > 0) || (aType == AchievementType.Score) || (aComparer != AchievementComparer.Equal))
                {
                    tmpString += aNumber.ToString() + " ";
                }
                // Third pass: the singular noun. The plural "s" is added by the next pass.
                // JewelsCollected and KeyCollected choose their own plural here because the "(any
                // kind)" suffix has to follow the noun.
                switch (aType)
                {
                    case AchievementType.BlueKeyCollected:
                        tmpString += "Blue Key";
                        break;
                    case AchievementType.BugsSmashed:
                        tmpString += "Bug";
                        break;
                    case AchievementType.ChestsOpened:
                        tmpString += "Chest";
                        break;
                    case AchievementType.CrystalsCollected:
                        tmpString += "Crystal";
                        break;
                    case AchievementType.DiamondsCollected:
                    case AchievementType.DiamondsDestroyed:
                    case AchievementType.DiamondsEaten:
                        tmpString += "Diamond";
                        break;
                    case AchievementType.DynamiteCollected:
                    case AchievementType.DynamiteUsed:
                    case AchievementType.DynamiteLeft:
                        tmpString += "Dynamite";
                        break;
                    case AchievementType.EaterSmashed:
                        tmpString += "Eater";
                        break;
                    case AchievementType.EmeraldsCollected:
                        tmpString += "Emerald";
                        break;
                    case AchievementType.ExitTime:
                        tmpString += "second";
                        break;
                    case AchievementType.GreenKeyCollected:
                        tmpString += "Green Key";
                        break;
                    case AchievementType.HammersCollected:
                    case AchievementType.HammersUsed:
                    case AchievementType.HammersLeft:
                        tmpString += "Hammer";
                        break;
                    case AchievementType.JewelsCollected:
                        if (aNumber == 1)
                            tmpString += "Jewel (any kind)";
                        else
                            tmpString += "Jewels (any kind)";
                        break;
                    case AchievementType.KeyCollected:
                        if (aNumber == 1)
                            tmpString += "Key (any kind)";
                        else
                            tmpString += "Keys (any kind)";
                        break;
                    case AchievementType.NutCracked:
                        tmpString += "Nut";
                        break;
                    case AchievementType.PearlsCollected:
                    case AchievementType.PearlsDestroyed:
                        tmpString += "Pearl";
                        break;
                    case AchievementType.RedKeyCollected:
                        tmpString += "Red Key";
                        break;
                    case AchievementType.RobotSmashed:
                        tmpString += "Robot";
                        break;
                    case AchievementType.RubysCollected:
                        tmpString += "Ruby";
                        break;
                    case AchievementType.ShieldCoinCollected:
                        tmpString += "Shield coin";
                        break;
                    case AchievementType.ShipsSmashed:
                        tmpString += "Ship";
                        break;
                    case AchievementType.SkullKeyCollected:
                        tmpString += "Skull Key";
                        break;
                    case AchievementType.SlimeSmashed:
                        tmpString += "Slime";
                        break;
                    case AchievementType.TimeCoinCollected:
                        tmpString += "Time Coin";
                        break;
                    case AchievementType.WhiteKeyCollected:
                    case AchievementType.WhiteKeyLeft:
                        tmpString += "White Key";
                        break;
                    case AchievementType.YellowKeyCollected:
                        tmpString += "Yellow Key";
                        break;
                    case AchievementType.WheelSpinned:
                    case AchievementType.LightswitchedUsed:
                    case AchievementType.TurnUsed:
                        // "time" is added only when a count is printed. With the negated verb the
                        // sentence ends after "at all", for example "Do not spin the wheel at
                        // all".
                        if ((aNumber > 0) || (aComparer != AchievementComparer.Equal))
                        {
                            tmpString += "time";
                        }
                        break;
                    default:
                        break;
                }
                // Plural pass for every count other than 1, zero and negatives included. Types not
                // listed keep their noun unchanged, and so do JewelsCollected and KeyCollected,
                // which pluralised themselves above.
                if (aNumber != 1)
                {
                    switch (aType)
                    {
                        case AchievementType.ExitTime:
                        case AchievementType.EmeraldsCollected:
                        case AchievementType.RubysCollected:
                        case AchievementType.DiamondsCollected:
                        case AchievementType.PearlsCollected:
                        case AchievementType.CrystalsCollected:
                        case AchievementType.TimeCoinCollected:
                        case AchievementType.ShieldCoinCollected:
                        case AchievementType.RedKeyCollected:
                        case AchievementType.GreenKeyCollected:
                        case AchievementType.BlueKeyCollected:
                        case AchievementType.WhiteKeyCollected:
                        case AchievementType.SkullKeyCollected:
                        case AchievementType.DiamondsDestroyed:
                        case AchievementType.PearlsDestroyed:
                        case AchievementType.BugsSmashed:
                        case AchievementType.ShipsSmashed:
                        case AchievementType.RobotSmashed:
                        case AchievementType.SlimeSmashed:
                        case AchievementType.DiamondsEaten:
                        case AchievementType.NutCracked:
                        case AchievementType.WhiteKeyLeft:
                        case AchievementType.ChestsOpened:
                            tmpString += "s";
                            break;
                        case AchievementType.TurnUsed:
                        case AchievementType.WheelSpinned:
                        case AchievementType.LightswitchedUsed:
                            // For the three action types "time" becomes "times" only above 1.
                            // Example: WheelSpinned, GreaterEqual, 2 gives "Spin the wheel at
                            // least 2 times".
                            if (aNumber > 1)
                                tmpString += "s";
                            break;
                        default:
                            break;
                    }
                }
                // Final pass: ExitTime and the Left types end with "left". Example: ExitTime,
                // GreaterEqual, 10 gives "You should have at least 10 seconds left".
                switch (aType)
                {
                    case AchievementType.ExitTime:
                    case AchievementType.DynamiteLeft:
                    case AchievementType.HammersLeft:
                    case AchievementType.WhiteKeyLeft:
                        tmpString += " left";
                        break;
                    default:
                        break;
                }
                return tmpString;
            }
        }

        /// <summary>
        /// Compact symbol for aComparer. NotEqual and any value outside the enum both fall to the
        /// default and read "!=".
        /// </summary>
        internal string CompareText
        {
            get
            {
                switch (aComparer)
                {
                    case AchievementComparer.Equal:
                        return "=";
                    case AchievementComparer.Greater:
                        return ">";
                    case AchievementComparer.GreaterEqual:
                        return ">=";
                    case AchievementComparer.Lower:
                        return "<";
                    case AchievementComparer.LowerEqual:
                        return "<=";
                    default:
                        return "!=";
                }
            }
        }

        /// <summary>
        /// A new goal starts as Score equal to zero, which Won accepts only when the end score
        /// passed in is 0.
        /// </summary>
        internal dcAchievement()
        {
            aType = AchievementType.Score;
            aNumber = 0;
            aComparer = AchievementComparer.Equal;
        }

        /// <summary>
        /// Copies the three value fields, so later edits to either goal leave the other unchanged.
        /// Reading src's fields throws if src is null.
        /// </summary>
        internal dcAchievement(dcAchievement src)
        {
            aType = src.aType;
            aNumber = src.aNumber;
            aComparer = src.aComparer;
        }

        /// <summary>
        /// Fills the goal directly from a stream that must be positioned at a record written by
        /// SaveToWriter.
        /// </summary>
        internal dcAchievement(BinaryReader myReader)
        {
            LoadFromReader(myReader);
        }

        /// <summary>
        /// Writes six bytes: type, target and comparer, each as a 16-bit integer, in the order
        /// LoadFromReader reads them back. The stream position advances past the record, so
        /// consecutive goals can be written one after another.
        /// </summary>
        internal void SaveToWriter(BinaryWriter myWriter)
        {
            myWriter.Write((Int16)aType);
            myWriter.Write(aNumber);
            myWriter.Write((Int16)aComparer);
            return;
        }

        /// <summary>
        /// Reads the same three 16-bit values in the same order. The enum casts do no range check,
        /// so an unknown number is kept as is and later reaches the default branches: no words in
        /// the texts, a measured value of 0 in Won, and false for an unknown comparer. A stream
        /// with fewer than six bytes left makes BinaryReader throw.
        /// </summary>
        internal void LoadFromReader(BinaryReader myReader)
        {
            aType = (AchievementType)myReader.ReadInt16();
            aNumber = myReader.ReadInt16();
            aComparer = (AchievementComparer)myReader.ReadInt16();
            return;
        }

        /// <summary>
        /// Decides whether the finished level met this goal. It first fetches the measured value
        /// for aType, then applies aComparer with that value on the left and aNumber on the right.
        /// endTime and endScore are used only for ExitTime and Score; every other type reads a
        /// counter from map. Example: JewelsCollected, GreaterEqual, 5 with 3 emeralds and 2 rubies
        /// collected gives 5 &gt;= 5, so the goal is won.
        /// </summary>
        internal bool Won(dcMap map, int endTime, int endScore)
        {
            // Stays 0 for a type value outside the enum, so such a goal is judged against zero.
            int value = 0;
            switch (aType)
            {
                case AchievementType.BlueKeyCollected:
                    value = map.BlueKeyCollected;
                    break;
                case AchievementType.BugsSmashed:
                    value = map.BugSmashed;
                    break;
                case AchievementType.ChestsOpened:
                    value = map.ChestsOpened;
                    break;
                case AchievementType.CrystalsCollected:
                    value = map.CrystalCollected;
                    break;
                case AchievementType.DiamondsCollected:
                    value = map.DiamondCollected;
                    break;
                case AchievementType.DiamondsDestroyed:
                    value = map.DiamondsDestroyed;
                    break;
                case AchievementType.DiamondsEaten:
                    value = map.DiamondsEaten;
                    break;
                case AchievementType.DynamiteCollected:
                    value = map.DynamiteCollected;
                    break;
                case AchievementType.DynamiteLeft:
                    value = map.DynamiteLeft;
                    break;
                case AchievementType.DynamiteUsed:
                    value = map.DynamiteUsed;
                    break;
                case AchievementType.EaterSmashed:
                    value = map.EaterSmashed;
                    break;
                case AchievementType.EmeraldsCollected:
                    value = map.EmeraldCollected;
                    break;
                case AchievementType.ExitTime:
                    value = endTime;
                    break;
                case AchievementType.GreenKeyCollected:
                    value = map.GreenKeyCollected;
                    break;
                case AchievementType.HammersCollected:
                    value = map.HammersCollected;
                    break;
                case AchievementType.HammersLeft:
                    value = map.HammersLeft;
                    break;
                case AchievementType.HammersUsed:
                    value = map.HammersUsed;
                    break;
                case AchievementType.JewelsCollected:
                    // The jewel total is the sum of the five single jewel counters: emeralds,
                    // diamonds, rubies, pearls and crystals. Dynamite, hammers and coins do not
                    // count toward it.
                    value = map.EmeraldCollected + map.DiamondCollected + map.RubyCollected + map.PearlCollected + map.CrystalCollected;
                    break;
                case AchievementType.KeyCollected:
                    // The any-key total sums all six key counters, skull keys included.
                    value = map.BlueKeyCollected + map.GreenKeyCollected + map.RedKeyCollected + map.YellowKeyCollected + map.WhiteKeyCollected + map.SkullKeyCollected;
                    break;
                case AchievementType.LightswitchedUsed:
                    value = map.LightswitchedUsed;
                    break;
                case AchievementType.NutCracked:
                    value = map.NutCracked;
                    break;
                case AchievementType.PearlsCollected:
                    value = map.PearlCollected;
                    break;
                case AchievementType.PearlsDestroyed:
                    value = map.PearlsDestroyed;
                    break;
                case AchievementType.RedKeyCollected:
                    value = map.RedKeyCollected;
                    break;
                case AchievementType.RobotSmashed:
                    value = map.RobotSmashed;
                    break;
                case AchievementType.RubysCollected:
                    value = map.RubyCollected;
                    break;
                case AchievementType.Score:
                    value = endScore;
                    break;
                case AchievementType.ShieldCoinCollected:
                    value = map.ShieldCoinCollected;
                    break;
                case AchievementType.ShipsSmashed:
                    value = map.ShipsSmashed;
                    break;
                case AchievementType.SkullKeyCollected:
                    value = map.SkullKeyCollected;
                    break;
                case AchievementType.SlimeSmashed:
                    value = map.SlimeSmashed;
                    break;
                case AchievementType.TimeCoinCollected:
                    value = map.TimeCoinCollected;
                    break;
                case AchievementType.WheelSpinned:
                    value = map.WheelSpinned;
                    break;
                case AchievementType.WhiteKeyCollected:
                    value = map.WhiteKeyCollected;
                    break;
                case AchievementType.WhiteKeyLeft:
                    value = map.WhiteKeyLeft;
                    break;
                case AchievementType.YellowKeyCollected:
                    value = map.YellowKeyCollected;
                    break;
                case AchievementType.TurnUsed:
                    value = map.TurnUsed;
                    break;
                default:
                    break;
            }
            // aNumber is widened to int for the comparison. A comparer value outside the enum
            // never wins.
            switch (aComparer)
            {
                case AchievementComparer.Equal:
                    return (value == aNumber);
                case AchievementComparer.Greater:
                    return (value > aNumber);
                case AchievementComparer.GreaterEqual:
                    return (value >= aNumber);
                case AchievementComparer.Lower:
                    return (value < aNumber);
                case AchievementComparer.LowerEqual:
                    return (value <= aNumber);
                case AchievementComparer.NotEqual:
                    return (value != aNumber);
                default:
                    return false;
            }
        }
    }
}
