/*
 * Carries error details as plain settable text, with no checks, defaults or links between the
 * properties.
 */
namespace BelveNex.Plugins.Crm.Runtime
{
    public class ErrorArgs
    {
        public string Activity
        {
            set;get;
        }
        public string Title
        {
             set;get;
        }
        public string Group
        {
             set;get;
        }
        public string Url
        {
            set;get;
        }

        /// <summary>
        /// Like the other properties, Role stays null until a caller assigns it.
        /// </summary>
        public string Role
        {
            set;get;
        }
        
    }
}
