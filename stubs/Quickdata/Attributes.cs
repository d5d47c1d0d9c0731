// Stand-in for the Quickdata editor framework (the host that loads these plug-ins); not the real
// framework. Written from the plug-ins' own calls: the attributes they put on their types.
using System;

namespace Quickdata
{
    /// <summary>
    /// Marks a record class as a file type the designer can create. The forms used are
    /// (name, extension, filter), (name, group, extension, filter), (name, group, extension,
    /// filter, null) and, with a null last argument, (name, extension, filter, null) or
    /// (name, group, filter, null).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ProjectAttribute : Attribute
    {
        public ProjectAttribute(string name, string extension, string filter)
            : this(name, null, extension, filter, null)
        {
        }

        public ProjectAttribute(string name, string group, string extension, string filter)
            : this(name, group, extension, filter, null)
        {
            if (filter == null)
            {
                // The last argument is the null of the short form: the extension, when there is
                // one, is the argument that starts with a dot, and the filter follows it.
                bool hasExtension = group != null && group.StartsWith(".");
                Group = hasExtension ? null : group;
                Extension = hasExtension ? group : null;
                Filter = extension;
            }
        }

        /// <param name="unused">Always null in the plug-ins; the stand-in has no use for it.</param>
        public ProjectAttribute(string name, string group, string extension, string filter, string unused)
        {
            Name = name;
            Group = group;
            Extension = extension;
            Filter = filter;
        }

        public string Name { get; private set; }
        public string Group { get; private set; }
        public string Filter { get; private set; }

        private string m_extension;

        /// <summary>The extension, taken from the filter's pattern when the attribute names none.</summary>
        public string Extension
        {
            get
            {
                if (m_extension != null || Filter == null || Filter.IndexOf('|') < 0)
                {
                    return m_extension;
                }
                string pattern = Filter.Substring(Filter.IndexOf('|') + 1).Split(';')[0];
                return pattern.StartsWith("*") ? pattern.Substring(1) : pattern;
            }
            private set { m_extension = value; }
        }
    }

    /// <summary>Text the editor shows for an enum or one of its members.</summary>
    public class DescriptionAttribute : Attribute
    {
        public DescriptionAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }
    }

    /// <summary>Marks an enum the editor publishes to the data files.</summary>
    public class PublishAttribute : Attribute
    {
    }

    /// <summary>Marks a record as the platform-aware form of a type.</summary>
    public class PlatformedAttribute : Attribute
    {
        public PlatformedAttribute(string name, string group, string itemType)
        {
        }
    }

    /// <summary>
    /// Records that a field's item type changed. The stand-in's data files name no item types,
    /// so an old file loads into the new type as it is.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ChangeTypeAttribute : Attribute
    {
        public ChangeTypeAttribute(string field, string oldType, string newType)
        {
        }
    }

    /// <summary>A field the code uses for itself: it is never a data item of its record.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CodeUseAttribute : Attribute
    {
    }
}
