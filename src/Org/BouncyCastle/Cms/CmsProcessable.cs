/*
 * Declares CMS content that can be read as a stream, written out, or returned as an object.
 */
using System.IO;

namespace Org.BouncyCastle.Cms
{
    public interface CmsProcessable
    {
        Stream Read();

        void Write(Stream outStream);

        object GetContent();
    }
}
