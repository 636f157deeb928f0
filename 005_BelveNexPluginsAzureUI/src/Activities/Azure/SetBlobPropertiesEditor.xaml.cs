/*
 * Edits a SetBlobPropertiesActivity: container and blob names, optional blob properties, a grid of
 * metadata entries, a clear-metadata flag and session settings held by sessionCtrl. The changed
 * handler loads all of these from the parameter set, and the changing handler writes them back.
 * Optional properties and metadata go in only when they have content. The validating handler needs
 * a container name, a blob name and a valid session.
 */
using System.Activities;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.Azure.Client;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF.Controls;
using TextBox = BelveNex.Plugins.UI.WPF.Controls.TextBox;
using Belvenex.Plugins.AzureStorage.Data;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    ///<summary>
    ///  Interaction logic for SetBlobPropertiesEditor.xaml
    ///</summary>
    [ActivityPresentation(Presents = typeof (SetBlobPropertiesActivity))]
    public partial class SetBlobPropertiesEditor
    {
        public SetBlobPropertiesEditor()
        {
            InitializeComponent();

            ActivityChanged += SetBlobPropertiesEditor_ActivityChanged;
            ActivityChanging += SetBlobPropertiesEditor_ActivityChanging;
            ActivityValidating += SetBlobPropertiesEditor_ActivityValidating;
        }

        private void SetBlobPropertiesEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // IsValid stays false unless the container, blob and session checks all pass, in that
            // order.
            args.IsValid = false;
            if (!Validate(txtContainerName, !string.IsNullOrEmpty(txtContainerName.Text),
                          R.ErrorAzureMissingContainerName))
                return;
            if (!Validate(txtBlobName, !string.IsNullOrEmpty(txtBlobName.Text), R.ErrorAzureMissingBlobName))
                return;
            if (!sessionCtrl.Validate())
                return;
            args.IsValid = true;
        }

        private void SetBlobPropertiesEditor_ActivityChanging(object sender, ActivityChangingEventArgs args)
        {
            var param = args.Parameters;

            param.Set("CONTAINER", txtContainerName.Text);
            param.Set("BLOB", txtBlobName.Text);

            // Each optional property is written only when its box has text. An emptied box adds
            // nothing, so this method does not overwrite a value already under that key.
            if (!string.IsNullOrEmpty(txtCacheControl.Text))
                param.Set("CACHECONTROL", txtCacheControl.Text);
            if (!string.IsNullOrEmpty(txtContentEncoding.Text))
                param.Set("CONTENTENCODING", txtContentEncoding.Text);
            if (!string.IsNullOrEmpty(txtContentMD5.Text))
                param.Set("CONTENTMD5", txtContentMD5.Text);
            if (!string.IsNullOrEmpty(txtContentType.Text))
                param.Set("CONTENTTYPE", txtContentType.Text);

            if (!string.IsNullOrEmpty(txtContentLanaguage.Text))
                param.Set("CONTENTLANGUAGE", txtContentLanaguage.Text);

            // Each metadata row with a non-empty Name is added to param as an object, and rows
            // without a name are skipped. For example, of rows named "a", "" and "b", two are
            // added.
            if (metaDataGrid.Data.Count > 0)
            {
                foreach (var tag in metaDataGrid.Data)
                {
                    if (!string.IsNullOrEmpty(tag.Name))
                    {
                        param.AddObject(tag);
                    }
                }
            }
            // CLEARMETADATA is set to "yes" only when the box is checked. An unchecked box writes
            // nothing for this key.
            if (chbClearMetadata.IsChecked == true)
            {
                param.Set("CLEARMETADATA", "yes");
            }

            sessionCtrl.Save(param);
        }

        private void SetBlobPropertiesEditor_ActivityChanged(object sender, ActivityChangedEventArgs args)
        {
            var param = args.Parameters;
            txtContainerName.Text = param.GetString("CONTAINER");
            txtBlobName.Text = param.GetString("BLOB");
            txtCacheControl.Text = param.GetString("CACHECONTROL");
            txtContentEncoding.Text = param.GetString("CONTENTENCODING");
            txtContentMD5.Text = param.GetString("CONTENTMD5");
            txtContentType.Text = param.GetString("CONTENTTYPE");
            txtContentLanaguage.Text = param.GetString("CONTENTLANGUAGE");

            // Grid rows are filled from stored MetaData objects only when args.PreviousActivity is
            // null. Otherwise the rows already in the grid are left as they are.
            if (args.PreviousActivity == null)
            {
                foreach (MetaData md in param.GetObjects<MetaData>())
                {
                    metaDataGrid.Data.Add(md);
                }
            }
            
            // The check box is restored from the stored flag through GetBoolean.
            chbClearMetadata.IsChecked = param.GetBoolean("CLEARMETADATA");

            // Session settings load last, after all blob fields and metadata.
            sessionCtrl.Load(param);
            BlobExpander.IsExpanded = true;
        }
    }
}
