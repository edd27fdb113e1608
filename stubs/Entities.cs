// Stand-in for the host modelling tool's API (model elements and their descriptors); not the
// host's own code.
namespace torneTec.SystemDesk.Entities.EntityFoundation.Core
{
    using System;
    using System.Collections.Generic;
    using torneTec.SystemDesk.Entities.EntityFoundation.EntityDescriptors;
    using torneTec.SystemDesk.ValidationRulesBase;

    public interface IBaseElement
    {
        IList<IBaseDescriptor> Descriptors { get; }

        Guid SdId { get; }

        void GetMessageInfos(out string contextHeader, out string contextName, out string iconClassName);
    }

    /// <summary>
    /// A model element of a given kind; the host's validation finds it again by its SdId.
    /// </summary>
    public class ModelElement : IBaseElement
    {
        public ModelElement(string kind, string name)
        {
            Kind = kind;
            Name = name;
            ValidationManager.Elements[SdId] = this;
        }

        public string Kind { get; }

        public string Name { get; }

        public IList<ModelElement> Children { get; } = new List<ModelElement>();

        public IList<IBaseDescriptor> Descriptors { get; } = new List<IBaseDescriptor>();

        public Guid SdId { get; } = Guid.NewGuid();

        public void GetMessageInfos(out string contextHeader, out string contextName, out string iconClassName)
        {
            contextHeader = Kind;
            contextName = Name;
            iconClassName = Kind;
        }
    }
}

namespace torneTec.SystemDesk.Entities.EntityFoundation.EntityDescriptors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public enum ORTargetAccessErrorKind
    {
        NO_ERROR,
        NOT_SET,
        TARGET_NOT_FOUND
    }

    public class ObjectReferenceState
    {
        public ObjectReferenceState(ORTargetAccessErrorKind accessError, string messageText)
        {
            AccessError = accessError;
            MessageText = messageText;
        }

        public ORTargetAccessErrorKind AccessError { get; }

        public string MessageText { get; }
    }

    public interface IBaseDescriptor
    {
        bool IsListDescriptor { get; }

        bool IsORListDescriptor { get; }

        bool IsPropertyDescriptor { get; }

        bool IsORPropertyDescriptor { get; }

        bool IsPrimitiveDescriptor { get; }

        string PropertyName { get; }
    }

    public interface IListDescriptor : IBaseDescriptor
    {
        int Count { get; }

        byte MinOccurrence { get; }

        byte MaxOccurrence { get; }
    }

    public interface IORListDescriptor : IListDescriptor
    {
        IEnumerable<ObjectReferenceState> AUTOSARReferences { get; }
    }

    public interface IPropertyDescriptor : IBaseDescriptor
    {
        bool IsMandatory { get; }

        object GetValue { get; }
    }

    public interface IORPropertyDescriptor : IPropertyDescriptor
    {
        ObjectReferenceState AUTOSARReference { get; }
    }

    public interface IPrimitiveDescriptor : IBaseDescriptor
    {
        bool IsMandatory { get; }

        Type ValueType { get; }

        object GetValue();
    }

    /// <summary>
    /// Each descriptor reports exactly its own class's kind.
    /// </summary>
    public abstract class BaseDescriptor : IBaseDescriptor
    {
        protected BaseDescriptor(string propertyName)
        {
            PropertyName = propertyName;
        }

        public bool IsListDescriptor => GetType() == typeof(ListDescriptor);

        public bool IsORListDescriptor => GetType() == typeof(ORListDescriptor);

        public bool IsPropertyDescriptor => GetType() == typeof(PropertyDescriptor);

        public bool IsORPropertyDescriptor => GetType() == typeof(ORPropertyDescriptor);

        public bool IsPrimitiveDescriptor => GetType() == typeof(PrimitiveDescriptor);

        public string PropertyName { get; }
    }

    public class ListDescriptor : BaseDescriptor, IListDescriptor
    {
        public ListDescriptor(string propertyName, byte minOccurrence, byte maxOccurrence, params object[] items) : base(propertyName)
        {
            MinOccurrence = minOccurrence;
            MaxOccurrence = maxOccurrence;
            Items = new List<object>(items);
        }

        public IList<object> Items { get; }

        public int Count => Items.Count;

        public byte MinOccurrence { get; }

        public byte MaxOccurrence { get; }
    }

    /// <summary>
    /// A list of references; its items are their states.
    /// </summary>
    public class ORListDescriptor : ListDescriptor, IORListDescriptor
    {
        public ORListDescriptor(string propertyName, byte minOccurrence, byte maxOccurrence, params ObjectReferenceState[] references)
            : base(propertyName, minOccurrence, maxOccurrence, references)
        {
        }

        public IEnumerable<ObjectReferenceState> AUTOSARReferences => Items.Cast<ObjectReferenceState>();
    }

    public class PropertyDescriptor : BaseDescriptor, IPropertyDescriptor
    {
        public PropertyDescriptor(string propertyName, bool isMandatory, object value) : base(propertyName)
        {
            IsMandatory = isMandatory;
            GetValue = value;
        }

        public bool IsMandatory { get; }

        public object GetValue { get; }
    }

    /// <summary>
    /// A single reference; its value is the reference's state, or null while it is not set.
    /// </summary>
    public class ORPropertyDescriptor : PropertyDescriptor, IORPropertyDescriptor
    {
        public ORPropertyDescriptor(string propertyName, bool isMandatory, ObjectReferenceState reference)
            : base(propertyName, isMandatory, reference.AccessError == ORTargetAccessErrorKind.NOT_SET ? null : reference)
        {
            AUTOSARReference = reference;
        }

        public ObjectReferenceState AUTOSARReference { get; }
    }

    public class PrimitiveDescriptor : BaseDescriptor, IPrimitiveDescriptor
    {
        private readonly object value;

        public PrimitiveDescriptor(string propertyName, bool isMandatory, Type valueType, object value) : base(propertyName)
        {
            IsMandatory = isMandatory;
            ValueType = valueType;
            this.value = value;
        }

        public bool IsMandatory { get; }

        public Type ValueType { get; }

        public object GetValue()
        {
            return value;
        }
    }
}
