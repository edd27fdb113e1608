/*
 * xUnit tests that put descriptors on a fresh element, initialize one rule and run it on that
 * element, then compare the messages' codes and parameters. Across the tests a message's first
 * parameter is the rule's type name and its second the element's name. Values that depend on the
 * code follow: 2013 for list counts out of bounds, 2014 for unresolved references, 2015 for
 * missing mandatory values and 2016 for shared child names.
 */
namespace torneTec.SystemDesk.DomainRules.EntityFoundation.Tests
{
    using System;
    using System.Linq;
    using torneTec.SystemDesk.Core;
    using torneTec.SystemDesk.Core.Messages;
    using torneTec.SystemDesk.DomainRules.EntityFoundation.Properties;
    using torneTec.SystemDesk.Entities.EntityFoundation.Core;
    using torneTec.SystemDesk.Entities.EntityFoundation.EntityDescriptors;
    using torneTec.SystemDesk.ValidationRulesBase;
    using torneTec.SystemDesk.ValidationRulesBase.Exceptions;
    using Xunit;

    public class RuleTests
    {
        /// <summary>
        /// Two members differing only in case; only the lowercase one is expected to count as an
        /// unset value.
        /// </summary>
        public enum Mode
        {
            undefined,
            Undefined
        }

        /// <summary>
        /// Wraps the descriptors, in order, in a new Component element named E.
        /// </summary>
        private static ErrorMessage[] Run<TRule>(params IBaseDescriptor[] descriptors) where TRule : ValidationRuleNormalBase, new()
        {
            ModelElement element = new ModelElement("Component", "E");
            foreach (IBaseDescriptor descriptor in descriptors)
            {
                element.Descriptors.Add(descriptor);
            }
            return Run<TRule>(element);
        }

        /// <summary>
        /// Initializes the rule with its own type, no attribute and index 0 before executing, the
        /// same order the example program uses.
        /// </summary>
        private static ErrorMessage[] Run<TRule>(ModelElement element) where TRule : ValidationRuleNormalBase, new()
        {
            TRule rule = new TRule();
            rule.Initialize(typeof(TRule), null, 0);
            return rule.Execute(element).Messages.ToArray();
        }

        [Fact]
        public void MultiplicitiesReportsListBelowMinimum()
        {
            // Ports allows 1 to 3 items but has none, so the count 0 is below the minimum.
            ModelElement element = new ModelElement("Component", "E") { Descriptors = { new ListDescriptor("Ports", 1, 3) } };

            ErrorMessage message = Assert.Single(Run<ValidationRuleAutosarMultiplicities>(element));

            Assert.Equal(2013, message.MessageCode);
            // Parameters are rule name, element name, property, minimum, maximum and the actual
            // count.
            Assert.Equal(new[] { "ValidationRuleAutosarMultiplicities", "E", "Ports", "1", "3", "0" }, message.Parameters);
            Assert.Equal(Resources.SystemDeskComponentName, message.ModuleName);
            Assert.Equal((101, 120, Severity.Error), (message.MainModuleNumber, message.SubModuleNumber, message.Severity));
            Assert.Same(element, Assert.Single(message.LinkedEntities));
        }

        /// <summary>
        /// A maximum of 255 means unbounded: it is shown as * and a count of 300 raises nothing,
        /// while other maxima appear as their number. For example min 1, max 3 and 4 items yields
        /// Refs, 1, 3, 4, while 2 items yields nothing.
        /// </summary>
        [Theory]
        [InlineData(false, 1, 3, 4, "3")]
        [InlineData(false, 1, 3, 2, null)]
        [InlineData(false, 1, 255, 300, null)]
        [InlineData(true, 2, 255, 1, "*")]
        [InlineData(true, 0, 1, 2, "1")]
        [InlineData(true, 0, 1, 1, null)]
        public void MultiplicitiesChecksListBounds(bool referenceList, byte min, byte max, int count, string shownMax)
        {
            // All references are resolved and only the multiplicity rule runs, so only the item
            // count can cause a message.
            IBaseDescriptor list = referenceList
                ? new ORListDescriptor("Refs", min, max, Enumerable.Repeat(new ObjectReferenceState(ORTargetAccessErrorKind.NO_ERROR, ""), count).ToArray())
                : new ListDescriptor("Refs", min, max, Enumerable.Repeat(new object(), count).ToArray());

            ErrorMessage[] messages = Run<ValidationRuleAutosarMultiplicities>(list);

            // Drops the rule and element names and expects either no message or one with name,
            // minimum, shown maximum and count.
            Assert.Equal(
                shownMax == null ? new string[0][] : new[] { new[] { "Refs", min.ToString(), shownMax, count.ToString() } },
                messages.Select(message => message.Parameters.Skip(2).ToArray()));
        }

        /// <summary>
        /// A mandatory value is reported when it is null, and an unset reference property gets null
        /// as its value. A primitive also counts as missing when it holds the member named
        /// undefined, but not Undefined. Optional values are never reported.
        /// </summary>
        public static TheoryData<IBaseDescriptor, bool> SingleValues => new TheoryData<IBaseDescriptor, bool>
        {
            { new PropertyDescriptor("V", true, null), true },
            { new PropertyDescriptor("V", false, null), false },
            { new ORPropertyDescriptor("V", true, new ObjectReferenceState(ORTargetAccessErrorKind.NOT_SET, "")), true },
            { new ORPropertyDescriptor("V", false, new ObjectReferenceState(ORTargetAccessErrorKind.NOT_SET, "")), false },
            { new PrimitiveDescriptor("V", true, typeof(Mode), null), true },
            { new PrimitiveDescriptor("V", true, typeof(Mode), Mode.undefined), true },
            { new PrimitiveDescriptor("V", true, typeof(Mode), Mode.Undefined), false },
            { new PrimitiveDescriptor("V", false, typeof(Mode), Mode.undefined), false },
        };

