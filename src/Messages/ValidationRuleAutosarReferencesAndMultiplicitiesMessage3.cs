/*
 * Reports a mandatory value that is missing or undefined under code 2015, adding only the property
 * name after the base parameters.
 */
namespace torneTec.SystemDesk.DomainRules.EntityFoundation.Messages
{
    using torneTec.SystemDesk.Entities.EntityFoundation.Core;

    internal class ValidationRuleAutosarReferencesAndMultiplicitiesMessage3 : DefaultErrorMessage
    {

        internal ValidationRuleAutosarReferencesAndMultiplicitiesMessage3(string ruleName, IBaseElement entity, string propertyName) :
            base(2015, ruleName, entity)
        {
            AddParameter(propertyName);
        }
    }
}
