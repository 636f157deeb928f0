/*
 * Provides licensing and design-time support for the Spdocuments component, plus event argument
 * types for list attachments and list items. At runtime the license provider builds a license from
 * a saved key and copies that key onto the Spdocuments instance. Otherwise it tries to obtain a
 * key, saves it in the license context, and returns a license built from null.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

using nsoftware.core;

namespace nsoftware.InSP
{
    internal class SpdocumentsExtraValues : LicenseProvider
    {
        public override License GetLicense(LicenseContext context,
                Type type, object instance, bool allowExceptions)
        {
            int i = 0;
            License lic = null;

            // With no context, null is returned instead of a license.
            if (null == context)
            {
                return null;
            }

            if (context.UsageMode == LicenseUsageMode.Runtime)
            {
                String key = context.GetSavedLicenseKey(type, (Assembly)null);
                if (key != null)
                {
                    // The key is encoded with the platform default encoding and ends with an
                    // appended zero byte. The instance must be a Spdocuments, or the cast throws.
                    lic = new ibr30v(Encoding.Default.GetBytes(key + "\x0"));
                    ((Spdocuments)instance).RuntimeLicense = key;
                }
                if (lic != null)
                {
                    return lic;
                }
            }

            if (null == lic)
            {
                String key = null;
                // Any exception here is swallowed, which leaves key null, so nothing is saved.
                try
                {
                    key = ibr30gi.a(10, type, ref i);
                }
                catch (Exception)
                {
                }
                if (key != null)
                {
                    context.SetSavedLicenseKey(type, key);
                }
            }

            // Design-time calls, and runtime calls with no saved key, reach this line.
            return new ibr30v(null);
        }
    }
    
    [ComVisible(false)]
    public class AboutSpdocumentsTypeEditor : ibr30de
    {
        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value) 
        { 
            return a(10,context,provider,value);
        }
    }
    
    public class SplistAttachmentEventArgs : EventArgs
    {
        public String URL { get {return _URL;} }
        /// <summary>
        /// Only code in this assembly can set this field. Handlers read it through the read-only
        /// property.
        /// </summary>
        internal String _URL = null;

    }


    public class SplistItemEventArgs : EventArgs
    {
        public int ItemIndex { get {return _ItemIndex;} }
        internal int _ItemIndex = 0;
        public String ItemId { get {return _ItemId;} }
        internal String _ItemId = null;
        public String Title { get {return _Title;} }
        internal String _Title = null;
        public String Created { get {return _Created;} }
        internal String _Created = null;
    }


}
