using System;
using System.IO;

namespace DiamondCaves.gameEngine
{
    /// <summary>
    /// Something saved in a binary form whose hash tells whether it was changed: the hash is taken
    /// over the bytes that SaveToWriter writes.
    /// </summary>
    abstract class dcHashItem
    {
        internal static dcMd5 md5;

        internal abstract void SaveToWriter(BinaryWriter myWriter);

        /// <summary>
        /// The bytes that SaveToWriter writes.
        /// </summary>
        internal byte[] GetBytes()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter myWriter = new BinaryWriter(stream))
                {
                    SaveToWriter(myWriter);
                }
                return stream.ToArray();
            }
        }

        internal string GetHash()
        {
            return md5.MakeHash(Convert.ToBase64String(GetBytes()));
        }
    }
}
