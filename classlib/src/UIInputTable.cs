/*
 * Describes the UI input action table as nested records: a table of contexts keyed by ContextName,
 * each context holding per-platform input data, and each platform entry holding a vector of
 * UIInputControlMapPair mappings. The file has no logic beyond field setup and descriptions.
 */
using System;
using Quickdata;
using Quickdata.Components;
using Quickdata.Project;
using Quickdata.Export;

namespace classlib
{
    ///
    /// The UI input action table
    ///
    [Project("UI Input Action Table", "Input", ".qd", "UI Input Action Table (*.qd)|*.qd")]
    public class UIInputTable : RecordQDItem
    {
        /// <summary>
        /// Rows are keyed by ContextName, the string field of UIInputContextInfo.
        /// </summary>
        TableQDItem Contexts = new TableQDItem(new UIInputContextInfo(), "ContextName");

        public UIInputTable()
        {
            Contexts.Description = "The table of UI input action contexts";
        }
    }

    ///
    /// Specific context
    ///
    public class UIInputContextInfo : RecordQDItem
    {
        StringQDItem ContextName = new StringQDItem();
        /// <summary>
        /// Per-platform data is built from a UIInputPlatformInfo template.
        /// </summary>
        PlatformQDItem PlatformInputs = new PlatformQDItem(new UIInputPlatformInfo());

        public UIInputContextInfo()
        {
            ContextName.Description = "The name of this input context";
            PlatformInputs.Description = "The table of input mappings, separated by platform";
        }
    }

    public class UIInputPlatformInfo : RecordQDItem
    {
        /// <summary>
        /// Each element pairs a non-pointer input with its target inside this context.
        /// </summary>
        VectorQDItem UndirectedInputs = new VectorQDItem(new UIInputControlMapPair());
        public UIInputPlatformInfo()
        {
            UndirectedInputs.Description = "The mapping of non-pointer inputs and targets within this context";
        }
    }
}
