/*
 * Exports single quickdata files from the test workspace and checks the lines written, the files
 * the export depends on and the messages it reports. Each message is a severity, the text and a
 * location in brackets; the location is the path as passed, plus an optional # and field path.
 * Several tests export, change a loaded file through Show or an item, and export again in the same
 * session, so the later export sees the earlier edit. Parts holds the craft part folder with
 * forward slashes, and the messages echo paths in that form.
 */
using System.Collections.Generic;
using QdHost;
using Quickdata.Components;
using Quickdata.Export;
using Xunit;

namespace QdTests
{
    public class ExportTests : WorkspaceTest
    {
        const string Parts = "data/contra/qdata/craftpart/";

        [Fact]
        public void CraftPartExportsSlotTypesAndHudKeys()
        {
            ExportBuilder export = Export(Parts + "payload_tesla.qd");

            // Enum values are written as the name followed by the numeric value in brackets.
            Assert.Contains("Slot = WEAPON_SLOTS_Payload (10)", export.Written);
            // The payload's damage goes through EDamagePayloads in weapontypes.h.
            Assert.Contains("damagePayload = DAMAGE_PAYLOAD_Tesla (131072)", export.Written);
            Assert.Contains("PayloadType = CPPL_Tesla (2)", export.Written);
            Assert.Contains("HudData.UITextureName = wheel_tesla", export.Written);
            Assert.Contains("HudData.TitleTextKey = $TeslaTitle", export.Written);
            Assert.Contains("HudData.DescriptionTextKey = $TeslaText", export.Written);
            // Listed in the global table and by its key, with a valid alternate: nothing to report.
            Assert.Empty(export.Messages);
            // The part's unlock key file is counted among the files the export depends on.
            Assert.Contains(FileOf(Parts + "key_gold.qdKey"), export.FileDependencies);
        }

        [Theory]
        [InlineData("chassis_launcher.qd", "ChassisType = CHASSIS_Launcher (1)")]
        [InlineData("trigger_burst.qd", "TriggerType = SingleShot (0)")]
        [InlineData("propulsion_corkscrew.qd", "PropulsionType = PRP_Corkscrew (2)")]
        [InlineData("shell_sticky.qd", "ShellType = SHL_Sticky (2)")]
        [InlineData("shell_sticky.qd", "StandardModel.Object = models/shells/standard.ma")]
        [InlineData("detonator_timer.qd", "DetonatorType = DET_Timer (2)")]
        [InlineData("dispersal_cluster.qd", "DispersalType = DSP_Cluster (2)")]
        public void EachPartKindExportsItsSlotAndBehaviourType(string file, string line)
        {
            // Each case checks one written line; shell_sticky.qd appears twice to check both its
            // shell type and its standard model.
            Assert.Contains(line, Export(Parts + file).Written);
        }

        [Fact]
        public void PartChecksWarnAboutTheTableTheKeyAndTheAlternates()
        {
            // Two alternates: the key is still checked once.
            string part = Parts + "scope_orphan.qd";
            // The table warning comes first, then the key warning, then for each alternate row its
            // own warning followed by the generic alternate-support one, so two rows give six
            // lines.
            Assert.Equal(new[]
            {
                "warning:  is not a part of the global table, it must added to the global table or remove all references! (at " + part + ")",
                "warning: \"" + FileOf(Parts + "key_gold.qdKey") + "\" is missing reference to \"" + FileOf(part) + "\" (at " + part + ")",
                "warning: AlternatePart must be set (at " + part + "#AlternateParts[0])",
                "warning: Alternate support for non Alternate Part (at " + part + ")",
                "warning: AlternatePart (classlib.CraftPartPayload) must be of same type (classlib.CraftPartScope)! (at " + part + "#AlternateParts[1])",
                "warning: Alternate support for non Alternate Part (at " + part + ")",
            }, Messages(Export(part)));

            part = Parts + "payload_fire.qd";
            // Here the alternates fail for other reasons: an invalid reference in row 0 and a
            // different unlock key in row 1.
            Assert.Equal(new[]
            {
                "warning: \"" + FileOf(Parts + "key_silver.qdKey") + "\" is missing reference to \"" + FileOf(part) + "\" (at " + part + ")",
                "warning: AlternatePart is not valid. (at " + part + "#AlternateParts[0])",
                "warning: Alternate support for non Alternate Part (at " + part + ")",
                "warning: Alternate parts must share the same unlock key. (at " + part + "#AlternateParts[1])",
            }, Messages(Export(part)));

            // No alternates: the key is checked all the same.
            Assert.Contains("warning: \"" + FileOf(Parts + "key_silver.qdKey") + "\" is missing reference to \"" + FileOf(Parts + "magazine_drum.qd") + "\" (at " + Parts + "magazine_drum.qd)",
                Messages(Export(Parts + "magazine_drum.qd")));
        }

