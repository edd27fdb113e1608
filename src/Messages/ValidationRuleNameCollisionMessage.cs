/*
 * Reports a name collision under code 2016, adding the ambiguous name after the base parameters,
 * with one message per duplicate name.
 */
namespace torneTec.SystemDesk.DomainRules.EntityFoundation.Messages
{
    using torneTec.SystemDesk.Entities.EntityFoundation.Core;

    internal class ValidationRuleNameCollisionMessage : DefaultErrorMessage
    {

        internal ValidationRuleNameCollisionMessage(string ruleName, IBaseElement entity, string ambiguousName) :
            base(2016, ruleName, entity)
        {
            AddParameter(ambiguousName);
        }
    }
}
