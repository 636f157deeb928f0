using System;
using System.Collections.Generic;
using System.Linq;
using BelveNex.Plugins.Crm.Actions;
using Microsoft.Xrm.Sdk.Client;

namespace BelveNex.Plugins.Crm.Core
{
    public class Utilities
    {
        /// <summary>
        /// The end of a step's description: the server a step connects to, or the session it uses.
        /// </summary>
        public static string GetSessionString(AmlParam p, ActionInfo action)
        {
            Provider kind = p.GetEnum<Provider>(Parameters.ParamProvider, Provider.Custom, false);
            if (kind == Provider.Custom)
                return string.Format(Resources.Plugins.Crm.R.ActivitySDDynamicsCrmServer, p.GetString(Parameters.ParamServer));
            return string.Format(Resources.Plugins.Crm.R.ActivitySDDynamicsCrmSession, action.GetSessionName(p));
        }

        /// <summary>
        /// The authentication types a server can ask for.
        /// </summary>
        public static IEnumerable<string> GetAuthTypes()
        {
            return Enum.GetNames(typeof(AuthenticationProviderType)).Where(name => name != AuthenticationProviderType.None.ToString());
        }

        /// <summary>
        /// The types an attribute's value can be given as, which the client converts to the
        /// server's values.
        /// </summary>
        public static IEnumerable<string> GetAttributeTypes()
        {
            return new[] { "string", "int", "decimal", "double", "money", "bool", "datetime", "optionset", "lookup", "guid" };
        }
    }
}

// Imported by three of the activities, which take nothing from it.
namespace BelveNex.Plugins.Crm.Core.Dynamics { }
