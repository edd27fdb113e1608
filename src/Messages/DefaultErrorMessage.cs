/*
 * Builds an error message about one entity with fixed module numbers, the given code and Error
 * severity, then adds a link to the entity, the rule name and the entity's context name as
 * parameters.
 */
namespace torneTec.SystemDesk.DomainRules.EntityFoundation.Messages
{
    using torneTec.SystemDesk.DomainRules.EntityFoundation.Properties;
    using torneTec.SystemDesk.Entities.EntityFoundation.Core;

    internal class DefaultErrorMessage : torneTec.SystemDesk.Core.Messages.ErrorMessage
    {
        internal DefaultErrorMessage(int code, string ruleName, IBaseElement entity)
        {
            ModuleName = Resources.SystemDeskComponentName;
            MainModuleNumber = 101;
            SubModuleNumber = 120;
            MessageCode = code;
            Severity = torneTec.SystemDesk.Core.Severity.Error;

            string contextHeader, contextName, iconClassName;
            entity.GetMessageInfos(out contextHeader, out contextName, out iconClassName);

            this.AddLinkParameter(entity);

            // Subclasses add their own parameters after these two.
            AddParameter(ruleName);
            AddParameter(contextName);
        }
    }
}
