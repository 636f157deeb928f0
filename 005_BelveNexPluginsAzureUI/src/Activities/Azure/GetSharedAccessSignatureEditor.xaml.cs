/*
 * Editor for GetSharedAccessSignatureActivity that maps its form to the activity's parameters. The
 * ActivityChanged handler fills the controls, the ActivityChanging handler writes them back, and
 * the ActivityValidating handler checks the required fields. Permissions come either from a named
 * container policy or from custom read, write, delete and list flags with start and expiry times,
 * chosen by radio buttons. That choice has no key of its own; loading infers it from whether
 * STARTTIME is present. sessionCtrl saves, loads and validates session settings alongside.
 */
using System.Windows;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Azure.UI.Controls;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    /// <summary>
    /// Interaction logic for GetSharedAccessSignatureEditor.xaml
    /// </summary>
    [ActivityPresentation(Presents = typeof(GetSharedAccessSignatureActivity))]
    public partial class GetSharedAccessSignatureEditor
    {
        public GetSharedAccessSignatureEditor()
        {
            InitializeComponent();

            ActivityChanged += GetSharedAccessSignatureEditor_ActivityChanged;
            ActivityChanging += GetSharedAccessSignatureEditor_ActivityChanging;
            ActivityValidating += GetSharedAccessSignatureEditor_ActivityValidating;
        }

        void GetSharedAccessSignatureEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Begins invalid; each check returns at the first failure, and IsValid is set to true
            // only when all of them pass.
            args.IsValid = false;

            if (!Validate(txtContainerName, !string.IsNullOrEmpty(txtContainerName.Text), R.ErrorAzureMissingContainertName)) return;
            if (!Validate(txtBlobName, !string.IsNullOrEmpty(txtBlobName.Text), R.ErrorAzureMissingBlobName)) return;
            // A policy name is needed only for the container-policy choice; custom permissions add
            // no required field here.
            if (rdbContainerPolicy.IsChecked == true)
            {
                if (!Validate(txtPolicy, !string.IsNullOrEmpty(txtPolicy.Text), R.ErrorAzureMissingPolicy)) return;
            }
            if (!Validate(cmbResultVariable, !string.IsNullOrEmpty(cmbResultVariable.Text), R.ErrorMissingResultVariable)) return;
            if (!sessionCtrl.Validate()) return;
            args.IsValid = true;
        }

        void GetSharedAccessSignatureEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var amlParams = args.Parameters;
            amlParams.Set("CONTAINER", txtContainerName.Text);
            amlParams.Set("BLOB", txtBlobName.Text);
            if (rdbContainerPolicy.IsChecked == true)
            {
                amlParams.Set("POLICY", txtPolicy.Text);
            }
            else
            {
                // Read is stored only as "no" because loading treats a missing READ as true, while
                // write, delete and list default to off and are stored only as "yes".
                if (chbRead.IsChecked == false)
                {
                    amlParams.Set("READ", "no");
                }
                if (chbWrite.IsChecked == true)
                {
                    amlParams.Set("WRITE", "yes");
                }
                if (chbDelete.IsChecked == true)
                {
                    amlParams.Set("DELETE", "yes");
                }
                if (chbList.IsChecked == true)
                {
                    amlParams.Set("LIST", "yes");
                }

                // The start time is written on every custom-policy save, and that key is the
                // marker loading uses to select the custom radio button.
                amlParams.Set("STARTTIME", startTime.Expression);
                amlParams.Set("EXPIRYTIME", expiryTime.Expression);
            }
            amlParams.Set("RESULTVARIABLE", cmbResultVariable.Text);

            sessionCtrl.Save(amlParams);
        }

        void GetSharedAccessSignatureEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var amlParams = args.Parameters;
            txtContainerName.Text = amlParams.GetString("CONTAINER");
            txtBlobName.Text = amlParams.GetString("BLOB");
            chbRead.IsChecked = amlParams.GetBoolean("READ", true);
            // Both time controls are cleared first because the container-policy branch below does
            // not set them, so earlier expressions would otherwise remain.
            startTime.Reset();
            expiryTime.Reset();
            // A stored STARTTIME means custom permissions were saved; otherwise the
            // container-policy radio is selected and POLICY is read instead.
            if (amlParams.Has("STARTTIME"))
            {
                rdbCustomPolicy.IsChecked = true;
                chbWrite.IsChecked = amlParams.GetBoolean("WRITE");
                chbDelete.IsChecked = amlParams.GetBoolean("DELETE");
                chbList.IsChecked = amlParams.GetBoolean("LIST");
                startTime.Expression = amlParams.GetString("STARTTIME");
                expiryTime.Expression = amlParams.GetString("EXPIRYTIME");
            }
            else
            {
                rdbContainerPolicy.IsChecked = true;
                txtPolicy.Text = amlParams.GetString("POLICY");
            }
            cmbResultVariable.Text = amlParams.GetString("RESULTVARIABLE");
            sessionCtrl.Load(amlParams);
            BlobExpander.IsExpanded = true;
        }
    }
}
