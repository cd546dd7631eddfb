namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// One level's progress in progress.xml (dcLevel.LoadProgress / SaveProgress).
    /// </summary>
    public class CollectionsCollectionLevelgroupLevel
    {
        public bool AchievementComplete;
        public bool FullStarsComplete;
        public bool YingYangCollected;
        public bool Skipped;
        public int Highscore;
        public int Played;
        public int Won;
    }
}
