/*
 * Read-only Java label whose text is its accessible name, also published as a Text property and
 * checked during rule filtering.
 */
using System.Collections.Generic;
using BelveNex.Resources.Accessibility;

namespace BelveNex.Accessibility.Java
{
    internal class JALabel : JANode, IReadOnlyText
    {
        private const string TextProperty = "Text";

        public JALabel(JAWindow window, int vmId, long context)
            : base(window, vmId, context)
        {
        }

        public string Text
        {
            get
            {
                return Info.name;
            }
        }

        protected override void PopulateProperties(List<AccessibleProperty> propertyList)
        {
            // add base properties
            base.PopulateProperties(propertyList);

            propertyList.Add(new AccessibleProperty(TextProperty, Text, true));
        }

        /// <summary>
        /// Base rules are checked first. Each rule named Text must match the accessible name or the
        /// node is rejected, and matched rules are removed; iterating from the end means a removal
        /// does not skip entries.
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
            get { return R.Label; }
        }
    }
}
