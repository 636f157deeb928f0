/*
 * License provider named on Spsearch. GetLicense returns null for a null context. At runtime with
 * a saved key, it returns an ibr30v built from the key's Encoding.Default bytes plus a trailing
 * NUL and copies the key into the Spsearch instance's RuntimeLicense. Otherwise it asks
 * ibr30gi.a(11, ...) for a key, saves a non-null result in the context, and returns an ibr30v
 * built from null.
 */
using System;
using System.ComponentModel;

using nsoftware.core;

namespace nsoftware.InSP {

    #region Design

    class SpsearchExtraValues : LicenseProvider {

        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {		
            int status = 0;
            ibr30v l = null;
            if (context == null) {
                return null;
            }

            if (context.UsageMode == LicenseUsageMode.Runtime) {
                string key = context.GetSavedLicenseKey(type, null);
                if (key != null) {
                    l = new ibr30v(System.Text.Encoding.Default.GetBytes(key + "\0"));
                    Spsearch com = (Spsearch) instance;	
                    com.RuntimeLicense = key;
                }
                if (l != null) return l;
            }

            if (l == null) {
                string s = null;
                try {
                    s = ibr30gi.a(11, type, ref status);
                } catch (Exception exception) {
				}

                if (s != null)
                    context.SetSavedLicenseKey(type, s);
            }

            return new ibr30v(null);
        }

    }

    #endregion
}
