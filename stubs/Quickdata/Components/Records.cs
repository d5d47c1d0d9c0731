// Stand-in for the Quickdata editor framework (the host that loads these plug-ins); not the real
// framework. Records, unions and choices of type: the items that hold other items.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Linq;
using Quickdata.Export;
using Quickdata.Serialize;

namespace Quickdata.Components
{
    /// <summary>
    /// A record: its items are the instance fields of item types, private ones and those of base
    /// classes included, base class first, in declaration order, each named after its field.
    /// </summary>
    public class RecordQDItem : QDComponent, IQDContainer
    {
        List<QDComponent> m_children;
        List<DatasetMaker> m_datasets;

        public override IEnumerable<QDComponent> Children
        {
            get
            {
                Discover();
                return m_children;
            }
        }

        /// <summary>The dataset makers the record holds.</summary>
        internal IEnumerable<DatasetMaker> Datasets
        {
            get
            {
                Discover();
                return m_datasets;
            }
        }

        void Discover()
        {
            if (m_children != null)
            {
                return;
            }
            m_children = new List<QDComponent>();
            m_datasets = new List<DatasetMaker>();
            foreach (FieldInfo field in ItemFields(GetType()))
            {
                object value = field.GetValue(this);
                if (value is QDComponent && typeof(QDComponent).IsAssignableFrom(field.FieldType))
                {
                    Adopt((QDComponent)value, field.Name);
                    m_children.Add((QDComponent)value);
                }
                else if (value is DatasetMaker)
                {
                    ((DatasetMaker)value).Owner = this;
                    m_datasets.Add((DatasetMaker)value);
                }
            }
        }

        static IEnumerable<FieldInfo> ItemFields(Type type)
        {
            List<Type> chain = new List<Type>();
            for (Type t = type; t != typeof(RecordQDItem) && t != typeof(UnionQDItem); t = t.BaseType)
            {
                chain.Insert(0, t);
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            List<FieldInfo> fields = new List<FieldInfo>();
            foreach (Type t in chain)
            {
                foreach (FieldInfo field in t.GetFields(flags))
                {
                    if (!field.IsDefined(typeof(CodeUseAttribute), false))
                    {
                        fields.Add(field);
                    }
                }
            }
            return fields;
        }

        /// <summary>For a row of a keyed table, the value of its key item; otherwise null.</summary>
        public object GetComparerForSorting()
        {
            TableQDItem table = Parent as TableQDItem;
            if (table == null || table.KeyField == null)
            {
                return null;
            }
            QDComponent key = FindNamed(Children, table.KeyField);
            return key == null ? null : key.GetValue();
        }

        /// <summary>Writes every exported item, then the record's datasets.</summary>
        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            if (!Export)
            {
                return;
            }
            foreach (QDComponent child in Children)
            {
                if (child.Export)
                {
                    child.ExportBinaryData(builder, typeReference);
                }
            }
            foreach (DatasetMaker dataset in Datasets)
            {
                if (dataset.GenerateDataset)
                {
                    dataset.Write(builder);
                }
            }
        }

        /// <summary>
        /// A new record built by its constructor, so that what the constructor wires up points at
        /// the copy's own items, holding the values of this one.
        /// </summary>
        public override object Clone()
        {
            ConstructorInfo constructor = GetType().GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (constructor == null)
            {
                return base.Clone();
            }
            RecordQDItem copy = (RecordQDItem)constructor.Invoke(null);
            copy.CopyFrom(this);
            return copy;
        }

        internal override void AfterMemberwiseClone()
        {
            m_children = null;
            m_datasets = null;
            foreach (FieldInfo field in ItemFields(GetType()))
            {
                QDComponent item = field.GetValue(this) as QDComponent;
                if (item != null)
                {
                    field.SetValue(this, item.Clone());
                }
            }
        }

        internal override void CopyValueFrom(QDComponent source)
        {
            List<QDComponent> mine = new List<QDComponent>(Children);
            List<QDComponent> theirs = new List<QDComponent>(source.Children);
            for (int i = 0; i < mine.Count && i < theirs.Count; i++)
            {
                mine[i].CopyFrom(theirs[i]);
            }
        }

        internal override void ReadXml(XElement element, List<string> problems)
        {
            foreach (XElement childElement in element.Elements())
            {
                string name = childElement.Name.LocalName;
                QDComponent child = FindNamed(Children, name);
                if (child == null)
                {
                    problems.Add(Problem(this, childElement, GetType().Name + " has no field " + name));
                }
                else if (child.Serialize)
                {
                    child.ReadXml(childElement, problems);
                }
            }
        }
    }

    /// <summary>A union: one of its fields is chosen, and only that one holds data.</summary>
    public class UnionQDItem : RecordQDItem
    {
        QDComponent m_chosen;

