/*
 * Describes one field of a record type, as returned in lists by CrmClient.GetAllMetadatas: its
 * name, description, type, a selection flag, a value, allowed values and extra metadata pairs.
 */
using System;
using System.Collections.Generic;

namespace BelveNex.Plugins.Crm.Constructs
{
    public class ItemConstruct
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string description;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        private string type;

        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        private bool selected;

        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }
        private string value;

        public string Value
        {
            get { return value; }
            // this.value targets the field, because a plain value here is the setter argument.
            set { this.value = value; }
        }
        /// <summary>
        /// PossibleValues and Metadata both start as null, so callers must check them before use.
        /// </summary>
        private List<string> possibleValues;

        public List<string> PossibleValues
        {
            get { return possibleValues; }
            set { possibleValues = value; }
        }
        private Dictionary<string, string> metadata;

        public Dictionary<string, string> Metadata
        {
            get { return metadata; }
            set { metadata = value; }
        }
    }
}