        [Theory]
        [MemberData(nameof(SingleValues))]
        public void MultiplicitiesReportsMissingMandatoryValue(IBaseDescriptor descriptor, bool reported)
        {
            ErrorMessage[] messages = Run<ValidationRuleAutosarMultiplicities>(descriptor);

            Assert.Equal(reported ? new[] { "2015 V" } : new string[0], messages.Select(message => message.MessageCode + " " + message.Parameters[2]));
        }

        [Fact]
        public void ReferencesReportsBrokenReferenceInList()
        {
            // One list reference whose target is not found gives one message carrying the state's
            // text as fourth parameter.
            ErrorMessage message = Assert.Single(Run<ValidationRuleAutosarReferences>(
                new ORListDescriptor("Targets", 0, 255, new ObjectReferenceState(ORTargetAccessErrorKind.TARGET_NOT_FOUND, "not found"))));

            Assert.Equal(2014, message.MessageCode);
            Assert.Equal(new[] { "ValidationRuleAutosarReferences", "E", "Targets", "not found" }, message.Parameters);
        }

        /// <summary>
        /// A list reports each state other than NO_ERROR in list order, so a and c. A mandatory
        /// reference property that is not set gives nothing from this rule, while an optional one
        /// whose target is missing gives its text. A plain property is ignored.
        /// </summary>
        public static TheoryData<IBaseDescriptor, string[]> References => new TheoryData<IBaseDescriptor, string[]>
        {
            {
                new ORListDescriptor(
                    "R", 0, 255,
                    new ObjectReferenceState(ORTargetAccessErrorKind.NOT_SET, "a"),
                    new ObjectReferenceState(ORTargetAccessErrorKind.NO_ERROR, "b"),
                    new ObjectReferenceState(ORTargetAccessErrorKind.TARGET_NOT_FOUND, "c")),
                new[] { "a", "c" }
            },
            { new ORPropertyDescriptor("R", true, new ObjectReferenceState(ORTargetAccessErrorKind.NOT_SET, "a")), new string[0] },
            { new ORPropertyDescriptor("R", false, new ObjectReferenceState(ORTargetAccessErrorKind.TARGET_NOT_FOUND, "b")), new[] { "b" } },
            { new PropertyDescriptor("R", true, null), new string[0] },
        };

        [Theory]
        [MemberData(nameof(References))]
        public void ReferencesReportsEachUnresolvedReference(IBaseDescriptor descriptor, string[] texts)
        {
            ErrorMessage[] messages = Run<ValidationRuleAutosarReferences>(descriptor);

            // Compares code, property name and state text, skipping rule and element names.
            Assert.Equal(texts.Select(text => "2014 R " + text), messages.Select(message => message.MessageCode + " " + string.Join(" ", message.Parameters.Skip(2))));
        }

        /// <summary>
        /// Each shared name is reported once, in order of first appearance: B, A, B, A, B, C gives
        /// B then A, and C, occurring once, gives nothing.
        /// </summary>
        [Theory]
        [InlineData(new[] { "A", "B", "A" }, new[] { "A" })]
        [InlineData(new[] { "B", "A", "B", "A", "B", "C" }, new[] { "B", "A" })]
        [InlineData(new[] { "A", "B" }, new string[0])]
        public void NameCollisionReportsEachSharedChildName(string[] childNames, string[] shared)
        {
            ModelElement package = new ModelElement("Package", "P");
            foreach (string name in childNames)
            {
                package.Children.Add(new ModelElement("Component", name));
            }

            ErrorMessage[] messages = Run<ValidationRuleNameCollision>(package);

            // Name collision messages have only three parameters: rule name, parent name and the
            // shared name.
            Assert.Equal(shared.Select(name => "2016 ValidationRuleNameCollision P " + name), messages.Select(message => message.MessageCode + " " + string.Join(" ", message.Parameters)));
        }

        /// <summary>
        /// Each rule takes its description from the resource keyed RuleDescription plus its type
        /// name. A null entity makes Execute throw the internal error exception with the
        /// wrong-entity-type message instead of returning a result.
        /// </summary>
        [Theory]
        [InlineData(typeof(ValidationRuleAutosarMultiplicities))]
        [InlineData(typeof(ValidationRuleAutosarReferences))]
        [InlineData(typeof(ValidationRuleNameCollision))]
        public void RuleTakesDescriptionFromResourcesAndRejectsNullEntity(Type type)
        {
            ValidationRuleNormalBase rule = (ValidationRuleNormalBase)Activator.CreateInstance(type);
            rule.Initialize(type, null, 0);

            Assert.Equal(Resources.ResourceManager.GetString("RuleDescription" + type.Name), rule.RuleDescription);
            Exception exception = Assert.Throws<ValidationRulesInternalErrorException>(() => rule.Execute(null));
            Assert.Equal(Resources.ValidationRulesWrongEntityTypeInternalExceptionMessage, exception.Message);
        }
    }
}
