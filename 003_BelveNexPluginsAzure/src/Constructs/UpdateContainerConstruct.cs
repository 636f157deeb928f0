/*
 * Holds the settings for one container update: whether to clear metadata, the new metadata,
 * whether and how to change public access, and whether to clear or replace access policies. The
 * properties only store and return their fields and do no validation.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Belvenex.Plugins.AzureStorage.Constructs;
using BelveNex.Plugins.Azure.Actions;

namespace BelveNex.Plugins.Azure.Constructs
{
  public class UpdateContainerConstruct
  {
    private bool clearMetaData;
    private NameValueCollection metaData;
    private bool updatePublicAccess;
    private ContainerPublicAccessType publicAccess;
    private bool clearPolicies;
    /// <summary>
    /// Stays null until Policies is set, and the setter keeps the caller's list instead of copying
    /// it.
    /// </summary>
    private List<Belvenex.Plugins.AzureStorage.Constructs.SharedAccessPolicyConstruct> policies;

    public bool ClearMetadata
    {
      set { clearMetaData = value; }
      get { return clearMetaData; }
    }

    public NameValueCollection MetaData
    {
      set { metaData = value; }
      get { return metaData; }
    }

    public bool UpdatePublicAccess
    {
      set { updatePublicAccess = value; }
      get { return updatePublicAccess; }
    }

    public ContainerPublicAccessType PublicAccess
    {
      set { publicAccess = value; }
      get { return publicAccess; }
    }

    public bool ClearPolicies
    {
      set { clearPolicies = value; }
      get { return clearPolicies; }
    }

    public List<Belvenex.Plugins.AzureStorage.Constructs.SharedAccessPolicyConstruct> Policies
    {
      set { policies = value; }
      get { return policies; }
    }

  }
}
