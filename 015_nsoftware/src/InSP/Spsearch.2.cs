namespace nsoftware.InSP
{
    #region IBLicenseProvider
    internal class SpsearchExtraValues : System.ComponentModel.LicenseProvider
    {
        public override System.ComponentModel.License GetLicense(System.ComponentModel.LicenseContext context, System.Type type, object instance, bool allowExceptions)
        {
            int i = 0;
            nsoftware.core.ibr30v license = null;
            string key;
            nsoftware.InSP.Spsearch c = null;
            if (null == context)
            {
                return null;
            }
            if (context.UsageMode == System.ComponentModel.LicenseUsageMode.Runtime)
            {
                key = context.GetSavedLicenseKey(type, null);
                if (key != null)
                {
                    license = new nsoftware.core.ibr30v(System.Text.Encoding.Default.GetBytes(key + "\0"));
                    c = (Spsearch)instance;
                    c.RuntimeLicense = key;
                }
                if (license != null)
                {
                    return license;
                }
            }
            if (license == null)
            {
                key = null;
                try
                {
                    key = nsoftware.core.ibr30gi.a(14, type, ref i);
                }
                catch (System.Exception)
                {
                }
                if (key != null)
                {
                    context.SetSavedLicenseKey(type, key);
                }
            }
            return new nsoftware.core.ibr30v(null);
        }
    }
    #endregion

    #region IBAboutTypeEditor
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public class AboutSpsearchTypeEditor : nsoftware.core.ibr30de
    {
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            return a(14, context, provider, value);
        }
    }
    #endregion

    #region event classes
    #region SpsiteColumnEventArgs
    /// <summary>Arguments for the <see cref="Spsearch.OnSiteColumn">Spsearch.OnSiteColumn</see> event.</summary>
    public class SpsiteColumnEventArgs : System.EventArgs
    {
        internal string _ColumnType = null;
        /// <summary>The type of the column.</summary>
        public string ColumnType
        {
            get
            {
                return _ColumnType;
            }
        }

        internal string _Name = null;
        /// <summary>The name of the column.</summary>
        public string Name
        {
            get
            {
                return _Name;
            }
        }

        internal string _DisplayName = null;
        /// <summary>The human-readable name of the column.</summary>
        public string DisplayName
        {
            get
            {
                return _DisplayName;
            }
        }

        internal bool _IsRequired = false;
        /// <summary>Whether values are required in the column.</summary>
        public bool IsRequired
        {
            get
            {
                return _IsRequired;
            }
        }

        internal string _ColumnName = null;
        /// <summary>The internal column name for this column.</summary>
        public string ColumnName
        {
            get
            {
                return _ColumnName;
            }
        }

    }
    #endregion

    #region SpsiteContentTypeEventArgs
    /// <summary>Arguments for the <see cref="Spsearch.OnSiteContentType">Spsearch.OnSiteContentType</see> event.</summary>
    public class SpsiteContentTypeEventArgs : System.EventArgs
    {
        internal string _Id = null;
        /// <summary>The id of the type.</summary>
        public string Id
        {
            get
            {
                return _Id;
            }
        }

        internal string _Name = null;
        /// <summary>The name of the type.</summary>
        public string Name
        {
            get
            {
                return _Name;
            }
        }

        internal string _Group = null;
        /// <summary>The group this type belongs to.</summary>
        public string Group
        {
            get
            {
                return _Group;
            }
        }

        internal string _Description = null;
        /// <summary>A human-readable description of the type.</summary>
        public string Description
        {
            get
            {
                return _Description;
            }
        }

        internal string _Version = null;
        public string Version
        {
            get
            {
                return _Version;
            }
        }

    }
    #endregion

    #region SpsiteDocumentLibraryEventArgs
    /// <summary>Arguments for the <see cref="Spsearch.OnSiteDocumentLibrary">Spsearch.OnSiteDocumentLibrary</see> event.</summary>
    public class SpsiteDocumentLibraryEventArgs : System.EventArgs
    {
        internal string _Title = null;
        /// <summary>The human-readable name of the list.</summary>
        public string Title
        {
            get
            {
                return _Title;
            }
        }

        internal string _Description = null;
        /// <summary>The user-supplied description of the library.</summary>
        public string Description
        {
            get
            {
                return _Description;
            }
        }

        internal string _Created = null;
        /// <summary>The date the library was created.</summary>
        public string Created
        {
            get
            {
                return _Created;
            }
        }

        internal string _Modified = null;
        /// <summary>The date the library was modified.</summary>
        public string Modified
        {
            get
            {
                return _Modified;
            }
        }

        internal int _ItemCount = 0;
        /// <summary>The number of items in the library.</summary>
        public int ItemCount
        {
            get
            {
                return _ItemCount;
            }
        }

    }
    #endregion

    #region SpsiteErrorEventArgs
    /// <summary>Arguments for the <see cref="Spsearch.OnSiteError">Spsearch.OnSiteError</see> event.</summary>
    public class SpsiteErrorEventArgs : System.EventArgs
    {
        internal int _ErrorCode = 0;
        /// <summary>The error code.</summary>
        public int ErrorCode
        {
            get
            {
                return _ErrorCode;
            }
        }

        internal string _Description = null;
        /// <summary>The description of the error.</summary>
        public string Description
        {
            get
            {
                return _Description;
            }
        }

    }
    #endregion

    #region SpsiteListEventArgs 
    /// <summary>Arguments for the <see cref="Spsearch.OnSiteList">Spsearch.OnSiteList</see> event.</summary>
    public class SpsiteListEventArgs : System.EventArgs
    {
        internal string _Id = null;
        /// <summary>The GUID-based id of the list.</summary>
        public string Id
        {
            get
            {
                return _Id;
            }
        }

        internal int _ListType = 0;
        /// <summary>The type of the list.</summary>
        public int ListType
        {
            get
            {
                return _ListType;
            }
        }

        internal int _ListBaseType = 0;
        /// <summary>The base type of the list.</summary>
        public int ListBaseType
        {
            get
            {
                return _ListBaseType;
            }
        }

        internal string _Title = null;
        /// <summary>The human-readable name of the list.</summary>
        public string Title
        {
            get
            {
                return _Title;
            }
        }

        internal string _Description = null;
        /// <summary>The user-supplied description of the list.</summary>
        public string Description
        {
            get
            {
                return _Description;
            }
        }

        internal string _Created = null;
        /// <summary>The date the list was created.</summary>
        public string Created
        {
            get
            {
                return _Created;
            }
        }

        internal string _Modified = null;
        /// <summary>The date the list was modified.</summary>
        public string Modified
        {
            get
            {
                return _Modified;
            }
        }

        internal int _ItemCount = 0;
        /// <summary>The number of items in the list.</summary>
        public int ItemCount
        {
            get
            {
                return _ItemCount;
            }
        }

        internal string _ViewURL = null;
        /// <summary>The URL to view this list in the web interface.</summary>
        public string ViewURL
        {
            get
            {
                return _ViewURL;
            }
        }

    }
    #endregion

    #region SpsiteSSLServerAuthenticationEventArgs 
    /// <summary>Arguments for the <see cref="Spsearch.OnSiteSSLServerAuthentication">Spsearch.OnSiteSSLServerAuthentication</see> event.</summary>
    public class SpsiteSSLServerAuthenticationEventArgs : System.EventArgs
    {
        internal byte[] _CertEncodedB = null;
        /// <summary>The Server Certificate (PEM/base64 encoded).</summary>
        public byte[] CertEncodedB
        {
            get
            {
                return _CertEncodedB;
            }
        }
        /// <summary>The Server Certificate (PEM/base64 encoded).</summary>
        public string CertEncoded
        {
            get
            {
                return nsoftware.core.j2cs.ibr30d.a(_CertEncodedB);
            }
        }

        internal string _CertSubject = null;
        /// <summary>The Server Certificate subject.</summary>
        public string CertSubject
        {
            get
            {
                return _CertSubject;
            }
        }

        internal string _CertIssuer = null;
        /// <summary>The Server Certificate issuer.</summary>
        public string CertIssuer
        {
            get
            {
                return _CertIssuer;
            }
        }

        internal string _Status = null;
        /// <summary>The status of the certificate validation.</summary>
        public string Status
        {
            get
            {
                return _Status;
            }
        }

        internal bool _Accept = false;
        /// <summary>Whether or not to accept the Server certificate.</summary>
        public bool Accept
        {
            get
            {
                return _Accept;
            }
            set
            {
                _Accept = value;
            }
        }

    }
    #endregion

    #region SpsiteSSLStatusEventArgs 
    /// <summary>Arguments for the <see cref="Spsearch.OnSiteSSLStatus">Spsearch.OnSiteSSLStatus</see> event.</summary>
    public class SpsiteSSLStatusEventArgs : System.EventArgs
    {
        internal string _Message = null;
        /// <summary>The text of the status message.</summary>
        public string Message
        {
            get
            {
                return _Message;
            }
        }

    }
    #endregion

    #region SpsiteSubSiteEventArgs
    /// <summary>Arguments for the <see cref="Spsearch.OnSiteSubSite">Spsearch.OnSiteSubSite</see> event.</summary>
    public class SpsiteSubSiteEventArgs : System.EventArgs
    {
        internal string _Title = null;
        /// <summary>The title of the site.</summary>
        public string Title
        {
            get
            {
                return _Title;
            }
        }

        internal string _URL = null;
        /// <summary>The URL of the sub-site.</summary>
        public string URL
        {
            get
            {
                return _URL;
            }
        }

    }
    #endregion

    #region SpsiteTemplateEventArgs
    /// <summary>Arguments for the <see cref="Spsearch.OnSiteTemplate">Spsearch.OnSiteTemplate</see> event.</summary>
    public class SpsiteTemplateEventArgs : System.EventArgs
    {
        internal string _Name = null;
        /// <summary>The name of the site template.</summary>
        public string Name
        {
            get
            {
                return _Name;
            }
        }

        internal string _DisplayName = null;
        /// <summary>The human-readable name for the site template.</summary>
        public string DisplayName
        {
            get
            {
                return _DisplayName;
            }
        }

        internal string _TemplateId = null;
        /// <summary>The template Id for this site.</summary>
        public string TemplateId
        {
            get
            {
                return _TemplateId;
            }
        }

        internal string _Description = null;
        /// <summary>The human-readable description of the site template.</summary>
        public string Description
        {
            get
            {
                return _Description;
            }
        }

    }
    #endregion

    #endregion
}
