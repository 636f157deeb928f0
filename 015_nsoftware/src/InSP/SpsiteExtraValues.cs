/*
 * A .NET LicenseProvider for Spsite. At runtime it reads a license key saved in the
 * LicenseContext, wraps it in an ibr30v and copies the string onto the Spsite instance. If there
 * is no saved key, it asks ibr30gi.a for one and saves any result back into the context.
 */
using System;
using System.ComponentModel;
using System.Text;
using nsoftware.core;

namespace nsoftware.InSP
{
    internal class SpsiteExtraValues : System.ComponentModel.LicenseProvider
    {
        public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context,
                                                                 Type type, object instance,
                                                                 bool allowExceptions)
        {
            int __dummyScope = 0;
            nsoftware.core.ibr30v key = null;
            string serializedKey;
            nsoftware.InSP.Spsite sInSP;
            // With no context there is nothing to read or save, so no license is returned.
            if ((context == null))
                return null;
            if ((context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime))
            {
                serializedKey = context.GetSavedLicenseKey(type, null);
                if ((serializedKey != null))
                {
                    // The saved string gets a trailing NUL before Encoding.Default turns it into
                    // bytes.
                    key = new ibr30v(Encoding.Default.GetBytes(serializedKey + "\0"));
                    // A non-Spsite instance throws InvalidCastException here, and a null instance
                    // throws at the next line.
                    sInSP = (Spsite)instance;
                    sInSP.RuntimeLicense = serializedKey;
                }
                if ((key != null))
                    return key;
            }
            if ((key == null))
            {
                serializedKey = null;
                try
                {
                    // Any exception is swallowed, which leaves serializedKey null so nothing is
                    // saved.
                    serializedKey = ibr30gi.a(12, type, ref __dummyScope);
                }
                catch (Exception)
                {
                }
                if ((serializedKey != null))
                    context.SetSavedLicenseKey(type, serializedKey);
            }
            // This is reached in design mode, or at runtime with no saved key, whether or not a
            // key was just saved.
            return new nsoftware.core.ibr30v(null);
        }
    }
}
