/*
 * Checks how Host.Discover maps each form of the project attribute, with three, four or five
 * arguments, onto a file type's name, group, extension and filter. The assembly attribute turns
 * off xUnit's parallel runs for the whole test assembly, so tests that share loaded files and the
 * current platform run one at a time.
 */
using QdHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QdTests
{
    public class DiscoveryTests
    {
        static FileType Find(string className)
        {
            // Assert.Single fails when no discovered type, or more than one, has this class name.
            return Assert.Single(Host.Discover(), delegate (FileType type) { return type.Class.Name == className; });
        }

        [Fact]
        public void ListsEveryProjectClassWithEachAttributeFormMapped()
        {
            // 3 arguments: name, extension, filter.
            FileType compound = Find("CompoundAppearanceData");
            // The three-argument form leaves the group null and uses the class name as the name.
            Assert.Equal(new[] { "CompoundAppearanceData", null, ".qcad", "Compound Appearance Data(*.qcad)|*.qcad" },
                new[] { compound.Project.Name, compound.Project.Group, compound.Project.Extension, compound.Project.Filter });

            // 4 arguments: name, group, extension, filter; an internal class.
            FileType vehicle = Find("HavokVehicleData");
            // Discovery also lists classes that are not public.
            Assert.False(vehicle.Class.IsPublic);
            Assert.Equal(new[] { "Havok Vehicle Data", "Physics", ".qhv" }, new[] { vehicle.Project.Name, vehicle.Project.Group, vehicle.Project.Extension });

            // 5 arguments, the last null.
            FileType mappings = Find("InputMappings");
            Assert.Equal(new[] { "Input Mappings", "Controls", ".qd", "Input Mappings (*.qd)|*.qd" },
                new[] { mappings.Project.Name, mappings.Project.Group, mappings.Project.Extension, mappings.Project.Filter });

            // 4 arguments, the last null: name, extension, filter ...
            FileType npc = Find("NPCSpawnData");
            Assert.Equal(new[] { "NPCSpawnData", null, ".qd", "NPC (*.qd)|*.qd" },
                new[] { npc.Project.Name, npc.Project.Group, npc.Project.Extension, npc.Project.Filter });

            // ... or name, group, filter, the extension taken from the filter.
            FileType character = Find("CharacterModelData");
            Assert.Equal(new[] { "Bro Character Data", "Characters", ".qd", "Bro Characters Quickdata (*.qd)|*.qd" },
                new[] { character.Project.Name, character.Project.Group, character.Project.Extension, character.Project.Filter });
        }
    }
}
