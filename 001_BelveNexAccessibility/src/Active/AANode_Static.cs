using LegacyRole = BelveNex.Accessibility.Active.API.ROLE;

namespace BelveNex.Accessibility.Active
{
    internal partial class AANode
    {
        protected static AANode Create(AAWindow window, global::Accessibility.IAccessible iacc)
        {
            return Create(window, iacc, API.CHILDID_SELF);
        }

        protected static AANode Create(AAWindow window, global::Accessibility.IAccessible iacc, int childId)
        {
            if (iacc == null || childId < 0)
                return null;

            switch ((LegacyRole)iacc.get_accRole(childId))
            {
                case LegacyRole.SYSTEM_PUSHBUTTON:
                case LegacyRole.SYSTEM_SPINBUTTON:
                case LegacyRole.SYSTEM_BUTTONDROPDOWN:
                case LegacyRole.SYSTEM_BUTTONDROPDOWNGRID:
                case LegacyRole.SYSTEM_SPLITBUTTON:
                case LegacyRole.SYSTEM_OUTLINEBUTTON:
                    return new AAButton(window, iacc, childId);

                case LegacyRole.SYSTEM_CHECKBUTTON:
                    return new AACheckBox(window, iacc, childId);

                case LegacyRole.SYSTEM_RADIOBUTTON:
                    return new AARadioButton(window, iacc, childId);

                case LegacyRole.SYSTEM_COMBOBOX:
                    return new AAComboBox(window, iacc, childId);

                case LegacyRole.SYSTEM_STATICTEXT:
                    return new AALabel(window, iacc, childId);

                case LegacyRole.SYSTEM_TEXT:
                    return new AAEditableText(window, iacc, childId);

                case LegacyRole.SYSTEM_LIST:
                    return new AAListView(window, iacc, childId);

                case LegacyRole.SYSTEM_LISTITEM:
                    return new AAListItem(window, iacc, childId);

                case LegacyRole.SYSTEM_OUTLINE:
                    return new AATreeView(window, iacc, childId);

                case LegacyRole.SYSTEM_OUTLINEITEM:
                    return new AATreeItem(window, iacc, childId);

                case LegacyRole.SYSTEM_TITLEBAR:
                    return new AATitleBar(window, iacc, childId);

                case LegacyRole.SYSTEM_PROPERTYPAGE:
                    return new AAPropertyPage(window, iacc, childId);

                case LegacyRole.SYSTEM_MENUITEM:
                    return new AAMenuItem(window, iacc, childId);

                case LegacyRole.SYSTEM_COLUMNHEADER:
                    return new AAColumnHeader(window, iacc, childId);

                case LegacyRole.SYSTEM_PAGETAB:
                    return new AAPageTab(window, iacc, childId);

                case LegacyRole.SYSTEM_LINK:
                    return new AALink(window, iacc, childId);

                case LegacyRole.SYSTEM_IPADDRESS:
                    return new AAIpAddress(window, iacc, childId);

                default:
                    return new AANode(window, iacc, childId);
            }
        }
    }
}
