/*
 * Reports a reference that failed to resolve under code 2014, adding the property name and the
 * reference's own message text after the base parameters.
 */
namespace torneTec.SystemDesk.DomainRules.EntityFoundation.Messages
{
    using torneTec.SystemDesk.Entities.EntityFoundation.Core;

    internal class ValidationRuleAutosarReferencesAndMultiplicitiesMessage2 : DefaultErrorMessage
    {
        internal ValidationRuleAutosarReferencesAndMultiplicitiesMessage2(string ruleName, IBaseElement entity, string propertyName, string errorMessage) :
            base(2014, ruleName, entity)
        {
            AddParameter(propertyName);
            AddParameter(errorMessage);
        }
    }
}
