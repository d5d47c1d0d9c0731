// Stand-in for the Quickdata editor framework (the host that loads these plug-ins); not the real
// framework. Vectors and tables of rows, and items with one value per platform or language.
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using Quickdata.Export;

namespace Quickdata.Components
{
    /// <summary>A list of rows, each a copy of the child template.</summary>
    public class VectorQDItem : QDComponent, IQDContainer, IEnumerable
    {
        List<QDComponent> m_rows = new List<QDComponent>();

        public VectorQDItem(QDComponent childTemplate)
        {
            ChildTemplate = childTemplate;
        }

        /// <summary>The item every new row is copied from.</summary>
        public QDComponent ChildTemplate { get; private set; }

        public int Count
        {
            get { return m_rows.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return m_rows.GetEnumerator();
        }

        public override IEnumerable<QDComponent> Children
        {
            get { return m_rows; }
        }

        internal int IndexOf(QDComponent row)
        {
            return m_rows.IndexOf(row);
        }

        internal QDComponent RowAt(int index)
        {
            return m_rows[index];
        }

        /// <summary>Adds a copy of the template, as the editor's Add button does.</summary>
        /// <param name="parentForm">The editor's window; the stand-in has none.</param>
        /// <param name="context">The edit's context; unused here.</param>
        /// <param name="service">The editor's services; unused here.</param>
        public QDComponent AddAndGetNewItem(object parentForm, object context, IQDEditControlService service)
        {
            QDComponent row = (QDComponent)ChildTemplate.Clone();
            ProgrammaticAdd(row);
            return row;
        }

        public void ProgrammaticAdd(QDComponent item)
        {
            Adopt(item, "");
            m_rows.Add(item);
        }

        public void ProgrammaticRemove(QDComponent item)
        {
            if (m_rows.Remove(item))
            {
                Release(item);
            }
        }

        public void ProgrammaticRemoveAll()
        {
            foreach (QDComponent row in m_rows)
            {
                Release(row);
            }
            m_rows.Clear();
        }

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            if (!Export)
            {
                return;
            }
            foreach (QDComponent row in new List<QDComponent>(m_rows))
            {
                if (row.Export)
                {
                    row.ExportBinaryData(builder, typeReference);
                }
            }
        }

        internal override void AfterMemberwiseClone()
        {
            List<QDComponent> rows = m_rows;
            ChildTemplate = (QDComponent)ChildTemplate.Clone();
            m_rows = new List<QDComponent>();
            AddCopies(rows);
        }

        internal override void CopyValueFrom(QDComponent source)
        {
            ProgrammaticRemoveAll();
            AddCopies(((VectorQDItem)source).m_rows);
        }

        void AddCopies(IEnumerable<QDComponent> rows)
        {
            foreach (QDComponent row in rows)
            {
                ProgrammaticAdd((QDComponent)row.Clone());
            }
        }

        /// <summary>Each child element is one row, in order.</summary>
        internal override void ReadXml(XElement element, List<string> problems)
        {
            foreach (XElement rowElement in element.Elements())
            {
                AddAndGetNewItem(null, null, null).ReadXml(rowElement, problems);
            }
        }
    }

    /// <summary>A vector whose record rows are known by the value of their key item.</summary>
    public class TableQDItem : VectorQDItem
    {
        public TableQDItem(QDComponent childTemplate)
            : this(childTemplate, null)
        {
        }

        public TableQDItem(QDComponent childTemplate, string keyField)
            : base(childTemplate)
        {
            KeyField = keyField;
        }

        /// <summary>The name of the key item of each row; null for a table without keys.</summary>
        public string KeyField { get; private set; }

        public bool ContainsChild(object key)
        {
            foreach (QDComponent row in Children)
            {
                RecordQDItem record = row as RecordQDItem;
                if (record != null && Equals(record.GetComparerForSorting(), key))
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>Access to the rows of a vector by position.</summary>
    public class QDDataVariantVector
    {
        readonly VectorQDItem m_vector;

        public QDDataVariantVector(VectorQDItem vector)
        {
            m_vector = vector;
        }

        public QDDataVariant GetItemAt(int index)
        {
            return new QDDataVariant(m_vector.RowAt(index));
        }
    }

    public class QDDataVariant
    {
        public QDDataVariant(QDComponent component)
        {
            QDComponent = component;
        }

        public QDComponent QDComponent { get; private set; }
    }

    /// <summary>
    /// One copy of a template item for each name, such as a platform or a language, beside the
    /// template itself, which holds the value named "default".
    /// </summary>
    public abstract class VariantQDItem : QDComponent, IQDContainer
    {
        List<QDComponent> m_items = new List<QDComponent>();

        protected VariantQDItem(QDComponent template)
        {
            Adopt(template, "default");
            m_items.Add(template);
        }

        public override IEnumerable<QDComponent> Children
        {
            get { return m_items; }
        }

        public override void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            if (!Export)
            {
                return;
            }
            foreach (QDComponent item in m_items)
            {
                item.ExportBinaryData(builder, typeReference);
            }
        }

        internal override void AfterMemberwiseClone()
        {
            List<QDComponent> items = m_items;
            m_items = new List<QDComponent>();
            CopyItems(items);
        }

        internal override void CopyValueFrom(QDComponent source)
        {
            m_items.Clear();
            CopyItems(((VariantQDItem)source).m_items);
        }

        void CopyItems(IEnumerable<QDComponent> items)
        {
            foreach (QDComponent item in items)
            {
                QDComponent copy = (QDComponent)item.Clone();
                Adopt(copy, item.ItemName);
                m_items.Add(copy);
            }
        }

        /// <summary>Each child element holds the value for the name it bears.</summary>
        internal override void ReadXml(XElement element, List<string> problems)
        {
            foreach (XElement variantElement in element.Elements())
            {
                string name = variantElement.Name.LocalName;
                QDComponent item = FindNamed(m_items, name);
                if (item == null)
                {
                    item = (QDComponent)m_items[0].Clone();
                    Adopt(item, name);
                    m_items.Add(item);
                }
                item.ReadXml(variantElement, problems);
            }
        }
    }

    /// <summary>A value for each platform.</summary>
    public class PlatformQDItem : VariantQDItem
    {
        public PlatformQDItem(QDComponent template)
            : base(template)
        {
        }
    }

    /// <summary>A value for each language.</summary>
    public class LocalizedQDItem : VariantQDItem
    {
        public LocalizedQDItem(QDComponent template)
            : base(template)
        {
        }
    }
}
