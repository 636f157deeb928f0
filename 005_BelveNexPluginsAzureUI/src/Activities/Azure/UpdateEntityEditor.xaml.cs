/*
 * Edits an update entity activity: the table name, the current partition and row keys that
 * identify the entity, optional new keys, a grid of typed properties, and session settings.
 * Loading copies the AmlParam values into the form, saving copies them back, and validation
 * requires the table, partition key and row key plus a valid session control before the result is
 * accepted. Property rows move between the grid and the parameter set as Property objects rather
 * than as named keys.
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
using BelveNex.Plugins.Azure.Data;
using BelveNex.Plugins.UI;
using BelveNex.Plugins.UI.WPF.Controls;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Activities.Azure
{
    /// <summary>
    /// Dialog for update entity activities.
    /// </summary>
    [ActivityPresentation( Presents = typeof(UpdateEntityActivity))]
    public partial class UpdateEntityEditor
    {
        #region CONSTRUCTORS
        /// <summary>
        /// Default constructor.
        /// </summary>
        public UpdateEntityEditor()
        {
            InitializeComponent();

            // Gives the property grid a reference back to this editor before the handlers below
            // are wired, so it is set before any data is loaded.
            propertyGrid.ParentPropertyPane = this;

            ActivityChanged += DeleteEntityEditor_ActivityChanged;
            ActivityChanging += DeleteEntityEditor_ActivityChanging;
            ActivityValidating += DeleteEntityEditor_ActivityValidating;
        }
        #endregion

        #region EVENT HANDLERS
        /// <summary>
        /// Handles validation.
        /// </summary>
        /// <param name="sender">Object sending message.</param>
        /// <param name="args">Event args.</param>
        private void DeleteEntityEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            // Stays false unless every check passes; the first failing check returns, so the new
            // keys and the property grid are never checked here.
            args.IsValid = false;

            if (!Validate(txtTableName, !string.IsNullOrEmpty(txtTableName.Text), R.ErrorAzureMissingTableName))
                return;
            if (!Validate(txtPartitionKey, !string.IsNullOrEmpty(txtPartitionKey.Text), R.ErrorMissingPartitionKey))
                return;
            if (!Validate(txtRowKey, !string.IsNullOrEmpty(txtRowKey.Text), R.ErrorMissingRowKey))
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
        void DeleteEntityEditor_ActivityChanging( object sender, ActivityChangingEventArgs args )
        {
            AmlParam p = args.Parameters;
            p.Set( "TABLE", txtTableName.Text );
            p.Set( "PARTITIONKEY", txtPartitionKey.Text );
            p.Set( "ROWKEY", txtRowKey.Text );
            // The new keys are optional: a blank box writes no NEWPARTITIONKEY or NEWROWKEY entry,
            // while the three required keys are always written, even when empty.
            if (!string.IsNullOrEmpty(txtNewPartitionKey.Text))
            {
                p.Set( "NEWPARTITIONKEY", txtNewPartitionKey.Text );
            }
            if (!string.IsNullOrEmpty(txtNewRowKey.Text))
            {
                p.Set( "NEWROWKEY", txtNewRowKey.Text );
            }

            if (propertyGrid.Data.Count > 0)
            {
                foreach (Property prop in propertyGrid.Data)
                {
                    // A row needs both a name and a type to be saved; for example a row named
                    // "Price" with no type is dropped here and will not appear on the next
                    // first-time load.
                    if (!string.IsNullOrEmpty(prop.Name) && !string.IsNullOrEmpty(prop.Type)) {
                        p.AddObject(prop);
                    }
                }
            }

            sessionCtrl.Save( p );
        }

        /// <summary>
        /// Handles loading form fields to param args.
        /// </summary>
        /// <param name="sender">Object sending message.</param>
        /// <param name="args">Event args.</param>
        void DeleteEntityEditor_ActivityChanged( object sender, ActivityChangedEventArgs args )
        {
            AmlParam p = args.Parameters;
            txtTableName.Text = p.GetString( "TABLE" );
            txtPartitionKey.Text = p.GetString( "PARTITIONKEY" );
            txtRowKey.Text = p.GetString( "ROWKEY" );
            txtNewPartitionKey.Text = p.GetString( "NEWPARTITIONKEY" );
            txtNewRowKey.Text = p.GetString( "NEWROWKEY" );
            
            // When a previous activity exists, the grid keeps its current rows rather than having
            // the stored properties appended to them again.
            if (args.PreviousActivity == null)
            {
                //only load these fields the first time we edit.. don't reload from params once we've opened once
                foreach (Property prop in p.GetObjects<Property>() )
                {
                    propertyGrid.Data.Add( prop );
                }
            }
            sessionCtrl.Load(p);

            BlobExpander.IsExpanded = true;
        }

        #endregion

    }
}
