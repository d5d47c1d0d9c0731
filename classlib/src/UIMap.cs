/*
 * Declares the language, platform and keyboard-modifier enums and the records that map an input to
 * a UI action. A map pair holds one input and one action. The input is a union that holds one of
 * four combo kinds, one per PS3, Xbox 360, Wii or keyboard, and the action names a UI target and a
 * navigation code. A keyboard combo pairs a key, listed in an external enum file, with modifier
 * flags.
 */
using System;

using Quickdata;
using Quickdata.Validation;
using Quickdata.Types.Converter;
using Quickdata.Types.Loader;
using Quickdata.Types.Saver;
using Quickdata.Types.Grammar.Attributes;
using Quickdata.Types.Exceptions;
using Quickdata.Components;
using Quickdata.Components.Collections;
using Quickdata.Components.ResourceReferences;
using Quickdata.Types;
using Quickdata.Types.Resources;
using Quickdata.Serialize;
using Quickdata.Unions;
using Quickdata.Resources;
using Quickdata.Path;
using Quickdata.Utility.ListSelector;
using Quickdata.Instancing;
using Quickdata.Instancing.ComponentInterface;

using Quickdata.Engine;

using sharedqdlib;

namespace classlib {
    /// <summary>
    /// Only one language value is defined.
    /// </summary>
    public enum Languages {
        english,
    }

    public enum Platforms {
        pc,
        xenon,
        ps3
    }

    /// <summary>
    /// The values are distinct bits, so they combine. For example, Shift | Ctrl is 3 and Shift |
    /// Ctrl | Alt is 7, while None is 0.
    /// </summary>
    [Flags]
    public enum KeyboardModifiers {
        None = 0,
        Shift = 1,
        Ctrl = 2,
        Alt = 4
    }

    public class UIInputActionInfo : RecordQDItem {
        private StringQDItem TargetID = new StringQDItem();
        private StringQDItem NavCode = new StringQDItem();

        public UIInputActionInfo() {
            TargetID.Description = "The ID of the UI target";
            NavCode.Description = "The navigation code string to send to ActionScript";
        }
    }

    public class UIInputControlMapPair : RecordQDItem {
        /// <summary>
        /// The field is typed as the base UnionQDItem but holds a UIInputControlInfo, which
        /// supplies the four combo options.
        /// </summary>
        private UnionQDItem Input = new UIInputControlInfo();
        private UIInputActionInfo Action = new UIInputActionInfo();

        public UIInputControlMapPair() {
            Input.Description = "The input that must be triggered for this action to work";
            Action.Description = "The action to execute when the input is triggered";
        }
    }

    /// <summary>
    /// As a union, it holds one of the four combos, not all four at once.
    /// </summary>
    public class UIInputControlInfo : UnionQDItem {
        private ButtonComboForPs Ps3Buttons = new ButtonComboForPs();
        private ButtonComboForXbox360 Xbox360Buttons = new ButtonComboForXbox360();
        private ButtonComboForWii WiiButtons = new ButtonComboForWii();
        private KeyboardKeyCombo KeyboardCombo = new KeyboardKeyCombo();
    }

    public class KeyboardKeyCombo : RecordQDItem {
        /// <summary>
        /// The key list is read from InputCodeKeyboard.enum under data\engine\enumerations.
        /// </summary>
        private EnumFromFileQDItem KeyboardKey = new EnumFromFileQDItem("data\\engine\\enumerations\\InputCodeKeyboard.enum", false);
        /// <summary>
        /// Backed by the flags enum, so one value can hold several modifiers at once.
        /// </summary>
        private EnumQDItem Modifiers = new EnumQDItem(typeof(KeyboardModifiers));

        public KeyboardKeyCombo() {
            KeyboardKey.Description = "The key on the keyboard to be pressed";
            Modifiers.Description = "Any modifier keys that must be pressed before and in combination with the main key";
        }
    }
}
