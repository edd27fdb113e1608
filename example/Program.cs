/*
 * Builds a package with three child components, initializes three validation rules and runs every
 * rule on the package and then on each direct child, printing each message and finally the total.
 * Each rule is initialized with its array position before its name or description is read. The
 * model holds a list below its minimum, mandatory values left empty or undefined, references that
 * are unset or not found, and a name shared by two children.
 */
namespace Example
{
    using System;
    using System.Linq;
    using torneTec.SystemDesk.Core.Messages;
    using torneTec.SystemDesk.DomainRules.EntityFoundation;
    using torneTec.SystemDesk.Entities.EntityFoundation.Core;
    using torneTec.SystemDesk.Entities.EntityFoundation.EntityDescriptors;
    using torneTec.SystemDesk.ValidationRulesBase;

    /// <summary>
    /// Does the host's part: builds a small model, initializes the three rules and runs each of
    /// them on every element, printing the messages that come back.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The tests expect a mandatory value holding the member named undefined to count as
        /// missing, so Sensor's Direction below holds no real value.
        /// </summary>
        public enum Direction
        {
            undefined,
            In,
            Out
        }

        public static void Main()
        {
            // Ports has a minimum of 1 but no items, and Category is mandatory yet null.
            ModelElement sensor = new ModelElement("Component", "Sensor")
            {
                Descriptors =
                {
                    new ListDescriptor("Ports", 1, 255),
                    new PropertyDescriptor("Category", true, null),
                    new PrimitiveDescriptor("Direction", true, typeof(Direction), Direction.undefined),
                },
            };
            // Of the three Signals references only the first resolves; Mapping is optional and not
            // set.
            ModelElement actuator = new ModelElement("Component", "Actuator")
            {
                Descriptors =
                {
                    new ORListDescriptor(
                        "Signals", 0, 255,
                        new ObjectReferenceState(ORTargetAccessErrorKind.NO_ERROR, "Resolved /Signals/Speed"),
                        new ObjectReferenceState(ORTargetAccessErrorKind.TARGET_NOT_FOUND, "Target /Signals/Torque not found"),
                        new ObjectReferenceState(ORTargetAccessErrorKind.NOT_SET, "Reference not set")),
                    new ORPropertyDescriptor("Mapping", false, new ObjectReferenceState(ORTargetAccessErrorKind.NOT_SET, "Reference not set")),
                },
            };
            // The third child has no descriptors and repeats the name Sensor of the first child.
            ModelElement package = new ModelElement("Package", "Components")
            {
                Children = { sensor, actuator, new ModelElement("Component", "Sensor") },
            };

            ValidationRuleNormalBase[] rules =
            {
                new ValidationRuleAutosarMultiplicities(),
                new ValidationRuleAutosarReferences(),
                new ValidationRuleNameCollision(),
            };
            for (int index = 0; index < rules.Length; index++)
            {
                rules[index].Initialize(rules[index].GetType(), null, index);
                Console.WriteLine($"{rules[index].RuleName}: {rules[index].RuleDescription}");
            }

            int count = 0;
            // Visits the package first, then its children in order, but no deeper: 4 elements
            // times 3 rules gives 12 Execute calls.
            foreach (ModelElement element in new[] { package }.Concat(package.Children))
            {
                foreach (ValidationRuleNormalBase rule in rules)
                {
                    foreach (ErrorMessage message in rule.Execute(element).Messages)
                    {
                        Console.WriteLine(message);
                        count++;
                    }
                }
            }

            Console.WriteLine($"{count} messages");
        }
    }
}
