/*
 * Carries one record field as three strings (logical name, type and value), the element type of
 * the lists passed to CrmClient.Create and Update.
 */
using System;

namespace BelveNex.Plugins.Crm.Constructs
{
    public class AttributeConstruct
    {
        private string logicalName;

        public string LogicalName
        {
            get { return logicalName; }
            set { logicalName = value; }
        }
        private string type;

        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        private string value;

        public string Value
        {
            get { return value; }
            // this.value reaches the field, because a plain value inside a setter means the
            // setter's argument.
            set { this.value = value; }
        }
    }
}
