// Stand-in for the host modelling tool's API (validation framework); not the host's own code.
namespace torneTec.SystemDesk.ValidationRulesBase
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using torneTec.SystemDesk.Entities.EntityFoundation.Core;
    using torneTec.SystemDesk.ValidationRulesBase.Messages;

    /// <summary>
    /// The attribute the host reads from a rule class; the rules only pass it on.
    /// </summary>
    public interface IValidationRuleAttribute
    {
    }

    public abstract class ValidationRuleNormalBase
    {
        public string RuleName { get; private set; }

        public string RuleDescription { get; protected set; }

        public virtual void Initialize(Type type, IValidationRuleAttribute ruleAttribute, int iIndex)
        {
            RuleName = type.Name;
        }

        public abstract ValidationRuleResult Execute(IBaseElement entity);
    }

    public static class ValidationManager
    {
        internal static readonly ConcurrentDictionary<Guid, ModelElement> Elements = new ConcurrentDictionary<Guid, ModelElement>();

        /// <summary>
        /// Each name that two or more direct children of the element share, once; null for an
        /// unknown element.
        /// </summary>
        public static IList<string> GetDuplicateChildNames(Guid sdId)
        {
            return Elements.TryGetValue(sdId, out ModelElement element)
                ? element.Children.GroupBy(child => child.Name).Where(group => group.Count() > 1).Select(group => group.Key).ToList()
                : null;
        }
    }
}

namespace torneTec.SystemDesk.ValidationRulesBase.Exceptions
{
    using System;

    public class ValidationRulesInternalErrorException : Exception
    {
        public ValidationRulesInternalErrorException(string message) : base(message)
        {
        }
    }
}

namespace torneTec.SystemDesk.ValidationRulesBase.Messages
{
    using System.Collections.Generic;
    using torneTec.SystemDesk.Core.Messages;

    public class ValidationRuleResult
    {
        public IList<ErrorMessage> Messages { get; } = new List<ErrorMessage>();

        public void AddMessage(ErrorMessage message)
        {
            Messages.Add(message);
        }
    }
}
