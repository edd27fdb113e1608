/*
 * Checks one entity against the occurrence limits and mandatory flags held in its descriptors.
 * Execute walks every descriptor, handles it by the first kind flag that is set, and either
 * compares a list's count with its minimum and maximum or checks that a mandatory value is
 * present. Each violation adds one message to a fresh result: count violations use the 2013
 * message, and missing or undefined mandatory values use the 2015 message. A null entity throws
 * instead of returning a result.
 */
namespace torneTec.SystemDesk.DomainRules.EntityFoundation
{
    using torneTec.SystemDesk.ValidationRulesBase;
    using System;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
    using torneTec.SystemDesk.ValidationRulesBase.Messages;
    using torneTec.SystemDesk.DomainRules.EntityFoundation.Messages;
    using torneTec.SystemDesk.DomainRules.EntityFoundation.Properties;
    using torneTec.SystemDesk.Entities.EntityFoundation.Core;
    using torneTec.SystemDesk.Entities.EntityFoundation.EntityDescriptors;

    public class ValidationRuleAutosarMultiplicities : ValidationRuleNormalBase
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

            this.RuleDescription = Resources.RuleDescriptionValidationRuleAutosarMultiplicities;
        }

        /// <summary>
        /// Executes the validation rule with a given object instance.
        /// </summary>
        /// <param name="entity">Entity to validate</param>
        /// <returns>Result of the rule execution</returns>
        public override ValidationRuleResult Execute(IBaseElement entity)
        {
            // Starts empty, and stays empty if no descriptor breaks its limits.
            ValidationRuleResult result = new ValidationRuleResult();

            if (entity != null)
            {
                foreach (IBaseDescriptor anyDescriptor in entity.Descriptors)
                {
                    // The branches are tested in this order and exclude each other, so a
                    // descriptor flagged as more than one kind is checked only by the first branch
                    // that matches.
                    if (anyDescriptor.IsListDescriptor)
                    {
                        IListDescriptor listDescriptor = (IListDescriptor)anyDescriptor;

                        int count = listDescriptor.Count;
                        // A maximum of 255 turns off the upper bound. For example, min 1, max 3,
                        // count 0 fails the lower bound; min 0, max 2, count 3 fails the upper
                        // bound; min 0, max 255, count 400 passes.
                        if (count < listDescriptor.MinOccurrence || (count > listDescriptor.MaxOccurrence && listDescriptor.MaxOccurrence != byte.MaxValue))
                        {
                            // One message per failing list, carrying its limits and its actual
                            // count.
                            result.AddMessage(new ValidationRuleAutosarReferencesAndMultiplicitiesMessage1(RuleName, entity, listDescriptor.PropertyName, listDescriptor.MinOccurrence, listDescriptor.MaxOccurrence, count));
                        }
                    }
                    else if (anyDescriptor.IsORListDescriptor)
                    {
                        IORListDescriptor orListDescriptor = (IORListDescriptor)anyDescriptor;

                        int count = orListDescriptor.Count;
                        // Same bound check as for plain lists, applied to the number of entries in
                        // the OR list.
                        if (count < orListDescriptor.MinOccurrence || (count > orListDescriptor.MaxOccurrence && orListDescriptor.MaxOccurrence != byte.MaxValue))
                        {
                            result.AddMessage(new ValidationRuleAutosarReferencesAndMultiplicitiesMessage1(RuleName, entity, orListDescriptor.PropertyName, orListDescriptor.MinOccurrence, orListDescriptor.MaxOccurrence, count));
                        }
                    }
                    else if (anyDescriptor.IsPropertyDescriptor)
                    {
                        IPropertyDescriptor propertyDescriptor = (IPropertyDescriptor)anyDescriptor;

                        // Optional properties are never checked, and a mandatory one fails only
                        // when GetValue is null.
                        if (propertyDescriptor.IsMandatory && propertyDescriptor.GetValue == null)
                        {
                            result.AddMessage(new ValidationRuleAutosarReferencesAndMultiplicitiesMessage3(RuleName, entity, propertyDescriptor.PropertyName));
                        }
                    }
                    else if (anyDescriptor.IsORPropertyDescriptor)
                    {
                        IORPropertyDescriptor oRPropertyDescriptor = (IORPropertyDescriptor)anyDescriptor;

                        if (oRPropertyDescriptor.IsMandatory && oRPropertyDescriptor.GetValue == null)
                        {
                            result.AddMessage(new ValidationRuleAutosarReferencesAndMultiplicitiesMessage3(RuleName, entity, oRPropertyDescriptor.PropertyName));
                        }
                    }
                    else if (anyDescriptor.IsPrimitiveDescriptor)
                    {
                        IPrimitiveDescriptor primitiveDescriptor = (IPrimitiveDescriptor)anyDescriptor;
                        // A primitive that is not mandatory is skipped entirely, even when its
                        // value is null.
                        if (primitiveDescriptor.IsMandatory)
                        {
                            if (primitiveDescriptor.GetValue() == null)
                            {
                                result.AddMessage(new ValidationRuleAutosarReferencesAndMultiplicitiesMessage3(RuleName, entity, primitiveDescriptor.PropertyName));
                            }
                            else if (primitiveDescriptor.ValueType.IsEnum)
                            {
                                // An enum value whose name is exactly "undefined" (case-sensitive)
                                // counts as missing. A value with no defined name gives a null
                                // name and passes.
                                if (Enum.GetName(primitiveDescriptor.ValueType, primitiveDescriptor.GetValue()) == "undefined")
                                {
                                    result.AddMessage(new ValidationRuleAutosarReferencesAndMultiplicitiesMessage3(RuleName, entity, primitiveDescriptor.PropertyName));
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A null entity is raised as an internal error rather than reported as a
                // validation message, so no result is returned.
                throw new ValidationRulesInternalErrorException(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage);
            }

            return result;
        }

    }
}