        /// <summary>The chosen field only.</summary>
        public override IEnumerable<QDComponent> Children
        {
            get { return m_chosen == null ? new QDComponent[0] : new[] { m_chosen }; }
        }

        /// <summary>Every field, chosen or not.</summary>
        internal IEnumerable<QDComponent> Members
        {
            get { return base.Children; }
        }

        public object GetSurrogateData()
        {
            return m_chosen;
        }

        public Type GetSurrogateType()
        {
            return m_chosen == null ? null : m_chosen.GetType();
        }

        /// <summary>Chooses the field of that name, as the designer does; null clears the choice.</summary>
        internal void Choose(string memberName)
        {
            QDComponent member = memberName == null ? null : FindNamed(Members, memberName);
            if (memberName != null && member == null)
            {
                throw new ArgumentException(GetType().Name + " has no member " + memberName);
            }
            m_chosen = member;
        }

        public override string GetValue()
        {
            return m_chosen == null ? "" : m_chosen.ItemName;
        }

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            if (!Export)
            {
                return;
            }
            builder.Write(this, GetValue());
            if (m_chosen != null && m_chosen.Export)
            {
                m_chosen.ExportBinaryData(builder, typeReference);
            }
        }

        internal override void AfterMemberwiseClone()
        {
            string chosen = GetValue();
            base.AfterMemberwiseClone();
            m_chosen = null;
            Choose(chosen.Length == 0 ? null : chosen);
        }

        internal override void CopyValueFrom(QDComponent source)
        {
            UnionQDItem other = (UnionQDItem)source;
            Choose(other.m_chosen == null ? null : other.m_chosen.ItemName);
            if (m_chosen != null)
            {
                m_chosen.CopyFrom(other.m_chosen);
            }
        }

        /// <summary>The element names the chosen field in its member attribute and holds its content.</summary>
        internal override void ReadXml(XElement element, List<string> problems)
        {
            XAttribute member = element.Attribute("member");
            try
            {
                Choose(member == null ? null : member.Value);
            }
            catch (ArgumentException e)
            {
                problems.Add(Problem(this, element, e.Message));
                return;
            }
            if (m_chosen != null && m_chosen.Serialize)
            {
                m_chosen.ReadXml(element, problems);
            }
        }
    }

    /// <summary>An object of a chosen type derived from a base type.</summary>
    public class PolymorphicQDItem : QDComponent, IQDContainer
    {
        RecordQDItem m_object;

        public PolymorphicQDItem(Type baseType)
        {
            BaseType = baseType;
        }

        public Type BaseType { get; private set; }

        public override IEnumerable<QDComponent> Children
        {
            get { return m_object == null ? new QDComponent[0] : new QDComponent[] { m_object }; }
        }

        public object GetSurrogateData()
        {
            return m_object;
        }

        public Type GetSurrogateType()
        {
            return m_object == null ? null : m_object.GetType();
        }

        /// <summary>Chooses the type, as the designer does, with a new object of it; null clears it.</summary>
        internal void SetSurrogateType(Type type)
        {
            if (type != null && (!BaseType.IsAssignableFrom(type) || (DerivedTypesOnly && type == BaseType)))
            {
                throw new ArgumentException(type.Name + " may not be chosen for " + BaseType.Name);
            }
            m_object = type == null ? null : (RecordQDItem)Activator.CreateInstance(type, true);
            if (m_object != null)
            {
                Adopt(m_object, "");
            }
        }

        public override string GetValue()
        {
            return m_object == null ? "" : m_object.GetType().Name;
        }

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            if (!Export)
            {
                return;
            }
            builder.Write(this, GetValue());
            if (m_object != null)
            {
                m_object.ExportBinaryData(builder, typeReference);
            }
        }

        internal override void AfterMemberwiseClone()
        {
            m_object = CopyOf(m_object);
        }

        internal override void CopyValueFrom(QDComponent source)
        {
            m_object = CopyOf(((PolymorphicQDItem)source).m_object);
        }

        RecordQDItem CopyOf(RecordQDItem original)
        {
            if (original == null)
            {
                return null;
            }
            RecordQDItem copy = (RecordQDItem)original.Clone();
            Adopt(copy, "");
            return copy;
        }

        /// <summary>The element names the chosen class in its type attribute and holds its fields.</summary>
        internal override void ReadXml(XElement element, List<string> problems)
        {
            XAttribute typeName = element.Attribute("type");
            try
            {
                SetSurrogateType(typeName == null ? null : DataFile.FindType(typeName.Value, BaseType));
            }
            catch (ArgumentException e)
            {
                problems.Add(Problem(this, element, e.Message));
                return;
            }
            if (m_object != null)
            {
                m_object.ReadXml(element, problems);
            }
        }
    }
}