        [Fact]
        public void PartsWithoutABehaviourReportIt()
        {
            const string unset = "Behavior Type not set. You need to set the field, or wait for a new build for this quickdata to properly work.";
            // An unset chassis behaviour is fatal, while the other kinds checked here report it as
            // an error.
            Assert.Contains("fatal: " + unset + " (at " + Parts + "chassis_unset.qd#Behavior)", Messages(Export(Parts + "chassis_unset.qd")));
            Assert.Contains("error: " + unset + " (at " + Parts + "trigger_unset.qd#Behavior)", Messages(Export(Parts + "trigger_unset.qd")));
            Assert.Contains("error: " + unset + " (at " + Parts + "payload_unset.qd#Behavior)", Messages(Export(Parts + "payload_unset.qd")));
            // Each remaining kind has a matching kind_unset.qd file in the parts folder.
            foreach (string part in new[] { "detonator", "shell", "dispersal", "propulsion" })
            {
                Assert.Contains("error: " + unset + " (at " + Parts + part + "_unset.qd#Behavior)", Messages(Export(Parts + part + "_unset.qd")));
            }
        }

        [Fact]
        public void UnlockKeyWarnsForEachLockedPartThatNamesAnotherKey()
        {
            ExportBuilder export = Export(Parts + "key_gold.qdKey");
            Assert.Equal(new[]
            {
                "warning: \"" + FileOf(Parts + "key_silver.qdKey").ToLower() + "\" is missing reference to \"" + FileOf(Parts + "key_gold.qdKey").ToLower() + "\" (at " + Parts + "key_gold.qdKey)",
            }, Messages(export));
        }

        [Fact]
        public void TextureItemsAndShaderEffectsExportTheirDerivedNames()
        {
            ExportBuilder table = Export(Parts + "craftpart_globaltable.qd");
            // Each texture item writes its name in the NameCRC field.
            Assert.Contains("TextureItems[0].NameCRC = Camo", table.Written);
            Assert.Contains("TextureItems[1].NameCRC = Chrome", table.Written);
            // The shader effect writes its run-time class name.
            Assert.Contains("RunTimeClassName = CraftPartShaderEffectAttribute", Export(Parts + "shader_attribute.qd").Written);
        }

        [Fact]
        public void CustomWeaponRequiresEveryPart()
        {
            // Chassis and payload load; the barrel names a file that is not there; the rest are unset.
            string[] messages = Messages(Export("weapons/custom_rifle.qd"));
            // Chassis and Payload are left out; the order matches the order in which the export
            // reports the parts.
            string[] missing = { "Barrel", "Scope", "Stock", "Magazine", "Trigger", "Propulsion", "Shell", "Detonator", "Dispersal" };
            List<string> expected = new List<string>();
            foreach (string part in missing)
            {
                expected.Add("warning: " + part + " Required (at weapons/custom_rifle.qd#" + part + ")");
            }
            // Assert.Equal compares the list and the array element by element, so an extra or
            // reordered message fails.
            Assert.Equal(expected, messages);
        }

        [Fact]
        public void DamageFlagsAddTypeAndPayload()
        {
            ExportBuilder rifle = Export("weapons/rifle.qd");
            Assert.Contains("tuning.damageFlags.damageFlags = 260", rifle.Written);
            Assert.Empty(rifle.Messages);

            // The same unset flags are an error with a field location in the projectile, but only
            // a file-level warning in the splat.
            Assert.Equal(new[] { "error: damageFlagType and damageFlagPayload must be set (at weapons/rocket_projectile.qd#tuning.damageFlags)" },
                Messages(Export("weapons/rocket_projectile.qd")));
            Assert.Equal(new[] { "warning: damageFlagType and damageFlagPayload must be set (at weapons/splat_goo.qd)" },
                Messages(Export("weapons/splat_goo.qd")));
            Assert.Empty(Export("weapons/splat_ice.qd").Messages);
        }

