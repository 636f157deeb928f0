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
    /// Dialog for clear queue activities.
    /// </summary>
    [ActivityPresentation( Presents=typeof( ClearQueueActivity ) )]
    public partial class ClearQueueEditor
    {
        #region CONSTRUCTORS
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ClearQueueEditor()
        {
            InitializeComponent();

            ActivityChanged += ClearQueueEditor_ActivityChanged;
            ActivityChanging += ClearQueueEditor_ActivityChanging;
            ActivityValidating += ClearQueueEditor_ActivityValidating;
        }
        #endregion

        #region EVENT HANDLERS
        /// <summary>
        /// Handles validation.
        /// </summary>
        /// <param name="sender">Object sending message.</param>
        /// <param name="args">Event args.</param>
        private void ClearQueueEditor_ActivityValidating(object sender, ActivityValidateEventArgs args)
        {
            args.IsValid = false;

            if (!Validate(txtQueueName, !string.IsNullOrEmpty(txtQueueName.Text), R.ErrorAzureMissingQueueName))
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
        void ClearQueueEditor_ActivityChanging( object sender, ActivityChangingEventArgs args )
        {
            AmlParam p = args.Parameters;
            p.Set( "QUEUE", txtQueueName.Text );
            sessionCtrl.Save( p );

        }

        /// <summary>
        /// Handles loading form fields to param args.
        /// </summary>
        /// <param name="sender">Object sending message.</param>
        /// <param name="args">Event args.</param>
        void ClearQueueEditor_ActivityChanged( object sender, ActivityChangedEventArgs args )
        {
            AmlParam p = args.Parameters;
            txtQueueName.Text = p.GetString( "QUEUE" );
            sessionCtrl.Load( p );

            BlobExpander.IsExpanded = true;
        }
        #endregion
    }
}
