namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// One level group's progress in progress.xml: a progress entry per level and its checksum chk.
    /// </summary>
    public class CollectionsCollectionLevelgroup
    {
        public CollectionsCollectionLevelgroupLevel[] Levels;
        public string chk;
    }
}
