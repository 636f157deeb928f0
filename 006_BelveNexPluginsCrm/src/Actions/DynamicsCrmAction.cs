using BelveNex.Plugins;
using System.Collections.Generic;
using R = BelveNex.Resources.Plugins.Crm.R;

namespace BelveNex.Plugins.Crm.Actions
{
    [Action(Tag = "amdynamicscrm", DefaultActivity = typeof(BelveNex.Plugins.Crm.Activities.DynamicsCrm.ListEntityActivity))]
    [ActionMetadata(ResourceClass = typeof(R), HelpId = 0, TitleResource = "ActionTitleDynamicsCrm",
    DescriptionResource = "ActionDescriptionDynamicsCrm", KeywordsResource = "ActionKeywordsDynamicsCrm",
    LicenseNeeded = LicenseType.Standard)]
    public class DynamicsCrmAction : ActionInfo
    {
        /// <summary>
        /// Passphrase used to encrypt this action's protected parameters.
        /// </summary>
        public override string CryptPassphrase
        {
            get { return "<crypt-passphrase>"; }
        }

        /// <summary>
        /// Adds additional exceptions this action declares.
        /// </summary>
        /// <param name="exceptions">Exception list to declare exceptions to.</param>
        public override void DeclareExceptions(IList<BelveNexException> exceptions)
        {
            base.DeclareExceptions(exceptions);
            exceptions.Add(new ActionNotSupportedException());
            exceptions.Add(new MissingRequiredParameterException());
            exceptions.Add(new VariableNotFoundException());
            exceptions.Add(new VariableUpdateException());
            exceptions.Add(new SessionInUseException());
            exceptions.Add(new SessionNotFoundException());
            exceptions.Add(new DatasetPopulationException());
            exceptions.Add(new SyntaxException());

            exceptions.Add(new ActivityException(CrmErrors.FileNotExist, R.ErrorFileNotExist));
            exceptions.Add(new ActivityException(CrmErrors.FileAlreadyExist, R.ErrorFileAlreadyExist));
            exceptions.Add(new ActivityException(CrmErrors.DestinationAttachmentAlreadyExist, R.ErrorFileAlreadyExist));
            exceptions.Add(new ActivityException(CrmErrors.TimeOut, R.ErrorTimeOut));
            exceptions.Add(new ActivityException(CrmErrors.AutoDiscoveryFailed, R.ErrorAutoDiscoveryFailed));
            exceptions.Add(new ActivityException(CrmErrors.CrmFailed, R.ErrorCrmFailed));
        }
    }
}
