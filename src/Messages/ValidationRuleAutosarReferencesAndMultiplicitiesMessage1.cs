/*
 * Reports a count outside its allowed range under code 2013, adding the property name, minimum,
 * maximum and current count after the base parameters, with each number formatted in the invariant
 * culture.
 */
namespace torneTec.SystemDesk.DomainRules.EntityFoundation.Messages
{
    using System.Globalization;
    using torneTec.SystemDesk.Entities.EntityFoundation.Core;

    internal class ValidationRuleAutosarReferencesAndMultiplicitiesMessage1 : DefaultErrorMessage
    {
        internal ValidationRuleAutosarReferencesAndMultiplicitiesMessage1(string ruleName, IBaseElement entity, string propertyName, byte minCount, byte maxCount, int currentCount):
            base(2013, ruleName, entity)
        {
            AddParameter(propertyName);
            AddParameter(minCount.ToString(CultureInfo.InvariantCulture));
            // A maximum of 255 is shown as "*" instead of a number, so max 3 prints "3" but max
            // 255 prints "*".
            AddParameter(maxCount == byte.MaxValue ? "*" : maxCount.ToString(CultureInfo.InvariantCulture));
            AddParameter(currentCount.ToString(CultureInfo.InvariantCulture));
        }
    }
}
