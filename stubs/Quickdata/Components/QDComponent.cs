// Stand-in for the Quickdata editor framework (the host that loads these plug-ins); not the real
// framework. The base of every data item, and the editing types the plug-ins use.
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using Quickdata.Export;

namespace Quickdata.Components
{
    /// <summary>How a referenced resource takes part in datasets.</summary>
    public enum DatasetMode
    {
        Yes,
        Always,
        Unconditional,
        All,
        AllDatasets,
        AnyResource,
        MaximumOnly,
        MODE_NORMAL,
        Stream,
        EXCLUDE,
    }

    /// <summary>What the editor shows for an item.</summary>
    public class EditableQDItemProperties
    {
        /// <summary>True when the shown value is only a summary, not a value of its own.</summary>
        public bool WeakValue { get; set; }
    }

    /// <summary>The editor's services for an item being edited; the stand-in passes none.</summary>
    public interface IQDEditControlService
    {
    }

    /// <summary>An item whose value the editor can show.</summary>
    public interface IEditableQDItem
    {
        string GetValue();
    }

    /// <summary>Raised before an edit; a handler may refuse it.</summary>
    public class EditableQDItemValueChangingEventArgs : EventArgs
    {
        public string CancelMessage { get; private set; }
        public bool Cancelled { get; private set; }

        public void CancelEdit(string message)
        {
            Cancelled = true;
            CancelMessage = message;
        }
    }

    public delegate void EditableQDItemValueChangingEventHandler(object sender, EditableQDItemValueChangingEventArgs e);

    public delegate string[] BuildStringArrayDelegate();

    /// <summary>An item that holds other items: records, vectors and tables.</summary>
    public interface IQDContainer
    {
    }

    /// <summary>
    /// A data item. Its name is the name of the field that holds it; its parent is the record,
    /// vector or choice that holds it.
    /// </summary>
    public abstract class QDComponent : ICloneable, IEditableQDItem
    {
        QDComponent m_parent;
        string m_name = "";

        protected QDComponent()
        {
            Editable = true;
            Serialize = true;
            Export = true;
        }

        public string Description { get; set; }
        public bool Editable { get; set; }

        public bool ReadOnly
        {
            get { return !Editable; }
            set { Editable = !value; }
        }

        /// <summary>False: the item is neither saved nor read from a data file.</summary>
        public bool Serialize { get; set; }
        public bool Export { get; set; }
        public DatasetMode IncludeInDataset { get; set; }

        /// <summary>For a choice of type: the base type itself may not be chosen.</summary>
        public bool DerivedTypesOnly { get; set; }

        public event EventHandler ValueChanged;

        public QDComponent Parent
        {
            get { return m_parent; }
        }

        public QDComponent RootParent
        {
            get
            {
                QDComponent item = this;
                while (item.m_parent != null)
                {
                    item = item.m_parent;
                }
                return item;
            }
        }

        /// <summary>The field name, the platform name, or "" for a row or a chosen object.</summary>
        public string ItemName
        {
            get { return m_name; }
        }

        /// <summary>Full path of the data file this item was loaded from, set on roots only.</summary>
        internal string SourceFile { get; set; }

        public QDLocation GetLocation()
        {
            return new QDLocation(RootParent.SourceFile, GetPath());
        }

        /// <summary>The item's path from its root, e.g. Effects[2].Sound.</summary>
        public string GetPath()
        {
            if (m_parent == null)
            {
                return "";
            }
            string parentPath = m_parent.GetPath();
            VectorQDItem rows = m_parent as VectorQDItem;
            if (rows != null)
            {
                return parentPath + "[" + rows.IndexOf(this) + "]";
            }
            if (m_name.Length == 0)
            {
                return parentPath;
            }
            return parentPath.Length == 0 ? m_name : parentPath + "." + m_name;
        }

        /// <summary>The items this one holds, in order.</summary>
        public virtual IEnumerable<QDComponent> Children
        {
            get { return new QDComponent[0]; }
        }

