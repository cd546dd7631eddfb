namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// The game that the play screen runs: the players' joysticks come from dcXnaInput, the view
    /// and the fade counter from dcXnaGfx, the game volume goes to dcXnaSound.
    /// </summary>
    class dcXnaGame : dcGame
    {
        internal dcXnaPlayer[] MyPlayer = new dcXnaPlayer[0];

        readonly dcXnaGfx myGfx;
        readonly dcXnaSound mySound;
        readonly dcXnaInput myInput;
        readonly bool fTakesInput;

        /// <summary>
        /// withSound gives the map the sound; a replay or a demo plays without the players' input.
        /// The notes' language is not used: nothing shows the notes (dcMap.DoNote).
        /// </summary>
        internal dcXnaGame(dcXnaGfx aGfx, dcXnaSound aSound, dcXnaInput aInput, dcXnaRandom aRandom, bool withSound, bool isReplay, bool isDemo, dcHelper.language aLanguage)
            : base(aRandom, withSound ? aSound : null)
        {
            myGfx = aGfx;
            mySound = aSound;
            myInput = aInput;
            fTakesInput = !isReplay && !isDemo;
        }

        /// <summary>
        /// Makes room for the players, which the owner then creates.
        /// </summary>
        internal void SetNumPlayer(int numPlayer)
        {
            MyPlayer = new dcXnaPlayer[numPlayer];
            fPlayers = MyPlayer;
            MyMap.numPlayer = numPlayer - 1;
            SingleMode = numPlayer == 1;
        }

        /// <summary>
        /// volume runs from 0 to 24.
        /// </summary>
        internal void SetAudio(bool soundOn, int volume)
        {
            mySound.SetGameVolume(soundOn ? volume / 24.0f : 0.0f);
        }

        protected override dcPlayer.tJoySet ReadJoystick(int playerNum)
        {
            dcPlayer.tJoySet joy = dcPlayer.tJoySet.None;
            if (!fTakesInput)
                return joy;
            myInput.PollForGame(playerNum);
            bool one = playerNum == 1;
            if (myInput.KeyPressedGame(one ? dcInput.dcKeys.Up1 : dcInput.dcKeys.Up2))
                joy |= dcPlayer.tJoySet.JoyUp;
            if (myInput.KeyPressedGame(one ? dcInput.dcKeys.Down1 : dcInput.dcKeys.Down2))
                joy |= dcPlayer.tJoySet.JoyDown;
            if (myInput.KeyPressedGame(one ? dcInput.dcKeys.Left1 : dcInput.dcKeys.Left2))
                joy |= dcPlayer.tJoySet.JoyLeft;
            if (myInput.KeyPressedGame(one ? dcInput.dcKeys.Right1 : dcInput.dcKeys.Right2))
                joy |= dcPlayer.tJoySet.JoyRight;
            if (myInput.KeyPressedGame(one ? dcInput.dcKeys.Touch1 : dcInput.dcKeys.Touch2))
                joy |= dcPlayer.tJoySet.Touch;
            if (myInput.KeyPressedGame(one ? dcInput.dcKeys.Ignit1 : dcInput.dcKeys.Ignit2))
                joy |= dcPlayer.tJoySet.Ignit;
            return joy;
        }

        protected override void MoveScreens(bool isLoop1)
        {
            myGfx.MoveScreen(MyPlayer, MyMap, isLoop1);
        }

        protected override void ResetScreens(bool isReplay)
        {
            myGfx.ResetGfx(MyPlayer, MyMap, isReplay);
        }

        protected override int WhichColor
        {
            get { return myGfx.fWhichColor; }
            set { myGfx.fWhichColor = value; }
        }

        protected override int MaxNormWhichColor
        {
            get { return myGfx.GetMaxNormWhichColor(); }
        }

        protected override int MaxWhichColor
        {
            get { return myGfx.GetMaxWhichColor(); }
        }
    }
}
