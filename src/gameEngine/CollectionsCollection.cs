namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// One collection's progress in progress.xml, found by its guid: bought ("1" or "0"), its
    /// checksum chk and its level groups (index 0 the main group, 1 the bonus group).
    /// </summary>
    public class CollectionsCollection
    {
        public string guid;
        public string bought;
        public string chk;
        public CollectionsCollectionLevelgroup[] Levelgroups;
    }
}
