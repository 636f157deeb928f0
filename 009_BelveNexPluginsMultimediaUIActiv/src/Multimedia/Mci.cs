using System;
using System.Text;
using Winmm;

namespace BelveNex.Plugins.Multimedia.Multimedia
{
    /// <summary>
    /// Sends command strings to the Windows multimedia devices.
    /// </summary>
    internal static class Mci
    {
        /// <summary>
        /// Runs a command and returns its answer; a failed command throws, unless the caller
        /// doesn't mind its failing (closing what may not be open).
        /// </summary>
        internal static string Send(string command, bool ignoreError = false)
        {
            StringBuilder answer = new StringBuilder(128);
            int error = NativeMethods.mciSendString(command, answer, answer.Capacity, IntPtr.Zero);
            if (error != 0 && !ignoreError)
                throw new InvalidOperationException(string.Format("MCI error {0}: {1}", error, command));
            return answer.ToString();
        }
    }
}
