/*
 * Supplies licenses for Spadmin. At runtime a saved license key becomes the returned ibr30v and is
 * copied to the control's RuntimeLicense; otherwise a key is looked up with ibr30gi.a and stored
 * in the context. A null context yields null.
 */
using nsoftware.core;
using nsoftware.core.j2cs;

using System;
using System.Text;
using System.ComponentModel;
using System.Runtime.InteropServices;

#pragma warning disable CS1591

namespace nsoftware.InSP {
    internal class SpadminExtraValues : LicenseProvider {
        public override License GetLicense(LicenseContext context, Type type, Object instance, bool allowExceptions) {
            int e = 0;

            ibr30v license = null;

            if (context != null) {
                if (context.UsageMode == LicenseUsageMode.Runtime) {
                    String savedLicenseKey = context.GetSavedLicenseKey(type, null);
                    if (savedLicenseKey != null) {
                        // The key is encoded with the system default encoding, with a trailing NUL
                        // character appended.
                        license = new ibr30v(System.Text.Encoding.Default.GetBytes(savedLicenseKey + (char) 0)); 
                        // Assumes instance is a Spadmin; any other type throws
                        // InvalidCastException.
                        Spadmin control = (Spadmin) instance;
                        control.RuntimeLicense = savedLicenseKey;
                    }

                    if (license != null)
                        return license;
                }

                if (license == null) {
                    String key = null;
                    try {
                        // Lookup failures are swallowed, leaving key null so nothing is saved.
                        key = ibr30gi.a( 13 , type, ref e);
                    } catch (Exception) {
                    }
                    if (key != null) {
                        context.SetSavedLicenseKey(type, key);
                    }
                }
                // Reached outside runtime or with no saved key; the result is built from null even
                // when a key was found.
                return new ibr30v(null);
            }

            return null;
        }
    }

    [ComVisible(false)]
	public class AboutSpadminTypeEditor : ibr30de{
		public override Object EditValue(ITypeDescriptorContext context, 
			System.IServiceProvider provider, 
			Object value) {

            return a( 13 , context, provider, value);
		}
	}
}
