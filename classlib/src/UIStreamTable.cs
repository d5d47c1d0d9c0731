/*
 * Holds a single list of audio stream references that, by its description, are played as random
 * round-robin music.
 */
using System.Collections.Generic;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;

namespace classlib
{
    /// <summary>
    /// Description of UIStreamTable.
    /// </summary>
    [Quickdata.ProjectAttribute("UI Stream Table", "Audio", ".qd", "UI Stream Table (*.qd)|*.qd")]
    public class UIStreamTable : RecordQDItem
    {
        #region Quickdata Members
        /// <summary>
        /// Each entry is an AudioStreamReferenceQDItem built from this template.
        /// </summary>
        private VectorQDItem streams = new VectorQDItem(new AudioStreamReferenceQDItem());
	    public UIStreamTable()
	    {
		    streams.Description = "List of streaming music to be played in random round-robin.";
	    }
        #endregion
    }
}
