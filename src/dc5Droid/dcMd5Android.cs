using System;
using System.Security.Cryptography;
using System.Text;
using DiamondCaves.gameEngine;

namespace dc5Droid
{
    /// <summary>
    /// MD5 on Android: the hash of the text's UTF-8 bytes.
    /// </summary>
    internal class dcMd5Android : dcMd5
    {
        internal override string MakeHash(string text)
        {
            return BitConverter.ToString(MD5.HashData(Encoding.UTF8.GetBytes(text)));
        }
    }
}
