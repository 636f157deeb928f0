/*
 * Supplies the Action Editor look of the Azure storage action: a fixed display order for its
 * activities and its icons at three sizes. The host calls the comparison override with pairs of
 * activities, and each is ranked by where its runtime type sits in the static type list. That list
 * is read-only shared state, so adding a new activity type to the list is what places it in the
 * editor; the icon properties only hand back images from the resource class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using BelveNex.Plugins.Azure.Actions;
using BelveNex.Plugins.UI;
using BelveNex.Resources.Plugins.Azure;

namespace BelveNex.Plugins.Azure.UI.Actions
{
    using Activities = BelveNex.Plugins.Azure.Activities.Azure;

    // Determines the display order of activities in a given service action
    [ActionPresentation(Presents = typeof(AzureStorageAction))]
    public class AzureStorgePresentation : ActionPresentation
    {
        // This determines the display order of activities in the Action Editor.
        // For activities to be arranged nicely, all activities should be specified in this list.
        private static readonly Type[] ActivitySortOrder = new[]
        {
            typeof(Activities.CreateSessionActivity),
            typeof(Activities.EndSessionActivity),
            typeof(Activities.ListContainersActivity),
            typeof(Activities.CreateContainerActivity),
            typeof(Activities.UpdateContainerActivity),
            typeof(Activities.DeleteContainerActivity),
            typeof(Activities.GetContainerPermissionsActivity),
            typeof(Activities.ListBlobsActivity),
            typeof(Activities.UploadBlobActivity),
            typeof(Activities.DownloadBlobActivity),
            typeof(Activities.DeleteBlobActivity),
            typeof(Activities.CopyBlobActivity),
            typeof(Activities.RenameBlobActivity),
            typeof(Activities.SnapshotBlobActivity),
            typeof(Activities.SetBlobPropertiesActivity),
            typeof(Activities.GetSharedAccessSignatureActivity),
            typeof(Activities.ListQueuesActivity),
            typeof(Activities.CreateQueueActivity),
            typeof(Activities.DeleteQueueActivity),
            typeof(Activities.ClearQueueActivity),
            typeof(Activities.SetQueueMetaDataActivity),
            typeof(Activities.PeekMessagesActivity),
            typeof(Activities.PutMessageActivity),
            typeof(Activities.GetMessageActivity),
            typeof(Activities.GetAllMessagesActivity),
            typeof(Activities.DeleteMessageActivity),
            typeof(Activities.ListTablesActivity),
            typeof(Activities.CreateTableActivity),
            typeof(Activities.DeleteTableActivity),
            typeof(Activities.ListEntitiesActivity),
            typeof(Activities.InsertEntityActivity),
            typeof(Activities.UpdateEntityActivity),
            typeof(Activities.DeleteEntityActivity),
            typeof(Activities.DeleteEntitiesActivity),
            typeof(Activities.DownloadEntitiesActivity),
            typeof(Activities.UploadEntitiesActivity),
        };

        /// <summary>
        /// Used as a sort comparer over pairs of activities: a negative result puts x before y, a
        /// positive one puts y first, and zero leaves them level.
        /// </summary>
        protected override int CompareActivitiesForDisplay(ActivityInfo x, ActivityInfo y)
        {
            // Ranks by list position: CreateSessionActivity is at index 0 and
            // ListContainersActivity at 2, so 0.CompareTo(2) is negative and the session activity
            // shows first. A type missing from the list gets -1 from IndexOf, so it sorts ahead of
            // every listed type and ties with any other unlisted one.
            return Array.IndexOf(ActivitySortOrder, x.GetType()).
                CompareTo(Array.IndexOf(ActivitySortOrder, y.GetType()));
        }

        /// <summary>
        /// Small icon, returned straight from the resources with no caching here.
        /// </summary>
        public override Icon ActionIcon16
        {
            get
            {
                return R.AzureAzureStorgeIcon16;
            }
        }

        /// <summary>
        /// Medium-size counterpart of the 16-pixel icon, from the same resource class.
        /// </summary>
        public override Icon ActionIcon32
        {
            get
            {
                return R.AzureAzureStorgeIcon32;
            }
        }

        /// <summary>
        /// Largest of the three icon sizes, again read directly from the resources.
        /// </summary>
        public override Icon ActionIcon48
        {
            get
            {
                return R.AzureAzureStorgeIcon48;
            }
        }
    }
}