        [Fact]
        public void EquipmentExportsItsClassHudAndChecks()
        {
            ExportBuilder shield = Export("equipment/shield.qd");
            Assert.Contains("StorableClassName = EIEquipmentShield", shield.Written);
            Assert.Contains("HudData.TitleTextKey = $ShieldTitle", shield.Written);
            Assert.Contains("HudData.SwfName = shield.gfx", shield.Written);
            // The strength check is the only message, and the written lines above are produced all
            // the same.
            Assert.Equal(new[] { "error: ShieldStrength has to be greater then 0 (at equipment/shield.qd)" }, Messages(shield));
            // Its title cleared, the next export in the session writes no key for it.
            Show("equipment/shield.qd", new Edit { Path = "HudData.TitleText", Value = "" });
            // The title cleared through Show on the loaded file leaves the key empty in this
            // second export.
            Assert.Contains("HudData.TitleTextKey = ", Export("equipment/shield.qd").Written);

            ExportBuilder turret = Export("equipment/turret.qd");
            Assert.Contains("StorableClassName = EIEquipmentTurret", turret.Written);
            Assert.Contains("ObjectId = models/equipment/turret_base.ma", turret.Written);
            // The turret writes an empty SwfName line rather than none.
            Assert.Contains("HudData.SwfName = ", turret.Written);
            Assert.Equal(new[] { "error: AccuracyMultiplier must be > 0.0f (at equipment/turret.qd#RifleTurretData)" }, Messages(turret));
        }

        [Fact]
        public void EffectsListExportsTheDefaultsItLacksThenDropsThem()
        {
            ExportBuilder export = Export("effects/rocket_effects.qd");

            // Its own Hit overrides the default's; the default's Death is exported after its own rows.
            Assert.Contains("Effects[0].Sound = sounds/hit_rocket.wav", export.Written);
            // The default's Death row follows the file's own two rows, so it is written at index
            // 2.
            Assert.Contains("Effects[2].Id = EFFECT_Death (2)", export.Written);
            Assert.Contains("Effects[2].ObjectLifetime = 4", export.Written);
            Assert.Contains("Effects[2].SoundParams[0].Name = Pitch", export.Written);
            // No fourth row: the default's Hit is not added, as the file has its own.
            Assert.DoesNotContain(export.Written, delegate (string line) { return line.StartsWith("Effects[3]"); });
            Assert.Contains(FileOf("effects/default_effects.qd"), export.FileDependencies);
            // After the export the file's own table is back to two rows, so the defaults added for
            // export do not stay in the loaded file.
            Assert.Equal(2, Item<TableQDItem>("effects/rocket_effects.qd", "Effects").Count);
        }

        [Fact]
        public void ChallengeTrackerWarnsAboutChallengesThatCannotCompleteAndTooMany()
        {
            // C001 has an event, C002 a subchallenge; C003's event is not defined.
            Assert.Equal(new[] { "warning: Challenge (C003) has no event or subchallenges, will never complete! (at challenges/challenges.qd)" },
                Messages(Export("challenges/challenges.qd")));

            TableQDItem events = Item<TableQDItem>("challenges/challenges.qd", "ChallengeEvents");
            // Adds empty rows until the table holds 513, the loop stopping at the first count
            // above 512; the export then reports too many events.
            while (events.Count <= 512)
            {
                events.AddAndGetNewItem(null, null, null);
            }
            // Contains is used because other warnings may be reported alongside this error.
            Assert.Contains("error: Too many challenge events defined! Tell the programmer in charge of challenges. (at challenges/challenges.qd)",
                Messages(Export("challenges/challenges.qd")));
        }

        [Fact]
        public void UIAudioTablesFlattenTheirParentsAndOverridesAddTheAutomaticEntries()
        {
            ExportBuilder table = Export("qdata/ui/uiaudio_menu.qd");
            Assert.Equal(new[]
            {
                "FlatTable[0].EventName = Click", "FlatTable[0].Sound = sounds/click.wav",
                "FlatTable[1].EventName = Back", "FlatTable[1].Sound = sounds/back.wav",
            }, Matching(table.Written, delegate (string line) { return line.StartsWith("FlatTable"); }));
            // The dependencies list the table's own file first, then the parent it flattens.
            Assert.Equal(new[] { FileOf("qdata/ui/uiaudio_menu.qd"), FileOf("qdata/ui/uiaudio_base.qd") }, table.FileDependencies);

            // Both manual entries; the automatic one for menu_music is hidden by the unscoped manual one.
            List<string> exported = Matching(Export("qdata/ui/uiaudiooverridetable_mainmenu.qd").Written, delegate (string line) { return line.StartsWith("ExportTable"); });
            // Filtering on OldTable keeps one line per exported row, so three lines mean three
            // rows.
            Assert.Equal(new[]
            {
                "ExportTable[0].OldTable = qdata/ui/menu_music.qd",
                "ExportTable[1].OldTable = qdata/ui/menu_buttons.qd",
                "ExportTable[2].OldTable = qdata/ui/menu_buttons.qd",
            }, Matching(exported, delegate (string line) { return line.Contains("OldTable"); }));
            // Row 1 is scoped to the playButton instance.
            Assert.Contains("ExportTable[1].InstanceName = playButton", exported);
            Assert.Contains("ExportTable[2].ReplacementTable = qdata/ui/menu_buttons.qd", exported);
        }

