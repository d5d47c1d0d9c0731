// Stand-in for the Quickdata editor framework (the host that loads these plug-ins); not the real
// framework. The items that hold one value: numbers, flags, text, enums, colours.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;

namespace Quickdata.Components
{
    /// <summary>An item holding one value; the default stands while no value is set.</summary>
    public abstract class ValueQDItem<T> : QDComponent
    {
        T m_value;
        bool m_isSet;

        public T DefaultValue { get; set; }

        /// <summary>True once a value has been set, by the data file, an edit or the code.</summary>
        public bool IsSet
        {
            get { return m_isSet; }
        }

        public T GetProgrammaticValue()
        {
            return m_isSet ? m_value : DefaultValue;
        }

        public void SetProgrammaticValue(T value)
        {
            m_value = value;
            m_isSet = true;
        }

        public override string GetValue()
        {
            return Format(GetProgrammaticValue());
        }

        public override void SetValue(string value, object context)
        {
            SetProgrammaticValue(Parse(value));
            RaiseValueChanged();
        }

        /// <summary>A value outside the range that the plug-in gave the item is refused too.</summary>
        public override void SetTypedValue(string value)
        {
            string outOfRange = EditableInRecord ? OutOfRange(Parse(value)) : null;
            if (outOfRange != null)
            {
                throw new ArgumentException(outOfRange);
            }
            base.SetTypedValue(value);
        }

        /// <summary>Why the value lies outside the item's range; null when it lies inside.</summary>
        protected virtual string OutOfRange(T value)
        {
            return null;
        }

        public override void ResetValue(object context)
        {
            m_value = default(T);
            m_isSet = false;
            RaiseValueChanged();
        }

        protected abstract T Parse(string text);

        protected virtual string Format(T value)
        {
            return value == null ? "" : value.ToString();
        }

        internal override void CopyValueFrom(QDComponent source)
        {
            ValueQDItem<T> other = (ValueQDItem<T>)source;
            m_value = other.m_value;
            m_isSet = other.m_isSet;
        }

        internal override void ReadXml(XElement element, List<string> problems)
        {
            try
            {
                SetValue(element.Value.Trim(), null);
            }
            catch (FormatException e)
            {
                problems.Add(Problem(this, element, e.Message));
            }
            catch (ArgumentException e)
            {
                problems.Add(Problem(this, element, e.Message));
            }
            catch (OverflowException e)
            {
                problems.Add(Problem(this, element, e.Message));
            }
        }
    }

    public class FloatQDItem : ValueQDItem<double>
    {
        /// <summary>No range until the plug-in sets one.</summary>
        public FloatQDItem()
        {
            MinValue = double.MinValue;
            MaxValue = double.MaxValue;
        }

        public double MinValue { get; set; }
        public double MaxValue { get; set; }

        /// <summary>Compared as floats: the plug-ins give bounds such as 0.1f, and 0.1 lies inside them.</summary>
        protected override string OutOfRange(double value)
        {
            float single = (float)value;
            return single < (float)MinValue ? "the least value is " + Format(MinValue) : single > (float)MaxValue ? "the greatest value is " + Format(MaxValue) : null;
        }

        protected override double Parse(string text)
        {
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>A value that came from a float shows as that float.</summary>
        protected override string Format(double value)
        {
            float single = (float)value;
            return single == value ? single.ToString(CultureInfo.InvariantCulture) : value.ToString("R", CultureInfo.InvariantCulture);
        }
    }

    public class IntQDItem : ValueQDItem<long>
    {
        /// <summary>The width and sign the value is exported with.</summary>
        public enum IntegerType
        {
            INT32,
            Integer32,
            SignedInt32,
            UINT16,
            LONG,
        }

        /// <summary>No range until the plug-in sets one.</summary>
        public IntQDItem()
        {
            MinValue = long.MinValue;
            MaxValue = long.MaxValue;
        }

        public IntegerType IntegralType { get; set; }
        public long MinValue { get; set; }
        public long MaxValue { get; set; }

        protected override string OutOfRange(long value)
        {
            return value < MinValue ? "the least value is " + Format(MinValue) : value > MaxValue ? "the greatest value is " + Format(MaxValue) : null;
        }

