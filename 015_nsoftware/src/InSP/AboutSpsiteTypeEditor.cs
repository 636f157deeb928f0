/*
 * Supplies a design-time type editor. EditValue passes the descriptor context, service provider
 * and current value to the inherited a method, along with the constant 12, and returns its result
 * unchanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using nsoftware.core;

namespace nsoftware.InSP
{
    [ComVisible(false)]
    public class AboutSpsiteTypeEditor : nsoftware.core.ibr30de
    {
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context,
                                         System.IServiceProvider provider, object value)
        {
            return a(12, context, provider, value);
        }
    }
}
