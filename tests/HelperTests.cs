using classlib;
using QdHost;
using Quickdata.Components;
using sharedqdlib;
using Xunit;

namespace QdTests
{
    /// <summary>The public calls other tools make; the zone helpers are in ZoneHelperTests.</summary>
    public class HelperTests : WorkspaceTest
    {
        [Fact]
        public void AudioNameListReadsTheSwfinfoFilesByTableAndMovie()
        {
            const string events = "events/event/@name";
            // Every readable .swfinfo file; Broken.swfinfo is skipped.
            Assert.Equal(new[] { "Alarm", "Back", "Click" }, UIAudioTable.BuildSwfInfoNameList((string[])null, null, null, events));
            // Table names match in any case; a movie other than the table's gives nothing.
            Assert.Equal(new[] { "Alarm" }, UIAudioTable.BuildSwfInfoNameList("UIAudio_HUD", null, null, events));
            Assert.Empty(UIAudioTable.BuildSwfInfoNameList("uiaudio_hud", "MainMenu", null, events));
        }

        [Fact]
        public void CallersDatasetTakesHavokTestObjectsAndAPartsImages()
        {
            DatasetMaker maker = new DatasetMaker();
            Item<HavokTestData>(@"settings\game.qgm", "testHavokData").AddResourcesToDataset(maker);
            ((CraftPartBase)Host.Open(FileOf(@"data\contra\qdata\craftpart\payload_tesla.qd"))).ExtractUIDataSet(maker);

            // The unset row adds nothing.
            Assert.Equal(new[] { @"objects\crate.ma", @"objects\barrel.ma", @"textures\ui\wheel_tesla.dds", @"textures\ui\part_tesla.dds" },
                maker.ResourcePaths);
        }
    }
}
