using System.Threading;

namespace BelveNex.Plugins.Multimedia.Multimedia
{
    /// <summary>
    /// Drives the CD drive last set, its tracks counted from 1.
    /// </summary>
    public static class CDClient
    {
        private static string drive;

        /// <summary>
        /// Opens the drive the later calls use; an empty letter or "Default" is the default CD
        /// drive.
        /// </summary>
        public static void setDrive(string driveLetter)
        {
            if (string.IsNullOrEmpty(driveLetter) || driveLetter == "Default")
                driveLetter = string.Empty;
            if (driveLetter == drive)
                return;
            Mci.Send("close cd", true);
            drive = null;
            Mci.Send(driveLetter.Length == 0 ? "open cdaudio alias cd shareable" : "open " + driveLetter + " type cdaudio alias cd shareable");
            Mci.Send("set cd time format tmsf");
            drive = driveLetter;
        }

        public static void open()
        {
            Mci.Send("set cd door open");
        }

        public static void close()
        {
            Mci.Send("set cd door closed");
        }

        /// <summary>
        /// Plays on from where the disc is, or from its start once it has played to the end.
        /// </summary>
        public static void playGUI(string driveLetter)
        {
            setDrive(driveLetter);
            Mci.Send("play cd");
        }

        public static void playGUI(string track, string driveLetter)
        {
            setDrive(driveLetter);
            Mci.Send("play cd from " + track);
        }

        public static void stopGUI(string driveLetter)
        {
            setDrive(driveLetter);
            Mci.Send("stop cd");
        }

        public static void pauseGUI(string driveLetter)
        {
            setDrive(driveLetter);
            Mci.Send("pause cd");
        }

        public static void resumeGUI(string driveLetter)
        {
            setDrive(driveLetter);
            Mci.Send("resume cd");
        }

        /// <summary>
        /// The track the disc is at.
        /// </summary>
        public static string currentstatus()
        {
            return Mci.Send("status cd current track");
        }

        public static string totalTracks()
        {
            return Mci.Send("status cd number of tracks");
        }

        public static string totalTracks(string driveLetter)
        {
            setDrive(driveLetter);
            return totalTracks();
        }

        /// <summary>
        /// Returns once the disc no longer plays.
        /// </summary>
        public static void waitGUI()
        {
            while (Mci.Send("status cd mode") == "playing")
                Thread.Sleep(100);
        }
    }
}
