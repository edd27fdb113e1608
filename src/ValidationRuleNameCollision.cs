namespace torneTec.SystemDesk.DomainRules.EntityFoundation
{
    using torneTec.SystemDesk.ValidationRulesBase;
    using System.Collections.Generic;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
    using torneTec.SystemDesk.ValidationRulesBase.Messages;
    using torneTec.SystemDesk.DomainRules.EntityFoundation.Messages;
    using torneTec.SystemDesk.DomainRules.EntityFoundation.Properties;
    using torneTec.SystemDesk.Entities.EntityFoundation.Core;

    /// <summary>
    /// Reports each child name that occurs more than once under the validated entity, one message
    /// per duplicate name.
    /// </summary>
    public class ValidationRuleNameCollision : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes all relevant meta data for this validation rule.
        /// </summary>
        /// <param name="type">Type of the rule</param>
        /// <param name="ruleAttribute">Attribute of this rule</param>
        /// <param name="iIndex">Index of the rule</param>
        public override void Initialize(
            System.Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(
                type, ruleAttribute, iIndex);

            this.RuleDescription = Resources.RuleDescriptionValidationRuleNameCollision;
        }

        /// <summary>
        /// Executes the validation rule with a given object instance.
        /// </summary>
        /// <param name="entity">Entity to validate</param>
        /// <returns>Result of the rule execution</returns>
        public override ValidationRuleResult Execute(
            IBaseElement entity)
        {
            ValidationRuleResult result = new ValidationRuleResult();

            if (entity != null)
            {
                // A null list means no duplicates were found and yields an empty result, the same
                // as an empty list.
                IList<string> duplicates = ValidationManager.GetDuplicateChildNames(entity.SdId);
                if (duplicates != null)
                {
                    foreach (string duplicate in duplicates)
                    {
                        result.AddMessage(new ValidationRuleNameCollisionMessage(RuleName, entity, duplicate));
                    }
                }
            }
            else
            {
                // A null entity is treated as an internal error rather than a passing result, so
                // callers must always pass an element.
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return result;
        }
    }
}
