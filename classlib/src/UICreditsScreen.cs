/*
 * Defines the credits screen as a Scaleform screen with two references, a Scaleform movie and a
 * quickdata file holding the credits. Both references are added to the dataset, and the movie is
 * returned as the screen's Scaleform reference.
 */
using Quickdata;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using sharedqdlib;

namespace classlib
{
    ///
    /// UI Credits Screen.
    ///
    [Project("UICreditsScreen", "Scaleform", ".qui", "UI Credits Screen(*.qui)|*.qui")]
    class UICreditsScreen : ScaleformScreenBase
    {
        private ScaleformReferenceQDItem CreditsUIScreen = new ScaleformReferenceQDItem();
        private QuickdataReferenceQDItem CreditsQuickdata = new QuickdataReferenceQDItem();
        public UICreditsScreen()
        {
            CreditsUIScreen.Description = "Scaleform file for the Credits Screen.";
            CreditsQuickdata.Description = "Quickdata that has all the Credits in it";
            // The picker is limited to .qd files, and HideChildData keeps the referenced credits
            // data from being shown inline.
            CreditsQuickdata.FileFilter = "Credits (*.qd)|*.qd";
            CreditsQuickdata.HideChildData = true;
        }

        ///
        /// Adds the credits screen and the credits data to the dataset
        ///
        public override void AppendExtraDataset(Quickdata.Components.DatasetMaker dataset)
        {            
            // Both references are added so that the movie and the credits data are included with
            // the screen.
            dataset.AddResource(CreditsUIScreen);
            dataset.AddResource(CreditsQuickdata);
        }

        ///
        /// Get the UI screen
        ///
        public override ScaleformReferenceQDItem GetScaleformReference()
        {
            // The credits movie is the screen's only Scaleform file.
            return CreditsUIScreen;
        }

    } 
}