        [Fact]
        public void TauntsAndAchievementsExportTheirKeysAndIds()
        {
            ExportBuilder taunt = Export("taunts/taunt_wave.qd");
            Assert.Contains("HudData.TitleTextKey = $TauntWave", taunt.Written);
            Assert.Contains("HudData.TextureName = CustomWeapon_ux", taunt.Written);

            ExportBuilder achievements = Export("achievements/achievements.achvmtQD");
            // Each achievement and presence string writes its own row position as its index.
            Assert.Contains("vAchievements[2].IntAchievementIndex = 2", achievements.Written);
            Assert.Contains("vPresenceStrings[1].IntPresenceIndex = 1", achievements.Written);
            // 500 + 450 + 60 points.
            Assert.Equal(new[] { "warning: TRC violation: Score total exceeds 1000 (at achievements/achievements.achvmtQD)" }, Messages(achievements));
        }

        [Fact]
        public void ActionsMergeTheBaseChainUnlessDefined()
        {
            ExportBuilder export = Export("actions/door.qac");
            Assert.Equal(new[] { "ActionsSet[0].Action = ACT_Open (1)", "ActionsSet[1].Action = ACT_Lock (3)", "ActionsSet[2].Action = ACT_Close (2)" },
                Matching(export.Written, delegate (string line) { return line.EndsWith(")") && line.Contains("].Action ="); }));
            Assert.Contains("ActionsSet[0].Action_files[0] = actions/open_door.act", export.Written);
            // The dependencies follow the base chain, lockable.qac and then base.qac, and leave
            // out door.qac itself.
            Assert.Equal(new[] { FileOf("actions/lockable.qac"), FileOf("actions/base.qac") }, export.FileDependencies);
        }

        [Fact]
        public void InputCommandsExportTheirMessageAndDefaultMapping()
        {
            ExportBuilder export = Export("controls/commands.qd");
            Assert.Contains("vMappings[0].vCommands[0].ExportedScriptMessage = Jump_z", export.Written);
            Assert.Contains("vMappings[0].vCommands[1].ExportedScriptMessage = Fire_z", export.Written);
            // An unset input takes the default row of InputMappingTable.qd.
            Assert.Contains("vMappings[0].vCommands[0].PlatformizedMappings.pc.vInputCombinations[0].input = data/engine/qdata/InputMappingTable.qd|vInputMappings|[default]", export.Written);
            PointerQDItem input = Item<PointerQDItem>("controls/commands.qd", "vMappings[0].vCommands[0].PlatformizedMappings.pc.vInputCombinations[0].input");
            // The pointer now leads to the table row whose sorting key is default.
            Assert.Equal("default", ((RecordQDItem)input.GetReferencedComponent()).GetComparerForSorting());
        }

        [Fact]
        public void StanceExportsAnimationIndicesAndWarnsAboutBadPoints()
        {
            ExportBuilder export = Export("stances/run.qd");
            Assert.Contains("locoMotorPlane.IdleAnimationIndex = 1", export.Written);
            Assert.Contains("locoMotorPlane.Lines[0].Points[0].Index = 2", export.Written);
            Assert.Contains("locoMotorPlane.Lines[0].Points[1].Index = 0", export.Written);
            // Point 1 still writes an index despite its range warning, while point 2 is reported
            // as having no animation index.
            Assert.Equal(new[]
            {
                "warning: value is out of range must be between 0 and 1. (at stances/run.qd#locoMotorPlane.Lines[0].Points[1])",
                "warning: Unable to set index for animation. (at stances/run.qd#locoMotorPlane.Lines[0].Points[2])",
            }, Messages(export));
        }
    }
}
