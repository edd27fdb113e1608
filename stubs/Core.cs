// Stand-in for the host modelling tool's API (messages); not the host's own code.
namespace torneTec.SystemDesk.Core
{
    public enum Severity
    {
        Error
    }
}

namespace torneTec.SystemDesk.Core.Messages
{
    using System.Collections.Generic;
    using torneTec.SystemDesk.Entities.EntityFoundation.Core;

    /// <summary>
    /// A message shown by the host: text parameters and linked entities, each in the order added.
    /// </summary>
    public class ErrorMessage
    {
        public string ModuleName { get; set; }

        public int MainModuleNumber { get; set; }

        public int SubModuleNumber { get; set; }

        public int MessageCode { get; set; }

        public Severity Severity { get; set; }

        public IList<string> Parameters { get; } = new List<string>();

        public IList<IBaseElement> LinkedEntities { get; } = new List<IBaseElement>();

        public void AddParameter(string parameter)
        {
            Parameters.Add(parameter);
        }

        public void AddLinkParameter(IBaseElement entity)
        {
            LinkedEntities.Add(entity);
        }

        public override string ToString()
        {
            return $"{Severity} {MainModuleNumber}.{SubModuleNumber} {MessageCode}: {string.Join(" | ", Parameters)}";
        }
    }
}
