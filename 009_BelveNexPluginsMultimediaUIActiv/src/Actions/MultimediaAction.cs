using BelveNex.Plugins;
using System.Collections.Generic;
using R = BelveNex.Resources.Plugins.Multimedia.R;

namespace BelveNex.Plugins.Multimedia.Actions
{
    [Action(Tag = "ammultimedia", DefaultActivity = typeof(BelveNex.Plugins.Multimedia.Activities.Multimedia.PlayAudioActivity))]
    [ActionMetadata(ResourceClass = typeof(R), HelpId = 0, TitleResource = "ActionTitleMultimedia",
    DescriptionResource = "ActionDescriptionMultimedia", KeywordsResource = "ActionKeywordsMultimedia",
    LicenseNeeded = LicenseType.Standard)]
    public class MultimediaAction : ActionInfo
    {
        /// <summary>
        /// Adds additional exceptions this action declares.
        /// </summary>
        /// <param name="exceptions">Exception list to declare exceptions to.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
            exceptions.Add(new ActionNotSupportedException());
            exceptions.Add(new MissingRequiredParameterException());
            exceptions.Add(new VariableNotFoundException());
            exceptions.Add(new SyntaxException());

            exceptions.Add(new ActivityException(MultimediaError.FileNotExist, R.AudioFiledoesnotExist));
            exceptions.Add(new ActivityException(MultimediaError.DeviceFailed, R.ErrorDeviceFailed));
        }
    }

    public enum MultimediaError
    {
        FileNotExist = 7011,
        DeviceFailed = 36000
    }

    /// <summary>
    /// What a CD player step does with the drive.
    /// </summary>
    public enum CDAction
    {
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "open")]
        Open,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "close")]
        Close,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "stop")]
        Stop,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "play")]
        Play,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "pause")]
        Pause,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "resume")]
        Resume,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "playtrack")]
        PlayTrack,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "next")]
        Next,
        [EnumMarkup(ResourceClass = typeof(R), Parameter = "previous")]
        Previous
    }
}
