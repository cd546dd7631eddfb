namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// The game's input as the engine and menus see it: the keys of both players, polling for the
    /// game and the menus, and the back button.
    /// </summary>
    abstract class dcInput
    {
        internal enum dcKeys { Up1, Down1, Left1, Right1, Touch1, Ignit1, Up2, Down2, Left2, Right2, Touch2, Ignit2 }

        internal delegate void BackButtonPressed();
        internal event BackButtonPressed OnBackButton;

        /// <summary>
        /// In a two-player game each player has his own keys; otherwise player 1 answers to both.
        /// </summary>
        internal bool Is2PlayerGame;

        internal abstract void Init();
        internal abstract bool KeyPressedGame(dcKeys key);
        internal abstract bool PlayerStillConnected(int playerNum);
        internal abstract void PollForGame(int playerNum);
        internal abstract void PollForMenu();

        protected void FireBackButton()
        {
            OnBackButton?.Invoke();
        }
    }
}
