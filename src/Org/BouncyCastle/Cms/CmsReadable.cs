/*
 * Declares internal CMS content that can be opened as a stream.
 */
using System.IO;

namespace Org.BouncyCastle.Cms
{
    internal interface CmsReadable
    {
        Stream Read();
    }
}
