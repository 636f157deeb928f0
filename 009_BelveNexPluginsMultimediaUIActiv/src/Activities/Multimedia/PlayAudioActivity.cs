using BelveNex.Plugins.Multimedia.Actions;
using R = BelveNex.Resources.Plugins.Multimedia.R;

namespace BelveNex.Plugins.Multimedia.Activities.Multimedia
{
    [Activity(Id = "play_audio", BelongsTo = typeof(MultimediaAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelMultimediaPlayAudio", TitleResource = "ActivityTitleMultimediaPlayAudio", CategoryResource = "CategoryMultimedia", KeywordsResource = "ActivityKeywordsMultimediaPlayAudio")]
    public class PlayAudioActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            return string.Format(R.ActivitySDMultimediaPlayAudio, p.GetString("File"));
        }
    }
}
