/*
 * Defines the player move, player animation and conveyor-belt state enums, plus short aliases
 * through which the falling-object loops read existing class constants of the partial dcConsts
 * class.
 */
namespace DiamondCaves.gameEngine
{
    static partial class dcConsts
    {
        /// <summary>
        /// NoMove is 0, so a default-initialised field of this type reads as no move.
        /// </summary>
        internal enum tPlayerMove { NoMove = 0, MoveLeft, MoveRight, MoveUp, MoveDown };
        internal enum tPlayerAnim { NoAnim = 0, AnimStand, AnimLeft, AnimRight, AnimUp, AnimDown, AnimPushLeft, AnimPushRight };
        /// <summary>
        /// Members number 0 to 3 in declaration order, alternating stop and move states; reordering
        /// them changes each stored value.
        /// </summary>
        internal enum tConveyorBeltMove { BeltStopBeforeLeft = 0, BeltMoveLeft, BeltStopBeforeRight, BeltMoveRight};

        /// <summary>
        /// The names under which the falling-object loops read the Feld, Emerald and Special
        /// classes of the cell below.
        /// </summary>
        internal const short t_Fixed = FoundEmpty;
        /// <summary>
        /// The only literal here; every other alias follows its source constant.
        /// </summary>
        internal const short t_empty = 0;
        /// <summary>
        /// Each alias is bound at compile time to the named constant, so editing that constant
        /// changes the alias too.
        /// </summary>
        internal const short t_stone_falling = EmeraldMove;
        internal const short t_wall = EmeraldChange;
        internal const short t_wall_down = EmeraldAcid;
        internal const short t_player1 = EmeraldPlayer;
        internal const short t_ConveyorBeltg = EmeraldBeltg;
        internal const short t_ConveyorBeltr = EmeraldBeltr;
        internal const short t_ConveyorBeltb = EmeraldBeltb;
        internal const short t_ConveyorBelty = EmeraldBelty;
        internal const short t_pressure_plate_press = EmeraldEmpty;
        internal const short t_pressure_plate_stone = PearlNew;
        internal const short t_oak_wood_without_stone = CrystalNew;
        internal const short t_mud = EmeraldMine2;
        internal const short t_quicksand_without_stones = EmeraldSlide;
        internal const short t_sp_light = SpecialPoint;
    }
}
