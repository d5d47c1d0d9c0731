// Stand-in for the Quickdata editor framework (the host that loads these plug-ins); not the real
// framework. Pointers to single items, in other data files or within a record.
using System;
using Quickdata.Serialize;

namespace Quickdata.Components
{
    /// <summary>
    /// Points at an item of another data file. Its value is a locator (see Locator): the file,
    /// relative to the workspace root or full, then the steps to the item.
    /// </summary>
    public class PointerQDItem : ValueQDItem<string>
    {
        /// <param name="targetType">The record type the editor offers items of.</param>
        public PointerQDItem(Type targetType)
        {
            DefaultValue = "";
        }

        /// <summary>The files the editor's browser offers items from.</summary>
        public string[] FilesToBrowse { get; set; }

        /// <summary>The item the locator leads to, or null when it leads nowhere.</summary>
        public virtual QDComponent GetReferencedComponent()
        {
            string[] steps = Steps();
            if (steps.Length == 0)
            {
                return null;
            }
            return Locator.Resolve(DataFile.TryLoad(global::RootPath.GetFullPath(steps[0])), new ArraySegment<string>(steps, 1, steps.Length - 1));
        }

        public object GetSurrogateData()
        {
            return GetReferencedComponent();
        }

        /// <summary>The locator, its file relative to the workspace root, marked when it leads nowhere.</summary>
        internal override string ExportText
        {
            get
            {
                string[] steps = Steps();
                if (steps.Length == 0)
                {
                    return "";
                }
                steps[0] = RootPath.Current.GetRelativePath(steps[0]);
                string locator = string.Join(Locator.Separator, steps);
                return GetReferencedComponent() == null ? locator + " (unresolved)" : locator;
            }
        }

        internal string[] Steps()
        {
            string locator = GetProgrammaticValue();
            return string.IsNullOrEmpty(locator) ? new string[0] : locator.Split(new[] { Locator.Separator }, StringSplitOptions.None);
        }

        protected override string Parse(string text)
        {
            return text;
        }
    }

    /// <summary>Points at an item within Root; its locator holds only the steps from Root.</summary>
    public class LocalPointerQDItem : PointerQDItem
    {
        public LocalPointerQDItem(Type targetType)
            : base(targetType)
        {
        }

        public IQDContainer Root { get; set; }

        public override QDComponent GetReferencedComponent()
        {
            string[] steps = Steps();
            return steps.Length == 0 ? null : Locator.Resolve(Root as QDComponent, steps);
        }
    }
}
