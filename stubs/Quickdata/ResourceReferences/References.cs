// Stand-in for the Quickdata editor framework (the host that loads these plug-ins); not the real
// framework. References to resource files: each holds a path, relative to the workspace root or
// full, and gives it back as a full path.
using System;
using Quickdata.Serialize;

namespace Quickdata.Components.ResourceReferences
{
    /// <summary>A reference to a resource file.</summary>
    public abstract class ResReferenceQDItem : ValueQDItem<string>
    {
        protected ResReferenceQDItem()
        {
            DefaultValue = "";
        }

        /// <summary>Set when the file is only a lookup key, not a resource the data needs.</summary>
        public bool DoNotAddReference { get; set; }

        public string FullFileName
        {
            get { return GetProgrammaticValueFileName(); }
        }

        /// <summary>The full path of the referenced file; "" when none is set.</summary>
        public string GetProgrammaticValueFileName()
        {
            return global::RootPath.GetFullPath(GetProgrammaticValue());
        }

        public void SetProgrammaticValueByString(string path)
        {
            SetProgrammaticValue(path);
        }

        /// <summary>The name of the referenced file, without folder or extension.</summary>
        public override string GetValue()
        {
            return System.IO.Path.GetFileNameWithoutExtension(FullFileName);
        }

        internal override string ExportText
        {
            get { return RootPath.Current.GetRelativePath(FullFileName); }
        }

        protected override string Parse(string text)
        {
            return text;
        }
    }

    /// <summary>A reference to another data file, loaded on demand into its record.</summary>
    public class QuickdataReferenceQDItem : ResReferenceQDItem
    {
        public QuickdataReferenceQDItem()
            : this(null)
        {
        }

        public QuickdataReferenceQDItem(Type quickdataType)
        {
            QuickdataType = quickdataType;
        }

        /// <summary>The record type the editor offers files of; null for any.</summary>
        public Type QuickdataType { get; set; }
        public string FileFilter { get; set; }
        public bool HideChildData { get; set; }

        /// <summary>The record loaded from the referenced file, or null when none is set or it does not load.</summary>
        public QDComponent GetQDResource()
        {
            return DataFile.TryLoad(FullFileName);
        }

        /// <summary>The checksum of the referenced file's full path, ignoring case.</summary>
        public uint GetChecksum()
        {
            string file = FullFileName;
            return Checksum.ComputeNoCase(file, 0, file.Length);
        }
    }

    public class ObjectReference : ResReferenceQDItem
    {
    }

    public class ModelReferenceQDItem : ResReferenceQDItem
    {
    }

    public class TextureReferenceQDItem : ResReferenceQDItem
    {
    }

    public class SoundReferenceQDItem : ResReferenceQDItem
    {
    }

    public class ParticleEffectReferenceQDItem : ResReferenceQDItem
    {
    }

    public class AnimReferenceQDItem : ResReferenceQDItem
    {
    }

    public class SkeletonReferenceQDItem : ResReferenceQDItem
    {
    }

    public class HavokReferenceQDItem : ResReferenceQDItem
    {
    }

    public class ScaleformReferenceQDItem : ResReferenceQDItem
    {
    }

    public class FontReferenceQDItem : ResReferenceQDItem
    {
    }

    public class DecalReferenceQDItem : ResReferenceQDItem
    {
    }

    public class AudioStreamReferenceQDItem : ResReferenceQDItem
    {
    }

    public class AudioBusReferenceQDItem : ResReferenceQDItem
    {
    }

    public class SimUnitReferenceQDItem : ResReferenceQDItem
    {
    }

    public class ActionReferenceQDItem : ResReferenceQDItem
    {
    }
}
