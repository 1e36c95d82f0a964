/*
 * Plain data holder for part of a download: start and end positions, received size, speed and
 * status. SectionCollection is a list of these.
 */
using System.Collections.Generic;

namespace RapidDownloader.FileDownloaders
{
    public class Section
    {
        public long StartPosition { get; set; }
        public long EndPosition { get; set; }
        public long RecievedSize { get; set; }

        public long Speed { get; set; }

        public DownloadStatus Status { get; set; }
    }

    public class SectionCollection : List<Section>
    {
    }
}
