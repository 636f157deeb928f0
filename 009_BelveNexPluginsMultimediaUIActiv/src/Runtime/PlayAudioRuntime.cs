using System;
using BelveNex.Plugins.Multimedia.Actions;
using BelveNex.Plugins.Multimedia.Activities.Multimedia;
using BelveNex.Plugins.Multimedia.Multimedia;
using BelveNex.Plugins.Runtime;
using R = BelveNex.Resources.Plugins.Multimedia.R;

namespace BelveNex.Plugins.Multimedia.Runtime.Activities.Multimedia
{
    /// <summary>
    /// Execution wrapper around <see cref="PlayAudioActivity"/>: starts playing the step's file.
    /// </summary>
    [ActivityRuntime(Executes = typeof(PlayAudioActivity))]
    public class PlayAudioRuntime : ActivityRuntimeBase
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            var pin = args.Parameters;

            var fileName = pin.GetString("File", false);

            Log(R.ActivityRunningMultimediaPlayAudio, fileName);

            this.Progress = 30;

            try
            {
                AudioClient.Play(fileName);
            }
            catch (Exception)
            {
                // As the editor's Play button says it: the file isn't there, or isn't audio.
                throw new ActivityException(MultimediaError.FileNotExist, "{0} ({1})", R.AudioFiledoesnotExist, fileName);
            }

            this.Progress = 90;
        }
    }
}
