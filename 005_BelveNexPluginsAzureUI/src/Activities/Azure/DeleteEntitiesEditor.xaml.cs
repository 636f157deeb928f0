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
    /// Dialog for delete entities activities.
    /// </summary>
    [ActivityPresentation( Presents = typeof( DeleteEntitiesActivity ) )]
    public partial class DeleteEntitiesEditor
    {
        #region CONSTRUCTORS
        /// <summary>
        /// Default constructor.
        /// </summary>
        public DeleteEntitiesEditor()
        {
            InitializeComponent();

            ActivityChanged += DeleteEntitiesEditor_ActivityChanged;
            ActivityChanging += DeleteEntitiesEditor_ActivityChanging;
            ActivityValidating += DeleteEntitiesEditor_ActivityValidating;
        }
        #endregion

        #region EVENT HANDLERS

        /// <summary>
        /// Handles validation.
        /// </summary>
        /// <param name="sender">Object sending message.</param>
        /// <param name="args">Event args.</param>
        private void DeleteEntitiesEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;

            if (!Validate(txtTableName, !string.IsNullOrEmpty(txtTableName.Text), R.ErrorAzureMissingTableName))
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
        void DeleteEntitiesEditor_ActivityChanging( object sender, ActivityChangingEventArgs args )
        {
            AmlParam p = args.Parameters;
            p.Set( "TABLE", txtTableName.Text );
            if (!string.IsNullOrEmpty( txtQuery.Text ))
                p.Set( "QUERY", txtQuery.Text );

            sessionCtrl.Save( p );

        }

        /// <summary>
        /// Handles loading form fields to param args.
        /// </summary>
        /// <param name="sender">Object sending message.</param>
        /// <param name="args">Event args.</param>
        void DeleteEntitiesEditor_ActivityChanged( object sender, ActivityChangedEventArgs args )
        {
            AmlParam p = args.Parameters;
            txtTableName.Text = p.GetString( "TABLE" );
            txtQuery.Text = p.GetString( "QUERY" );

            sessionCtrl.Load( p );

            BlobExpander.IsExpanded = true;
        }

        #endregion
    }
}
