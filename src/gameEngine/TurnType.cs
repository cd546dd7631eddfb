namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// A turn of the whole map that a player has asked for and the game loop carries out.
    /// </summary>
    internal enum TurnType { none, left, right, turn180 }
}
