/*
 * Edits a play-audio activity: ActivityChanged loads the File parameter into the file-name box,
 * ActivityChanging writes the box back as File, and validation fails while the box is empty. The
 * play and stop buttons let the user try the file at once through AudioClient.
 */
using System;
using System.Windows;
using BelveNex.Plugins.Multimedia.Activities.Multimedia;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.Multimedia.Multimedia;
using BelveNex.Resources.Plugins.Multimedia;

namespace BelveNex.Plugins.Multimedia.UI.Activities.Multimedia
{
    [ActivityPresentation(Presents = typeof(PlayAudioActivity))]
    public partial class PlayAudioEditor : ActivityPropertyPane
    {
        public PlayAudioEditor()
        {
            InitializeComponent();
            ActivityChanged += PlayAudioEditor_ActivityChanged;
            ActivityChanging += PlayAudioEditor_ActivityChanging;
            ActivityValidating += PlayAudioEditor_ActivityValidating;
        }

        void PlayAudioEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // IsValid starts false so that the early return leaves the activity invalid while no
            // file name is entered.
            args.IsValid = false;

            if (!Validate(txtFileName, !String.IsNullOrEmpty(txtFileName.Text), R.ErrorFileMissingSource)) return;

            args.IsValid = true;
        }

        void PlayAudioEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var p = args.Parameters;

            p.Set("File", txtFileName.Text);
        }

        void PlayAudioEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var p = args.Parameters;

            txtFileName.Text = p.GetString("File");

            expGeneral.IsExpanded = true;
        }

        private void palyButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Any exception from playing, not only a missing file, shows the same
                // file-does-not-exist message.
                AudioClient.Play(txtFileName.Text);
            }
            catch (Exception)
            {
                MessageBox.Show(R.AudioFiledoesnotExist,
                    "Information", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void stopButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            AudioClient.stop();
        }
    }
}
