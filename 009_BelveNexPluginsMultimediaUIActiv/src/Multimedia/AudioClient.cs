namespace BelveNex.Plugins.Multimedia.Multimedia
{
    /// <summary>
    /// Plays one audio file at a time through the sound output.
    /// </summary>
    public static class AudioClient
    {
        /// <summary>
        /// Starts playing a file, stopping any file that plays; a file that doesn't exist or isn't
        /// audio throws.
        /// </summary>
        public static void Play(string fileName)
        {
            Mci.Send("close audio", true);
            Mci.Send("open \"" + fileName + "\" type mpegvideo alias audio");
            Mci.Send("play audio");
        }

        public static void stop()
        {
            Mci.Send("stop audio", true);
            Mci.Send("close audio", true);
        }
    }
}
