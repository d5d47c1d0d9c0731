/*
 * Tests ZoneStreamManager on the workspace's levels/zones.qd. Each test opens the record through
 * QdHost, fills it from the zone files with LoadDataFromFileName, and then reads items back by
 * path with Item, which opens the file again through Host.Open. The first test also checks the
 * sounds postamble and a zone's child dataset from a full export. It then loads from a temporary
 * folder whose message box a timer closes. The second test switches to the wii platform and
 * expects low-resolution layers and no LOD resources.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Quickdata.Components;
using Quickdata.Components.ResourceReferences;
using Quickdata.Export;
using sharedqdlib;
using Xunit;

namespace QdTests
{
    /// <summary>ZoneStreamManager's helpers for other tools, on the zone files of levels/town.</summary>
    public class ZoneHelperTests : WorkspaceTest
    {
        [Fact]
        public void GridFillsFromTheZoneFilesAndNamesTheirDatasets()
        {
            ZoneStreamManager zones = (ZoneStreamManager)QdHost.Host.Open(FileOf("levels/zones.qd"));
            zones.LoadDataFromFileName(FileOf("levels/zones.qd"));

            // Row 1 is reused; row 2 is added; a zone's map texture is set only when its file exists.
            Assert.Equal(FileOf("levels/town/zones_zone_2_1_.ma"), Item<ObjectReference>("levels/zones.qd", "Data[1][0].ZoneObject").FullFileName);
            Assert.Equal(FileOf("raw/textures/HUD/HUD_mapText_zones_2_1_d.tga"), Item<TextureReferenceQDItem>("levels/zones.qd", "Data[1][0].MapTexture").FullFileName);
            Assert.Equal("", Item<TextureReferenceQDItem>("levels/zones.qd", "Data[1][1].MapTexture").FullFileName);
            Assert.Equal(4, zones.GetLodResources().Count);
            Assert.False(zones.NoStreaming());

            ExportBuilder builder = new ExportBuilder(FileOf("out"));
            // The postamble has one "*Sounds" line for each of the four zone files, each naming a
            // .das file under the builder's out folder. The lines are joined with "\n", and the
            // text starts with one.
            Assert.Equal("\n*Sounds out\\zones_zone_1_1_.das\n*Sounds out\\zones_zone_1_2_.das\n*Sounds out\\zones_zone_2_1_.das\n*Sounds out\\zones_zone_2_2_.das",
                zones.WritePostAmble(builder));

            // Each zone's dataset becomes a child of the master dataset.
            DatasetMaker master = new DatasetMaker();
            master.DataSetName = "Town";
            zones.LoadDataSet(master);
            // Index 3 of a fresh export should hold zone 2_2's dataset, whose text opens with the
            // $childto line naming Town.
            string zone = System.IO.File.ReadAllText(Export("levels/zones.qd").Datasets[3]);
            Assert.Equal("$childto Town\n$multipassbudget 5000000 \nlevels\\town\\zones_zone_2_2_.ma\n-datasets\\global.das\n!sounds", zone);

            // Row 2 with a file more than row 1: a message box, which the designer closes, and the
            // row keeps row 1's width.
            string folder = Path.Combine(Path.GetTempPath(), "qdtests-zones");
            Directory.CreateDirectory(Path.Combine(folder, "town"));
            // Row 1 gets 1_1 and 1_2, and row 2 gets 2_1 to 2_3, one file more than row 1. Only
            // the names matter, so the files are empty.
            foreach (string zoneFile in new[] { "1_1", "1_2", "2_1", "2_2", "2_3" })
            {
                File.WriteAllText(Path.Combine(folder, "town", "zones_zone_" + zoneFile + "_.ma"), "");
            }
            // A Windows Forms timer ticks on this thread only while a message loop runs, such as
            // the one a modal box runs. Each tick closes the first open form while the load below
            // waits.
            Timer close = new Timer { Interval = 100 };
            close.Tick += delegate (object sender, EventArgs e)
            {
                if (Application.OpenForms.Count > 0)
                {
                    Application.OpenForms[0].Close();
                }
            };
            close.Start();
            zones.LoadDataFromFileName(Path.Combine(folder, "zones.qd"));
            // Disposing stops the timer, so it cannot close forms after this load.
            close.Dispose();
            // A count of 2 shows that row 2 kept row 1's width rather than taking all three of its
            // files.
            Assert.Equal(2, Item<VectorQDItem>("levels/zones.qd", "Data[1]").Count);
        }

        [Fact]
        public void LowResolutionFillsTheLayersAndTheirLoadLines()
        {
            // This overrides the pc platform that the base constructor set, before the record is
            // opened and filled.
            Workspace.CurrentPlatform = "wii";
            ZoneStreamManager zones = (ZoneStreamManager)QdHost.Host.Open(FileOf("levels/zones.qd"));
            zones.LoadDataFromFileName(FileOf("levels/zones.qd"));

            // Rows 1 to 2 of 1000 each: the line lies 1000 in; rows 4 to 5 have no files.
            Assert.Equal(1000, Item<FloatQDItem>("levels/zones.qd", "ZoneLowLod.Data[0].ZLoadLine").GetProgrammaticValue());
            Assert.Equal(4000, Item<FloatQDItem>("levels/zones.qd", "ZoneLowLod.Data[1].ZLoadLine").GetProgrammaticValue());
            // The first layer holds all four zone objects. Index 3 is 2_2, so they run row by row.
            Assert.Equal(4, Item<VectorQDItem>("levels/zones.qd", "ZoneLowLod.Data[0].vZoneObjects").Count);
            Assert.Equal(FileOf("levels/town/zones_zone_2_2_.ma"), Item<ObjectReference>("levels/zones.qd", "ZoneLowLod.Data[0].vZoneObjects[3].zone").FullFileName);
            Assert.Empty(zones.GetLodResources());
            Assert.False(zones.NoStreaming());
        }
    }
}