        protected override long Parse(string text)
        {
            return long.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        protected override string Format(long value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }

    public class BoolQDItem : ValueQDItem<bool>
    {
        /// <summary>The default as text, "True" or "False".</summary>
        public new string DefaultValue
        {
            get { return Format(base.DefaultValue); }
            set { base.DefaultValue = Parse(value); }
        }

        public bool DefaultValueBool
        {
            get { return base.DefaultValue; }
            set { base.DefaultValue = value; }
        }

        protected override bool Parse(string text)
        {
            return bool.Parse(text.Trim());
        }

        protected override string Format(bool value)
        {
            return value ? "True" : "False";
        }
    }

    public class StringQDItem : ValueQDItem<string>
    {
        /// <summary>How the game reads the text: as written, hashed, as a name, and so on.</summary>
        public enum ExportAs
        {
            String,
            PString,
            Name,
            ExportAsName,
            FileName,
            TypeDependent,
            DCase,
            FourCC,
            U32,
            U64,
            Hashcode,
            StringAndHashcode,
            HASHED_TEXT_REFERENCE,
            CRCString,
            PSYNC_CRC32,
            AttachmentHash,
            KEY_STRING,
            STRINGKEY,
            STRINGHASH,
            StringId,
        }

        public StringQDItem()
        {
            DefaultValue = "";
        }

        public ExportAs ExportType { get; set; }

        public string GetExportValue()
        {
            return GetProgrammaticValue();
        }

        protected override string Parse(string text)
        {
            return text;
        }
    }

    /// <summary>Text in the designer's language.</summary>
    public class LocalizedStringQDItem : StringQDItem
    {
    }

    /// <summary>A curve, kept as the text of its keys.</summary>
    public class CurveQDItem : StringQDItem
    {
    }

    /// <summary>
    /// Text chosen from a list that the plug-in builds; before a change the plug-in may refuse the
    /// proposed value, which it reads from the item.
    /// </summary>
    public class StringDropdownQDItem : StringQDItem
    {
        public event BuildStringArrayDelegate StringListBuilder;
        public event EditableQDItemValueChangingEventHandler ValueChanging;

        /// <summary>The choices the dropdown offers.</summary>
        public string[] GetChoices()
        {
            BuildStringArrayDelegate builder = StringListBuilder;
            return builder == null ? new string[0] : builder();
        }

        /// <summary>Throws ArgumentException with the plug-in's message when it refuses the value.</summary>
        public override void SetValue(string value, object context)
        {
            EditableQDItemValueChangingEventHandler changing = ValueChanging;
            if (changing != null)
            {
                QDComponent before = (QDComponent)MemberwiseClone();
                SetProgrammaticValue(value);
                EditableQDItemValueChangingEventArgs e = new EditableQDItemValueChangingEventArgs();
                changing(this, e);
                if (e.Cancelled)
                {
                    CopyValueFrom(before);
                    throw new ArgumentException(e.CancelMessage);
                }
            }
            base.SetValue(value, context);
        }

        internal override void AfterMemberwiseClone()
        {
            StringListBuilder = null;
            ValueChanging = null;
        }
    }

    /// <summary>A member, or for a flags enum a set of members, of a compiled enum.</summary>
    public class EnumQDItem : ValueQDItem<string>
    {
        public EnumQDItem(Type enumType)
        {
            EnumType = enumType;
            string[] names = Enum.GetNames(enumType);
            DefaultValue = names.Length > 0 ? names[0] : "";
        }

        public Type EnumType { get; private set; }

        /// <summary>The member names, each followed by its description when it has one.</summary>
        public string[] GetChoices()
        {
            List<string> choices = new List<string>();
            foreach (string name in Enum.GetNames(EnumType))
            {
                FieldInfo field = EnumType.GetField(name);
                DescriptionAttribute description = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
                choices.Add(description == null ? name : name + " (" + description.Description + ")");
            }
            return choices.ToArray();
        }

        protected override string Parse(string text)
        {
            return text;
        }
    }

    /// <summary>A colour, red, green, blue and alpha from 0 to 1.</summary>
    public class ColorQDItem : RecordQDItem
    {
        FloatQDItem r = new FloatQDItem();
        FloatQDItem g = new FloatQDItem();
        FloatQDItem b = new FloatQDItem();
        FloatQDItem a = new FloatQDItem();

        public void SetDefaultValue(float red, float green, float blue, float alpha)
        {
            r.DefaultValue = red;
            g.DefaultValue = green;
            b.DefaultValue = blue;
            a.DefaultValue = alpha;
        }
    }

    /// <summary>A button in the editor; the editor raises ExecuteButtonPressed when it is pressed.</summary>
    public class ExecuteButton : QDComponent
    {
        public ExecuteButton()
        {
            Serialize = false;
            Export = false;
        }

        public event EventHandler ExecuteButtonPressed;

        /// <summary>What the editor does when the designer presses the button.</summary>
        public void Press()
        {
            EventHandler pressed = ExecuteButtonPressed;
            if (pressed != null)
            {
                pressed(this, EventArgs.Empty);
            }
        }

        internal override void AfterMemberwiseClone()
        {
            ExecuteButtonPressed = null;
        }

        internal override void CopyValueFrom(QDComponent source)
        {
        }

        internal override void ReadXml(XElement element, List<string> problems)
        {
        }
    }
}
