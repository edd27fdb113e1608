/*
 * Reports the object references of one entity that have an access error. Execute looks only at OR
 * list and OR property descriptors, reads each reference's access error, and adds one 2014 message
 * for each failing reference, carrying that reference's own message text. All other descriptor
 * kinds are ignored, and a null entity throws.
 */
namespace torneTec.SystemDesk.DomainRules.EntityFoundation
{
    using System;
    using torneTec.SystemDesk.DomainRules.EntityFoundation.Messages;
    using torneTec.SystemDesk.DomainRules.EntityFoundation.Properties;
    using torneTec.SystemDesk.Entities.EntityFoundation.Core;
    using torneTec.SystemDesk.Entities.EntityFoundation.EntityDescriptors;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
    using torneTec.SystemDesk.ValidationRulesBase.Messages;

    /// <summary>
    /// Validation rule implementation
    /// </summary>
    public class ValidationRuleAutosarReferences : ValidationRuleNormalBase
    {
        /// <summary>
        /// Initializes all relevant meta data for this validation rule.
        /// </summary>
        /// <param name="type">Type of the rule</param>
        /// <param name="ruleAttribute">Attribute of this rule</param>
        /// <param name="iIndex">Index of the rule</param>
        public override void Initialize(
            Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            base.Initialize(
                type, ruleAttribute, iIndex);

            this.RuleDescription = Resources.RuleDescriptionValidationRuleAutosarReferences;
        }

        /// <summary>
        /// Executes the validation rule with a given object instance.
        /// </summary>
        /// <param name="entity">Entity to validate</param>
        /// <returns>Result of the rule execution</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // Returned empty when no reference has an access error.
            ValidationRuleResult result = new ValidationRuleResult();

            if (entity != null)
            {
                foreach (IBaseDescriptor anyDescriptor in entity.Descriptors)
                {
                    // OR lists are tested before OR properties, so a descriptor with both flags is
                    // handled only as a list.
                    if (anyDescriptor.IsORListDescriptor)
                    {
                        IORListDescriptor orListDescriptor = (IORListDescriptor)anyDescriptor;

                        // Each entry is judged on its own, so a list with three broken references
                        // yields three messages.
                        foreach (ObjectReferenceState autosarReference in orListDescriptor.AUTOSARReferences)
                        {
                            // In a list, any state other than NO_ERROR is reported, including
                            // NOT_SET.
                            if (autosarReference.AccessError != ORTargetAccessErrorKind.NO_ERROR)
                            {
                                result.AddMessage(new ValidationRuleAutosarReferencesAndMultiplicitiesMessage2(RuleName, entity, orListDescriptor.PropertyName, autosarReference.MessageText));
                            }
                        }
                    }
                    else if (anyDescriptor.IsORPropertyDescriptor)
                    {
                        IORPropertyDescriptor oRPropertyDescriptor = (IORPropertyDescriptor)anyDescriptor;

                        // For a single reference NOT_SET is excluded as well, so an unset
                        // reference gives no message here, while every other error kind does.
                        if (oRPropertyDescriptor.AUTOSARReference.AccessError != ORTargetAccessErrorKind.NOT_SET &&
                            oRPropertyDescriptor.AUTOSARReference.AccessError != ORTargetAccessErrorKind.NO_ERROR)
                        {
                            result.AddMessage(new ValidationRuleAutosarReferencesAndMultiplicitiesMessage2(RuleName, entity, oRPropertyDescriptor.PropertyName, oRPropertyDescriptor.AUTOSARReference.MessageText));
                        }
                    }

                }
            }
            else
            {
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return result;
        }

    }
}