        public virtual string GetValue()
        {
            return "";
        }

        /// <summary>Sets the value as the editor does when the designer types it.</summary>
        public virtual void SetValue(string value, object context)
        {
            throw new NotSupportedException(GetType().Name + " holds no value of its own");
        }

        /// <summary>False when the item, or any item above it in the record, is not editable.</summary>
        protected bool EditableInRecord
        {
            get
            {
                QDComponent item = this;
                while (item != null)
                {
                    if (!item.Editable)
                    {
                        return false;
                    }
                    item = item.m_parent;
                }
                return true;
            }
        }

        /// <summary>
        /// Sets the value the designer typed, as the editor does: an item that is not editable, or
        /// that lies inside one that is not, refuses it with ArgumentException.
        /// </summary>
        public virtual void SetTypedValue(string value)
        {
            if (!EditableInRecord)
            {
                throw new ArgumentException("the item is read-only");
            }
            SetValue(value, null);
        }

        public virtual void ResetValue(object context)
        {
        }

        public virtual void GetProperties(out EditableQDItemProperties properties, IQDEditControlService service)
        {
            properties = new EditableQDItemProperties();
            properties.WeakValue = this is IQDContainer;
        }

        /// <summary>Writes the item, with its current value, to the export.</summary>
        public virtual void ExportBinaryData(ExportBuilder builder, TypeReference typeReference)
        {
            if (Export)
            {
                builder.Write(this, ExportText);
            }
        }

        /// <summary>The value as the export writes it.</summary>
        internal virtual string ExportText
        {
            get { return GetValue(); }
        }

        /// <summary>Runs once a data file has been read into the item.</summary>
        public virtual void SerializationComplete()
        {
        }

        /// <summary>Tells the editor to redraw the item's fields; the stand-in has no view to redraw.</summary>
        public void CallStructureChanged()
        {
        }

        /// <summary>A deep copy, detached from any parent.</summary>
        public virtual object Clone()
        {
            QDComponent copy = (QDComponent)MemberwiseClone();
            copy.m_parent = null;
            copy.m_name = "";
            copy.SourceFile = null;
            copy.ValueChanged = null;
            copy.AfterMemberwiseClone();
            return copy;
        }

        /// <summary>Replaces what a memberwise copy shares with the original.</summary>
        internal virtual void AfterMemberwiseClone()
        {
        }

        /// <summary>Takes the settings and the value of an item of the same type.</summary>
        internal void CopyFrom(QDComponent source)
        {
            Description = source.Description;
            Editable = source.Editable;
            Serialize = source.Serialize;
            Export = source.Export;
            IncludeInDataset = source.IncludeInDataset;
            DerivedTypesOnly = source.DerivedTypesOnly;
            CopyValueFrom(source);
        }

        /// <summary>Takes the value of an item of the same type.</summary>
        internal abstract void CopyValueFrom(QDComponent source);

        /// <summary>Reads the item's content from its element of a data file.</summary>
        internal abstract void ReadXml(XElement element, List<string> problems);

        /// <summary>The first of the items that bears that name, or null.</summary>
        internal static QDComponent FindNamed(IEnumerable<QDComponent> items, string name)
        {
            foreach (QDComponent item in items)
            {
                if (item.ItemName == name)
                {
                    return item;
                }
            }
            return null;
        }

        internal void Adopt(QDComponent child, string name)
        {
            child.m_parent = this;
            child.m_name = name;
        }

        internal void Release(QDComponent child)
        {
            if (child.m_parent == this)
            {
                child.m_parent = null;
            }
        }

        protected void RaiseValueChanged()
        {
            EventHandler changed = ValueChanged;
            if (changed != null)
            {
                changed(this, EventArgs.Empty);
            }
        }

        internal static string Problem(QDComponent item, XElement element, string message)
        {
            return "line " + ((IXmlLineInfo)element).LineNumber + " (" + item.GetPath() + "): " + message;
        }
    }
}
