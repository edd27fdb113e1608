/*
 * Extends the single-entity error message with a second entity: after the first entity's link,
 * rule name and context name, it adds a link to the second entity and then that entity's context
 * name.
 */
namespace torneTec.SystemDesk.DomainRules.EntityFoundation.Messages
{
    using torneTec.SystemDesk.Entities.EntityFoundation.Core;

    internal class DefaultTwoEntitiesErrorMessage : DefaultErrorMessage
    {
        internal DefaultTwoEntitiesErrorMessage(int code, string ruleName, IBaseElement entity1, IBaseElement entity2) :
            base(code, ruleName, entity1)
        {
            string contextHeader, contextName, iconClassName;
            entity2.GetMessageInfos(out contextHeader, out contextName, out iconClassName);

            this.AddLinkParameter(entity2);

            AddParameter(contextName);
        }
    }
}
