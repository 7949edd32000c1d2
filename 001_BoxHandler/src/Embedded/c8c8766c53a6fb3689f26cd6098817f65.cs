using System;
using System.IO;

namespace Embedded
{
    /// <summary>
    /// Stands where the obfuscated unpacker of the embedded assembly was. No packed assembly ships
    /// and nothing calls the resolver, so nothing is unpacked here.
    /// </summary>
    internal static class c8c8766c53a6fb3689f26cd6098817f65
    {
        internal static byte[] cd064b99030f6ea4e5874f97bc2e1b1c8(Stream stream)
        {
            throw new NotSupportedException();
        }
    }
}
