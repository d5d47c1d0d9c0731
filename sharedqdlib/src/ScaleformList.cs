/*
 * Defines two records. ScaleformList holds a name and two tables, one of ScaleformItem movie
 * entries and one of ScaleformScreenData wrappers. PopulationTestData holds the settings for a
 * population test: what to place, the spacing, the per-wave counts, the timing and a results path.
 */
using System;
using QDQC = Quickdata.Components;
using Quickdata.Components;

namespace sharedqdlib
{
 /// <summary>
    /// A list of Scaleform movies for the game.
    /// </summary>
    [Quickdata.Project("ScaleformMovie list", "Scaleform", ".qsl", "ScaleformMovie list (*.qsl)|*.qsl")]
    public class ScaleformList : Quickdata.Components.RecordQDItem
    {
        #region Member Variables

        /// <summary>
        /// The name of this list of movies.
        /// </summary>
        private QDQC.StringQDItem name = new QDQC.StringQDItem();

        /// <summary>
        /// The movies in this list.
        /// </summary>
        private QDQC.TableQDItem movies = new QDQC.TableQDItem(new ScaleformItem());

        /// <summary>
        /// the quickdatas
        /// </summary>
        private QDQC.TableQDItem quickdatas = new QDQC.TableQDItem(new ScaleformScreenData());


        #endregion

        #region Constructor

        /// <summary>
        /// Descriptions are set on each table's ChildTemplate, cast to its row type, so every new
        /// row starts with that description.
        /// </summary>
        public ScaleformList()
        {
            name.Description = "The name of this list of Scaleform Movies.";
            ((ScaleformItem)movies.ChildTemplate).Description = "The movies in this level list.";
            ((ScaleformScreenData)quickdatas.ChildTemplate).Description = "Quickdata wrappers that contain the movie as well as additional data files for that movie.";

        }

        #endregion

        #region Functions

        /// <summary>
        /// Adds no steps of its own; the export is exactly the base record export.
        /// </summary>
        public override void ExportBinaryData(Quickdata.Export.ExportBuilder builder, Quickdata.Export.TypeReference typeReference)
        {
            // call the normal export base on myself (write to the export builder).
            base.ExportBinaryData(builder, typeReference);
        }

        #endregion
    }

    /// <summary>
    /// PopulationTestData
    /// </summary>
    [Quickdata.Project("Population Test Data", "Game", ".qd", "Population Test Data File(*.qd|*.qd")]
    public class PopulationTestData : Quickdata.Components.RecordQDItem
    {
        /// <summary>
        /// resourceToPopulate is an object reference that is not marked for dataset inclusion.
        /// </summary>
        private QDQC.ResourceReferences.ObjectReference resourceToPopulate = new QDQC.ResourceReferences.ObjectReference();
        private QDQC.FloatQDItem spacingX = new FloatQDItem();
        private QDQC.FloatQDItem spacingZ = new FloatQDItem();
        /// <summary>
        /// The vector holds one integer per wave. An empty vector gives no wave counts.
        /// </summary>
        private QDQC.VectorQDItem populationAmounts = new VectorQDItem(new QDQC.IntQDItem());
        private QDQC.FloatQDItem waveDuration = new FloatQDItem();
        private QDQC.IntQDItem delayBeforeStart = new QDQC.IntQDItem();
        private QDQC.StringQDItem outputResultsPath = new QDQC.StringQDItem();

        public PopulationTestData()
        {
            resourceToPopulate.Description = "Which resource should be populated.";

            spacingX.Description = "The space in X between the populated items.";
            spacingX.DefaultValue = 5;

            spacingZ.Description = "The space in Z between the populated items.";
            spacingZ.DefaultValue = 5;

            populationAmounts.Description = "The different amounts of items that should be populated at each wave of the test.";

            waveDuration.Description = "The amount of time each wave lasts.";
            waveDuration.DefaultValue = 10;

            delayBeforeStart.Description = "The amount of time before the test starts.";
            delayBeforeStart.DefaultValue = 5;
            // Only delayBeforeStart sets an explicit integer width, a 32-bit integer.
            delayBeforeStart.IntegralType = QDQC.IntQDItem.IntegerType.Integer32;

            outputResultsPath.Description = "Where the semicolon-delimited results of the test should be saved to.";
            // The default is read from the EORPROJ environment variable once, when the record is
            // built. If the variable is unset, the null concatenates as empty and the default
            // becomes "\PopulationTestResults.txt".
            outputResultsPath.DefaultValue = System.Environment.GetEnvironmentVariable("EORPROJ") + "\\" + "PopulationTestResults.txt";

        }
    }
}
