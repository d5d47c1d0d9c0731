using Quickdata;
using Quickdata.Components;
using Quickdata.Engine;

namespace sharedqdlib
{
    /// <summary>
    /// A single menu row; the text follows the language settings and the message is sent to the
    /// script when the row is chosen.
    /// </summary>
    public class UIMenuEntry : RecordQDItem
    {
        // the text to show in the menu, based on the language settings
        private Quickdata.Components.LocalizedStringQDItem Text = new Quickdata.Components.LocalizedStringQDItem();
        //which message to send to the script when the entry is selected.
        private Quickdata.Components.StringQDItem ScriptMessage = new Quickdata.Components.StringQDItem();

        public UIMenuEntry()
        {
            // Exported as a PString, so the script receives the message text itself rather than a
            // hash.
            ScriptMessage.ExportType = StringQDItem.ExportAs.PString;
        }
    }


    /// <summary>
    /// Data for a user interface menu.
    /// </summary>
    [Quickdata.Project("UI Menu Data", "UI", ".qd", "UI Menu Data (*.qd)|*.qd")]
    public class UIMenu : RecordQDItem
    {
        #region Member Variables

        //style for the items in the menu
        private Quickdata.Components.PointerQDItem enabledStyle = new Quickdata.Components.PointerQDItem(typeof(TextStyle));
        /// <summary>
        /// Like the enabled style, this may point only at TextStyle records.
        /// </summary>
        private Quickdata.Components.PointerQDItem disabledStyle = new Quickdata.Components.PointerQDItem(typeof(TextStyle));
        private Quickdata.Components.PointerQDItem highlightedStyle = new Quickdata.Components.PointerQDItem(typeof(TextStyle));

        // entries for the menu
        private Quickdata.Components.VectorQDItem vMenuEntries = new Quickdata.Components.VectorQDItem(new UIMenuEntry());


        #endregion

        #region Constructor

        /// <summary>
        /// Sets no descriptions or defaults, so every field keeps the component defaults.
        /// </summary>
        public UIMenu()
        {
            
        }


        #endregion
    }
}
