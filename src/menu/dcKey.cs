namespace DiamondCaves.menu
{
    internal partial class dcKeyboardKey
    {
        /// <summary>
        /// The keys of the on-screen keyboard. A key control's Id is its value, which
        /// dcKeyboardMenu's key navigation switches on.
        /// </summary>
        internal enum dcKey
        {
            kA = 1000, kB, kC, kD, kE, kF, kG, kH, kI, kJ, kK, kL, kM,
            kN, kO, kP, kQ, kR, kS, kT, kU, kV, kW, kX, kY, kZ,
            k0 = 1026, k1, k2, k3, k4, k5, k6, k7, k8, k9,
            kShift = 1036,
            kSpace = 1037,
            kDot = 1038,
            kMinus = 1039,
            kUnderscore = 1040,
            kBackspace = 1041,
            kAt = 1042,
            kOk = 2000,
            kCancel = 2001
        }
    }
}
