using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BelveNex.Plugins.Multimedia.Multimedia
{
    /// <summary>
    /// The choices the CD player editor offers: drives and tracks.
    /// </summary>
    public static class CDBase
    {
        /// <summary>
        /// "Default", then the letters of the machine's CD drives.
        /// </summary>
        public static IEnumerable<string> GetCDDrives()
        {
            return new[] { "Default" }.Concat(DriveInfo.GetDrives().Where(d => d.DriveType == DriveType.CDRom).Select(d => d.Name.TrimEnd('\\')));
        }

        /// <summary>
        /// The track list while no disc's tracks are known.
        /// </summary>
        public static IEnumerable<string> GetCDTracksDefault()
        {
            return new[] { "Select Track" };
        }

        public static IEnumerable<string> GetCDTracks(string total)
        {
            return Enumerable.Range(1, int.Parse(total)).Select(track => track.ToString());
        }
    }
}
