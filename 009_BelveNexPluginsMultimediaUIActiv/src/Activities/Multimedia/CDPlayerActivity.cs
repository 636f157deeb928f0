using BelveNex.Plugins.Multimedia.Actions;
using R = BelveNex.Resources.Plugins.Multimedia.R;

namespace BelveNex.Plugins.Multimedia.Activities.Multimedia
{
    [Activity(Id = "cd_player", BelongsTo = typeof(MultimediaAction))]
    [ActivityMetadata(ResourceClass = typeof(R), LabelResource = "ActivityLabelMultimediaCDPlayer", TitleResource = "ActivityTitleMultimediaCDPlayer", CategoryResource = "CategoryMultimedia", KeywordsResource = "ActivityKeywordsMultimediaCDPlayer")]
    public class CDPlayerActivity : ActivityInfo
    {
        public override string GetStepDescription(AmlParam p)
        {
            // A step without a drive letter uses the default drive; a track is named only when
            // the step plays one.
            string drive = p.GetString("DriveLetter", "Default");
            CDAction action = p.GetEnum("Action", CDAction.Play, false);
            if (action == CDAction.PlayTrack)
                return string.Format(R.ActivitySDMultimediaCDPlayerTrack, p.GetString("Track", "1"), drive);
            return string.Format(R.ActivitySDMultimediaCDPlayer, action, drive);
        }
    }
}
