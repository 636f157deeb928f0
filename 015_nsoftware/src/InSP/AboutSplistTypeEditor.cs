/*
 * Design-time editor for Splist.About: EditValue passes the context, provider and current value to
 * the inherited member a with code 11 and returns that result unchanged.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using Microsoft.Win32;
using System.Drawing.Design;

using nsoftware.core;

namespace nsoftware.InSP {
    #region Design

    [System.Runtime.InteropServices.ComVisible(false)]
    public class AboutSplistTypeEditor : ibr30de {

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            return a(11, context, provider, value);
        }
    }
    #endregion
}
