// The plug-in's texts, read from R.resx.
using System.Globalization;
using System.Resources;

namespace BelveNex.Resources.Plugins.Multimedia
{
  public class R
  {
    static readonly ResourceManager resourceManager = new ResourceManager("BelveNex.Resources.Plugins.Multimedia.R", typeof(R).Assembly);

    public static CultureInfo Culture { get; set; }

    static string Get(string name)
    {
      return resourceManager.GetString(name, Culture);
    }

    public static string ActionDescriptionMultimedia { get { return Get("ActionDescriptionMultimedia"); } }
    public static string ActionKeywordsMultimedia { get { return Get("ActionKeywordsMultimedia"); } }
    public static string ActionTitleMultimedia { get { return Get("ActionTitleMultimedia"); } }
    public static string ActivityKeywordsMultimediaCDPlayer { get { return Get("ActivityKeywordsMultimediaCDPlayer"); } }
    public static string ActivityKeywordsMultimediaPlayAudio { get { return Get("ActivityKeywordsMultimediaPlayAudio"); } }
    public static string ActivityLabelMultimediaCDPlayer { get { return Get("ActivityLabelMultimediaCDPlayer"); } }
    public static string ActivityLabelMultimediaPlayAudio { get { return Get("ActivityLabelMultimediaPlayAudio"); } }
    public static string ActivityRunningMultimediaCDPlayer { get { return Get("ActivityRunningMultimediaCDPlayer"); } }
    public static string ActivityRunningMultimediaPlayAudio { get { return Get("ActivityRunningMultimediaPlayAudio"); } }
    public static string ActivitySDMultimediaCDPlayer { get { return Get("ActivitySDMultimediaCDPlayer"); } }
    public static string ActivitySDMultimediaCDPlayerTrack { get { return Get("ActivitySDMultimediaCDPlayerTrack"); } }
    public static string ActivitySDMultimediaPlayAudio { get { return Get("ActivitySDMultimediaPlayAudio"); } }
    public static string ActivityTitleMultimediaCDPlayer { get { return Get("ActivityTitleMultimediaCDPlayer"); } }
    public static string ActivityTitleMultimediaPlayAudio { get { return Get("ActivityTitleMultimediaPlayAudio"); } }
    public static string AudioFiledoesnotExist { get { return Get("AudioFiledoesnotExist"); } }
    public static string CategoryMultimedia { get { return Get("CategoryMultimedia"); } }
    public static string ErrorDeviceFailed { get { return Get("ErrorDeviceFailed"); } }
    public static string ErrorEmptySpecifyVariableDrive { get { return Get("ErrorEmptySpecifyVariableDrive"); } }
    public static string ErrorFileMissingSource { get { return Get("ErrorFileMissingSource"); } }
  }
}
