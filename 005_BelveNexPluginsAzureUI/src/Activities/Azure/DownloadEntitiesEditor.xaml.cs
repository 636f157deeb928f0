/*
 * Edits the settings of a download entities activity: loading fills the table, file, four check
 * boxes and session control from the activity's AmlParam, saving writes them back, and validation
 * gates the save. The constructor wires three handlers to the base editor's ActivityChanged,
 * ActivityChanging and ActivityValidating events, which carry the parameter set in both
 * directions. Check box keys are written only when they differ from their load-time default, so
 * the save and load handlers must change together.
 */
using System;
using System.Data;
using System.Resources;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using BelveNex.Plugins;
using BelveNex.Plugins.Azure.Activities.Azure;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    /// <summary>
    /// Dialog for download entities activities.
    /// </summary>
    [ActivityPresentation( Presents = typeof(DownloadEntitiesActivity))]
    public partial class DownloadEntitiesEditor
    {
        #region CONSTRUCTORS
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DownloadEntitiesEditor()
        {
            InitializeComponent();

            ActivityChanged += DownloadEntitiesEditor_ActivityChanged;
            ActivityChanging += DownloadEntitiesEditor_ActivityChanging;
            ActivityValidating += DownloadEntitiesEditor_ActivityValidating;
        }
        #endregion

        #region EVENT HANDLERS

        /// <summary>
        /// Handles validation.
        /// </summary>
        /// <param name="sender">Object sending message.</param>
        /// <param name="args">Event args.</param>
        private void DownloadEntitiesEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Starts invalid; each check below returns at its first failure, so later checks don't
            // run and IsValid stays false until all of them pass.
            args.IsValid = false;

            if (!Validate(txtTableName, !string.IsNullOrEmpty(txtTableName.Text), R.ErrorAzureMissingTableName))
                return;
            if (!Validate(txtFile, !string.IsNullOrEmpty(txtFile.Text), R.ErrorAzureMissingFile))
                return;
            if (!sessionCtrl.Validate())
                return;

            args.IsValid = true;
        }

        /// <summary>
        /// Handles saving form fields to param args.
        /// </summary>
        /// <param name="sender">Object sending message.</param>
        /// <param name="args">Event args.</param>
        void DownloadEntitiesEditor_ActivityChanging( object sender, ActivityChangingEventArgs args )
        {
            AmlParam p = args.Parameters;
            p.Set( "TABLE", txtTableName.Text );
            p.Set( "FILE", txtFile.Text );
            // Compared with == true because IsChecked is a nullable bool; an unchecked or
            // indeterminate box writes no OVERWRITE key at all.
            if (chbOverwrite.IsChecked == true)
            {
                p.Set( "OVERWRITE", "yes" );
            }
            if (chbIncludeColumnTypes.IsChecked == true)
            {
                p.Set( "INCLUDECOLUMNTYPES", "yes" );
            }
            // The reverse pattern: USECOLUMNHEADER and INCLUDENULLVALUES are written, as "no",
            // only when the box is explicitly unchecked, which pairs with the true second argument
            // used when they are read back.
            if (chbUseColumnHeader.IsChecked == false)
            {
                p.Set( "USECOLUMNHEADER", "no" );
            }
            if (chbIncludeNullValues.IsChecked == false)
            {
                p.Set( "INCLUDENULLVALUES", "no" );
            }

            sessionCtrl.Save( p );

        }

        /// <summary>
        /// Handles loading form fields to param args.
        /// </summary>
        /// <param name="sender">Object sending message.</param>
        /// <param name="args">Event args.</param>
        void DownloadEntitiesEditor_ActivityChanged( object sender, ActivityChangedEventArgs args )
        {
            AmlParam p = args.Parameters;
            txtTableName.Text = p.GetString( "TABLE" );
            txtFile.Text = p.GetString( "FILE" );
            chbOverwrite.IsChecked = p.GetBoolean( "OVERWRITE" );
            chbIncludeColumnTypes.IsChecked = p.GetBoolean( "INCLUDECOLUMNTYPES" );
            // Passes true alongside the key, matching the save side, which stores this key only as
            // "no"; the two boxes above get no such argument.
            chbUseColumnHeader.IsChecked = p.GetBoolean( "USECOLUMNHEADER", true );
            chbIncludeNullValues.IsChecked = p.GetBoolean( "INCLUDENULLVALUES", true );
            sessionCtrl.Load( p );

            BlobExpander.IsExpanded = true;
        }
        #endregion
    }
}
