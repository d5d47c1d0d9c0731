// Stand-in for the Quickdata editor framework (the host that loads these plug-ins); not the real
// framework. Messages, locations, locators and checksums, as the plug-ins call them.
using System;
using System.Collections.Generic;
using System.Text;
using Quickdata.Components;

namespace Quickdata
{
    /// <summary>Where an item lives: the file of its root record and its path inside it.</summary>
    public class QDLocation
    {
        public QDLocation(string filename, string path)
        {
            Filename = filename;
            Path = path;
        }

        /// <summary>Full path of the file the root was loaded from; null when it has none.</summary>
        public string Filename { get; private set; }
        public string Path { get; private set; }

        public override string ToString()
        {
            string file = Filename == null ? "(unsaved)" : RootPath.Current.GetRelativePath(Filename);
            return string.IsNullOrEmpty(Path) ? file : file + "#" + Path;
        }
    }

    /// <summary>A message sent to the editor, such as an export warning.</summary>
    public class QDEventArgs : EventArgs
    {
        public enum EventKind
        {
            Warning = 0,
            WARNING = 0,
            Error = 1,
            ERROR = 1,
            Fatal = 2,
        }

        public QDEventArgs(string message, QDLocation location)
            : this(message, location, EventKind.Warning)
        {
        }

        public QDEventArgs(string message, QDLocation location, EventKind kind)
        {
            Message = message;
            Location = location;
            Kind = kind;
        }

        public string Message { get; private set; }
        public QDLocation Location { get; private set; }
        public EventKind Kind { get; private set; }

        public override string ToString()
        {
            string kind = Kind == EventKind.Fatal ? "fatal" : Kind == EventKind.Error ? "error" : "warning";
            return kind + ": " + Message + " (at " + Location + ")";
        }
    }

    /// <summary>
    /// A pointer's value is a locator: a data file, then the field names and row keys that lead to
    /// the item, joined by Separator, e.g. file|vGameText|[Title]. Rows of a keyed table are named
    /// by their key, other rows by their position.
    /// </summary>
    public static class Locator
    {
        public const string Separator = "|";

        internal static QDComponent Resolve(QDComponent start, IEnumerable<string> steps)
        {
            QDComponent current = start;
            foreach (string step in steps)
            {
                if (current == null)
                {
                    return null;
                }
                current = Find(current, step.Trim());
            }
            return current;
        }

        static QDComponent Find(QDComponent container, string step)
        {
            if (!step.StartsWith("[") || !step.EndsWith("]"))
            {
                return QDComponent.FindNamed(container.Children, step);
            }

            string key = step.Substring(1, step.Length - 2);
            VectorQDItem rows = container as VectorQDItem;
            if (rows == null)
            {
                return null;
            }
            TableQDItem table = rows as TableQDItem;
            int index = 0;
            foreach (QDComponent row in rows)
            {
                RecordQDItem record = row as RecordQDItem;
                object rowKey = table != null && table.KeyField != null && record != null ? record.GetComparerForSorting() : null;
                if (rowKey != null ? rowKey.ToString() == key : index.ToString() == key)
                {
                    return row;
                }
                index++;
            }
            return null;
        }
    }

    /// <summary>CRC-32 of text, ignoring case.</summary>
    public static class Checksum
    {
        public static uint ComputeNoCase(string text, int start, int length)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in Encoding.UTF8.GetBytes(text.Substring(start, length).ToLowerInvariant()))
            {
                crc ^= b;
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return ~crc;
        }
    }
}
