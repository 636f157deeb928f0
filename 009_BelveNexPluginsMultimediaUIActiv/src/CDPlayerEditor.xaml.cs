/*
 * Edits a CD player activity's settings in a property pane. The constructor fills the drive and
 * track combo boxes, each action button picks one pending action, ActivityChanged loads stored
 * parameters into the controls, and ActivityChanging writes them back. The nine bool fields are
 * the shared state: every action button clears them all through ClearActions before setting its
 * own, and both ActivityChanging and TestButton_Click read them in the same priority order. The
 * Test button runs the chosen action at once through CDClient on the selected drive. The track
 * list is rebuilt from the drive's reported track count when Play Track is clicked or the track
 * box opens.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using BelveNex.Plugins.Multimedia.Activities.Multimedia;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF;
using BelveNex.Plugins.Multimedia.Multimedia;
using BelveNex.Resources.Plugins.Multimedia;

namespace BelveNex.Plugins.Multimedia.UI.Activities.Multimedia
{
    [ActivityPresentation(Presents = typeof(CDPlayerActivity))]
    public partial class CDPlayerEditor : ActivityPropertyPane
    {
        /// <summary>
        /// _Drives and _Trackes are the ItemsSource of the drive and track combo boxes, so clearing
        /// or adding to them changes the lists shown.
        /// </summary>
        private ObservableCollection<string> _Drives { get; set; }
        private ObservableCollection<string> _Trackes { get; set; }

        private bool open = false, close = false, play = false, stop = false, pause = false, resume = false, forward = false, backward= false, playTrack = false;
        /// <summary>
        /// Drive read on the last Test click; it is passed to CDClient.setDrive and to each of the
        /// GUI play, stop, pause and resume calls.
        /// </summary>
        private string cdDrive = string.Empty;

        public CDPlayerEditor()
        {
            InitializeComponent();

            ActivityChanged += CDPlayerEditor_ActivityChanged;
            ActivityChanging += CDPlayerEditor_ActivityChanging;
            ActivityValidating += CDPlayerEditor_ActivityValidating;


            //CD Drive
            _Drives = new ObservableCollection<string>();

            cmbCDDrive.ItemsSource = _Drives;
            _Drives.Clear();

            // The drive list is filled only here, in the constructor; nothing else in this class
            // refreshes it.
            foreach (string s in CDBase.GetCDDrives())
            {
                _Drives.Add(s);
            }
            //CD Track
            _Trackes = new ObservableCollection<string>();

            cmbCDTrack.ItemsSource = _Trackes;
            _Trackes.Clear();

            // Until a drive is queried, the track box holds CDBase's default list;
            // ReloadServiceList later replaces it with the drive's tracks.
            foreach (string s in CDBase.GetCDTracksDefault())
            {
                _Trackes.Add(s);
            }

            // Index 0 is only a starting selection; ActivityChanged later overwrites both boxes'
            // Text from the stored parameters.
            cmbCDTrack.SelectedIndex = 0;
            cmbCDDrive.SelectedIndex = 0;
        }

        void CDPlayerEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // IsValid starts false so that the early return leaves the activity invalid while the
            // drive box is empty.
            args.IsValid = false;

            if (!Validate(cmbCDDrive, !String.IsNullOrEmpty(cmbCDDrive.Text), R.ErrorEmptySpecifyVariableDrive)) return;

            args.IsValid = true;
        }


        void CDPlayerEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            AmlParam p = args.Parameters;

            // An empty drive box falls back to its first entry. "Default" is the text
            // ActivityChanged shows when no DriveLetter is stored, so it is never saved: with
            // "Default" shown DriveLetter is not written, with any other entry it is.
            if (String.IsNullOrWhiteSpace(cmbCDDrive.Text)) { cmbCDDrive.SelectedIndex = 0; }

            if (!String.IsNullOrWhiteSpace(cmbCDDrive.Text))
            {
                if (!cmbCDDrive.Text.Equals("Default"))
                    p.Set("DriveLetter", cmbCDDrive.Text);
            }

            // The else-if chain writes at most one Action; if no flag is set, for example right
            // after the Test button ran and cleared it, no Action is written.
            if (open)
            {
                p.Set("Action", "open");
            }
            else if (close)
            {
                p.Set("Action", "close");
            }
            else if (stop)
            {
                p.Set("Action", "stop");
            }
            else if (play)
            {
                p.Set("Action", "play");
            }
            else if (pause)
            {
                p.Set("Action", "pause");
            }
            else if (resume)
            {
                p.Set("Action", "resume");
            }
            else if (playTrack)
            {
                p.Set("Action", "playtrack");
                // "Select Track" is the text ActivityChanged shows when no Track is stored, and it
                // is saved as track 1.
                if (((String)cmbCDTrack.SelectedValue).ToString().Equals("Select Track"))
                {
                    p.Set("Track", "1");
                }
                else
                {
                    p.Set("Track", ((String)cmbCDTrack.SelectedValue).ToString());
                }
            }
            else if (forward)
            {
                p.Set("Action", "next");
            }
            else if (backward)
            {
                p.Set("Action", "previous");
            }

            // Wait is written only when the box is checked; nothing is written for an unchecked
            // box.
            if (waitTrack.IsChecked == true)
            {
                p.Set("Wait", "yes");
            }

        }

        void CDPlayerEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            AmlParam p = args.Parameters;

            // The fallbacks "Default" and "Select Track" are the same strings ActivityChanging
            // tests, so missing parameters come back as those placeholders and are not saved again
            // as real values.
            waitTrack.IsChecked = p.GetBoolean("Wait");
            cmbCDDrive.Text = p.GetString("DriveLetter", "Default");
            cmbCDTrack.Text = p.GetString("Track", "Select Track");


            expGeneral.IsExpanded = true;
        }

        // Only the action chosen last is tested and saved.
        private void ClearActions()
        {
            open = close = play = stop = pause = resume = forward = backward = playTrack = false;
        }

        private void OpenButton_Click(object sender, RoutedEventArgs e)
        {
            waitTrack.IsEnabled = false;
            cmbCDTrack.IsEnabled = false;
            ClearActions();
            open = true;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            cmbCDTrack.IsEnabled = false;
            waitTrack.IsEnabled = false;
            ClearActions();
            close = true;
        }

        private void TestButton_Click(object sender, RoutedEventArgs e)
        {
           // A null selection becomes an empty drive string, which is still passed on to CDClient.
           cdDrive = (String)cmbCDDrive.SelectedValue ?? "";
            CDClient.setDrive(cdDrive);
            int num;
            string cur;
            // Runs only the first set flag in the chain, then clears it, so a second Test click
            // does nothing until an action button is pressed again.
            if (open)
            {
                CDClient.open();
                open = false;
            }
            else if(close)
            {
                CDClient.close();
                close = false;
            }
            else if (play)
            {
                CDClient.playGUI(cdDrive);
                play = false;
            }
            else if (playTrack)
            {
                CDClient.playGUI(((String)cmbCDTrack.SelectedValue).ToString(), cdDrive);
                playTrack = false;
            }
            else if (stop)
            {
                CDClient.stopGUI(cdDrive);
                stop = false;
            }
            else if (pause)
            {
                CDClient.pauseGUI(cdDrive);
                pause = false;
            }
            else if (resume)
            {
                CDClient.resumeGUI(cdDrive);
                resume = false;
            }
            else if (forward)
            {
                // Next track: the current track is parsed, raised by one and capped at the total.
                // For example, current 5 of 5 gives 6, capped to 5, so the last track is played
                // again.
                cur = CDClient.currentstatus();
                num = Convert.ToInt16(cur);
                num++;
                if (num > Convert.ToInt16(CDClient.totalTracks()))
                {
                    num = Convert.ToInt16(CDClient.totalTracks());
                }
                CDClient.playGUI(num + "", cdDrive);
                forward = false;
            }
            else if (backward)
            {
                // Previous track floors at 1: current 1 gives 0, which is set back to 1.
                cur = CDClient.currentstatus();
                num = Convert.ToInt16(cur);
                num--;
                if (num < 1)
                {
                    num = 1;
                }
                CDClient.playGUI(num + "", cdDrive);
                backward = false;
            }

        }

        private void PlayButtonCD_Click(object sender, RoutedEventArgs e)
        {
            cmbCDTrack.IsEnabled = false;
            waitTrack.IsEnabled = true;
            ClearActions();
            play = true;
        }

       

        private void StopButtonCD_Click(object sender, RoutedEventArgs e)
        {
            cmbCDTrack.IsEnabled = false;
            waitTrack.IsEnabled = false;
            ClearActions();
            stop = true;
        }

        private void PauseButtonCD_Click(object sender, RoutedEventArgs e)
        {
            cmbCDTrack.IsEnabled = false;
            waitTrack.IsEnabled = false;
            ClearActions();
            pause = true;
        }

        private void ResumeButtonCD_Click(object sender, RoutedEventArgs e)
        {
            cmbCDTrack.IsEnabled = false;
            waitTrack.IsEnabled = false;
            ClearActions();
            resume = true;
        }

        /// <summary>
        /// Forward and Backward leave waitTrack enabled or disabled as the previous button set it.
        /// </summary>
        private void ForwardButtonCD_Click(object sender, RoutedEventArgs e)
        {
            cmbCDTrack.IsEnabled = false;
            ClearActions();
            forward = true;
        }

        private void BackwardButtonCD_Click(object sender, RoutedEventArgs e)
        {
            cmbCDTrack.IsEnabled = false;
            ClearActions();
            backward = true;
        }

        /// <summary>
        /// Enables the track box and reloads it from the drive so a real track can be picked; index
        /// 0 is set again here because the reload swallows errors and may skip its own reset.
        /// </summary>
        private void PlayTrackButtonCD_Click(object sender, RoutedEventArgs e)
        {
            waitTrack.IsEnabled = true;
            ClearActions();
            playTrack = true;
            cmbCDTrack.IsEnabled = true;
            ReloadServiceList();
            cmbCDTrack.SelectedIndex = 0;
        }

        private void cmbCDTrack_DropDownOpened(object sender, EventArgs e)
        {
            ReloadServiceList();
        }

        /// <summary>
        /// Rebuilds the track list from the count CDClient reports for the drive box text. A count
        /// of "0" gives the default list; any other count, for example "12", is passed to
        /// CDBase.GetCDTracks. Any exception is swallowed, leaving the list as far as the rebuild
        /// got, possibly empty after Clear.
        /// </summary>
        private void ReloadServiceList()
        {
            try
            {
                string total = CDClient.totalTracks(cmbCDDrive.Text);
                if (!total.Equals("0"))
                {
                    _Trackes.Clear();

                    foreach (string s in CDBase.GetCDTracks(total))
                    {
                        _Trackes.Add(s);
                    }
                }
                else
                {
                    _Trackes.Clear();

                    foreach (string s in CDBase.GetCDTracksDefault())
                    {
                        _Trackes.Add(s);
                    }
                }

                cmbCDTrack.SelectedIndex = 0;
            }
            catch (Exception) { }

        }
    }
}
