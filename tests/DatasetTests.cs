/*
 * Exports level lists, levels, screen lists, lobby map lists and zone files, and checks the
 * dataset files each export writes: their names, their order and their text. Names and Content
 * read an export's Datasets list by file name only, so the tests compare names without the output
 * folder. Dataset text holds backslashed paths, one per line joined by \n, and flag lines start
 * with a dash; many datasets end by including datasets\global.das. The zone test closes every
 * loaded file and switches the platform before its second export, so that export reads the files
 * again under the new platform.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Quickdata.Export;
using sharedqdlib;
using Xunit;

namespace QdTests
{
    public class DatasetTests : WorkspaceTest
    {
        /// <summary>The names of the datasets the export wrote, in order.</summary>
        static string[] Names(ExportBuilder export)
        {
            // Keeps the Datasets order, so an assertion on Names also checks the order in which
            // the export wrote them.
            List<string> names = new List<string>();
            foreach (string file in export.Datasets)
            {
                names.Add(Path.GetFileName(file));
            }
            return names.ToArray();
        }

        static string Content(ExportBuilder export, string name)
        {
            // Assert.Single fails the test when no dataset, or more than one, has this file name,
            // so a name written twice is caught here too.
            return File.ReadAllText(Assert.Single(export.Datasets, delegate (string file) { return Path.GetFileName(file) == name; }));
        }

        [Fact]
        public void LevelListAddsArtFileLevelsAndExcludesItsDatasets()
        {
            ExportBuilder export = Export("levels/town.qll");

            // harbour generates no dataset; the art file gets a level of its own.
            Assert.Equal(new[] { "town.das", "town_art.das" }, Names(export));
            Assert.EndsWith("\n-Objects town_art\n-hud\n-ai", Content(export, "town.das"));
            // The level list's dataset starts with the level's own dataset file and ends with the
            // art level's objects and the flags.
            Assert.StartsWith("levels\\town.dataset\n", Content(export, "town.das"));
            // The art file's dataset holds only the art file and the flags, with no global
            // include.
            Assert.Equal("levels\\town_art.ma\n-hud\n-ai", Content(export, "town_art.das"));

            // A level outside a list, exported twice in a session, names its art file once.
            LevelItem level = new LevelItem();
            level.levelFile.SetProgrammaticValueByString("levels/town.dataset");
            level.levelArtFile.SetProgrammaticValueByString("levels/town_art.ma");
            ExportBuilder builder = new ExportBuilder(Path.Combine(Path.GetTempPath(), "qdtests-export"));
            level.ExportBinaryData(builder, null);
            level.ExportBinaryData(builder, null);
            // Two exports into one builder still leave a single -Objects line in the postamble, so
            // the second export does not add it again.
            Assert.Equal("\n-Objects town_art\n-datasets\\global.das", level.Dataset.Postamble);
        }

        [Fact]
        public void LevelTakesTheGlobalTablesUIImagesThroughItsExtraDataset()
        {
            string[] lines = Content(Export("levels/town.qll"), "town.das").Split('\n');
            // Index 0 is the level's dataset file; the four lines after it, taken by
            // ArraySegment(lines, 1, 4), are the movie and the table's images in that order.
            Assert.Equal(new[] { "ui\\craft\\CraftMenu.swf", "textures\\ui\\wheel_tesla.dds", "textures\\ui\\part_tesla.dds", "textures\\ui\\part_ice.dds" },
                new ArraySegment<string>(lines, 1, 4));
        }

        [Fact]
        public void MoviesScreensAndLobbyMapsEachGiveADataset()
        {
            ExportBuilder menus = Export("ui/menus.qsl");
            Assert.Equal(new[] { "MainMenu.das", "Credits.das", "AbuseReport.das" }, Names(menus));
            Assert.Equal("ui\\movies\\MainMenu.swf\n-datasets\\global.das", Content(menus, "MainMenu.das"));
            Assert.Equal("ui\\movies\\Credits.swf\nui\\credits.qd\n-datasets\\global.das", Content(menus, "Credits.das"));
            Assert.Equal("ui\\movies\\AbuseReport.swf\nui\\bug_categories.qui\nui\\abuse_content.qui\n-datasets\\global.das", Content(menus, "AbuseReport.das"));
            Assert.Contains("quickdatas[0].name = Credits", menus.Written);
            // A screen that gives no movie reference exports without a name.
            Assert.Contains("quickdatas[0].name = ", Export("ui/bare.qsl").Written);

            ExportBuilder maps = Export("ui/lobbymaps.qml");
            Assert.Equal(new[] { "Docks.das", "Mill.das" }, Names(maps));
            Assert.Equal("textures\\lobby\\docks_bg.tga\ntextures\\lobby\\docks_button.tga\n-datasets\\global.das", Content(maps, "Docks.das"));
        }

        [Fact]
        public void ZoneStreamingWritesTheGridOrTheLayersByPlatform()
        {
            ExportBuilder pc = Export("levels/zones.qd");
            Assert.Equal(new[] { "zones_zone_1_1_.das", "zones_zone_1_2_.das", "MapData.das", "Map.das" }, Names(pc));
            Assert.Equal("models\\maps\\town_hires.ma\nmodels\\maps\\town_frame.ma", Content(pc, "Map.das"));
            Assert.Equal("levels\\town\\zones_zone_1_2_.ma\nsounds\\wind.zoneAmbient", Content(pc, "zones_zone_1_2_.das"));
            Assert.Empty(pc.Messages);

            Quickdata.Serialize.DataFile.CloseAll();
            Quickdata.Components.Workspace.CurrentPlatform = "wii";
            ExportBuilder wii = Export("levels/zones.qd");
            Assert.Equal(new[] { "zones_ZoneLowLod_Data_0.das", "zones_ZoneLowLod_Data_1.das", "MapData.das" }, Names(wii));
            Assert.DoesNotContain(wii.Written, delegate (string line) { return line.StartsWith("Data["); });
            Assert.Equal("levels\\town\\zones_low_1.ma\n-datasets\\global.das", Content(wii, "zones_ZoneLowLod_Data_0.das"));
            Assert.Equal(new[] { "warning: Gap between layer [2] and [4] (at levels/zones.qd#ZoneLowLod)" }, Messages(wii));
            // Exported again in the session, the map dataset has its lines once.
            Assert.Equal("$budget 1800000 \nmodels\\maps\\town_map.ma\n-datasets\\global.das", Content(Export("levels/zones.qd"), "MapData.das"));
        }
    }
}
