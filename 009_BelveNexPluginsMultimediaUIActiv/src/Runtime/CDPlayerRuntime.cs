using System;
using BelveNex.Plugins.Multimedia.Actions;
using BelveNex.Plugins.Multimedia.Activities.Multimedia;
using BelveNex.Plugins.Multimedia.Multimedia;
using BelveNex.Plugins.Runtime;
using R = BelveNex.Resources.Plugins.Multimedia.R;

namespace BelveNex.Plugins.Multimedia.Runtime.Activities.Multimedia
{
    /// <summary>
    /// Execution wrapper around <see cref="CDPlayerActivity"/>: does the step's action with the
    /// drive it names (the default drive when it names none) and, when the step asks, waits until
    /// the disc no longer plays.
    /// </summary>
    [ActivityRuntime(Executes = typeof(CDPlayerActivity))]
    public class CDPlayerRuntime : ActivityRuntimeBase
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            var pin = args.Parameters;

            var drive = pin.GetString("DriveLetter");
            var action = pin.GetEnum("Action", CDAction.Play);
            var track = pin.GetString("Track", "1");
            var wait = pin.GetBoolean("Wait");

            Log(R.ActivityRunningMultimediaCDPlayer, string.IsNullOrEmpty(drive) ? "Default" : drive, action);

            this.Progress = 30;

            try
            {
                CDClient.setDrive(drive);
                switch (action)
                {
                    case CDAction.Open: CDClient.open(); break;
                    case CDAction.Close: CDClient.close(); break;
                    case CDAction.Stop: CDClient.stopGUI(drive); break;
                    case CDAction.Play: CDClient.playGUI(drive); break;
                    case CDAction.Pause: CDClient.pauseGUI(drive); break;
                    case CDAction.Resume: CDClient.resumeGUI(drive); break;
                    case CDAction.PlayTrack: CDClient.playGUI(track, drive); break;
                    case CDAction.Next: CDClient.playGUI(NextTrack(1).ToString(), drive); break;
                    case CDAction.Previous: CDClient.playGUI(NextTrack(-1).ToString(), drive); break;
                }
                if (wait)
                    ThreadExecution.Execute(() => CDClient.waitGUI(), this);
            }
            catch (AmAbortException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new ActivityException(MultimediaError.DeviceFailed, "{0} {1}", R.ErrorDeviceFailed, e.Message);
            }

            this.Progress = 90;
        }

        /// <summary>
        /// The track before or after the current one, as the editor's Test button finds it: the
        /// last track has no next but itself, the first no previous but itself.
        /// </summary>
        private static int NextTrack(int step)
        {
            int track = Convert.ToInt16(CDClient.currentstatus()) + step;
            return Math.Max(1, Math.Min(track, Convert.ToInt16(CDClient.totalTracks())));
        }
    }
}
