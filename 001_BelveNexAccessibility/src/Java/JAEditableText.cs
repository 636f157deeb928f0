/*
 * Editable Java text node that reads its full content through the text API, writes it with
 * setTextContents, and exposes it as a matchable Text property.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BelveNex.Resources.Accessibility;

namespace BelveNex.Accessibility.Java
{
    internal class JAEditableText : JANode, IEditableText
    {
        private const string TextProperty = "Text";

        public JAEditableText(JAWindow window, int vmId, long context)
            : base(window, vmId, context)
        {
        }

        public string Text
        {
            // Reads charCount, then fetches the inclusive range 0 to charCount-1 into a buffer one
            // character larger. For "abc\n", charCount is 4, range 0..3 is read and one trailing
            // newline is dropped, giving "abc". Empty text skips the range call and returns an
            // empty string. A failing bridge call throws AccessibilityException.
            get
            {
                API.AccessibleTextInfo info;
                if (!API.getAccessibleTextInfo(VmId, Context, out info, 0, 0)) throw new AccessibilityException("Error getting accessible text information");
                var buffer = new StringBuilder(info.charCount + 1);
                if (info.charCount > 0 && !API.getAccessibleTextRange(VmId, Context, 0, info.charCount - 1, buffer, (short)buffer.Capacity)) throw new AccessibilityException("Error getting accessible text");
                var text = buffer.ToString();
                if (!String.IsNullOrEmpty(text) && text.EndsWith("\n")) return text.Substring(0, text.Length - 1);
                return text;
            }
            set
            {
                if (!API.setTextContents(VmId, Context, value)) throw new AccessibilityException("Error setting text");
            }
        }

        protected override void PopulateProperties(List<AccessibleProperty> propertyList)
        {
            // add base properties
            base.PopulateProperties(propertyList);

            propertyList.Add(new AccessibleProperty(TextProperty, Text, true));
        }

        /// <summary>
        /// Applies the base rules first, then tests each rule named Text against the current text.
        /// Any mismatch rejects the node, and each matched rule is removed; walking backwards keeps
        /// those removals from shifting unvisited rules.
        /// </summary>
        protected override bool WinnowMatchRules(List<PropertyMatchRule> rules)
        {
            // apply base rules
            if (!base.WinnowMatchRules(rules)) return false;

            // disambiguate match rules
            for (int i = rules.Count - 1; i >= 0; i--)
            {
                var rule = rules[i];
                switch (rule.Name)
                {
                    // match the text
                    case TextProperty:
                        if (!rule.IsMatch(Text)) return false;
                        break;

                    default:
                        continue;
                }

                // successful match, remove this rule from the list
                rules.Remove(rule);
            }

            return true;
        }

        public override string Description
        {
            get { return R.EditableText; }
        }
    }
}
