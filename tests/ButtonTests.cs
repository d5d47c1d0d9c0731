using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using QdHost;
using Quickdata.Components;
using Quickdata.Serialize;
using Xunit;

namespace QdTests
{
    /// <summary>CraftPartTextureTheme's Import and MayaAttributeSwapperFile's RunMel, pressed as qdhost show --press does.</summary>
    public class ButtonTests : WorkspaceTest
    {
        const string Theme = @"data\contra\qdata\craftpart\theme_desert.qd";

        [Fact]
        public void ImportPointsThePartsAtTheCsvsTextures()
        {
            // 33 values: Chassis gets Camo, nothing, Chrome; Barrel three times Camo; the rest are empty.
            string csv = Path.Combine(Path.GetTempPath(), "qdtests-theme.csv");
            File.WriteAllText(csv, "Camo, ,Chrome,Camo,Camo,Camo" + new string(',', 27));
            ChooseInFileDialog(csv);
            string[] lines = Show(Theme, new Edit { Path = "Import" });

            Assert.Equal("changed: CraftPartTextureTheme told the editor that its record changed", lines[0]);
            Assert.Equal("Camo", Texture("Chassis.Custom1"));
            Assert.Null(Texture("Chassis.Custom2"));
            Assert.Equal("Chrome", Texture("Chassis.Custom3"));
            Assert.Equal("Camo", Texture("Barrel.Custom1"));
            // The file's Payload.Custom3 is cleared by its empty value.
            Assert.Null(Texture("Payload.Custom3"));

            // Any other count, here 32 values, changes nothing.
            DataFile.CloseAll();
            File.WriteAllText(csv, new string(',', 31).Replace(",", "Camo,") + "Camo");
            ChooseInFileDialog(csv);
            lines = Show(Theme, new Edit { Path = "Import" });
            Assert.DoesNotContain(lines, delegate (string line) { return line.StartsWith("changed:"); });
            Assert.Equal("Chrome", Texture("Payload.Custom3"));
            Assert.Null(Texture("Chassis.Custom1"));

            // A file saved with a line break at its end: its last value is read without it.
            DataFile.CloseAll();
            File.WriteAllText(csv, "Camo" + new string(',', 32) + "Camo\r\n");
            ChooseInFileDialog(csv);
            Show(Theme, new Edit { Path = "Import" });
            Assert.Equal("Camo", Texture("Payload.Custom3"));
        }

        [Fact]
        public void RunMelWritesTheSwapSetsScriptAndRunsTheConverterWhenThere()
        {
            string branch = Path.Combine(Path.GetTempPath(), "qdtests-branch");
            if (Directory.Exists(branch))
            {
                Directory.Delete(branch, true);
            }
            Directory.CreateDirectory(Path.Combine(branch, "bin", "Maya", "Scripts"));
            Environment.SetEnvironmentVariable("EORBRANCH", branch);
            Edit press = new Edit { Path = "AttributeFileSwap[0].RunMel" };

            Show(@"effects\attribute_swapper.qd", press);
            string mel = File.ReadAllText(Path.Combine(branch, "bin", "Maya", "Scripts", "TempMelScript.mel"));
            Assert.Contains("string $mycrate[] = `eorSceneInformation -instanceNamesFromBaseFilename ( \"" + Root.Replace('\\', '/') + "/models/crate.mb\" )`;", mel);
            Assert.Contains("\teorAttribute -name $name -attribute \"breakable\" -quickData \"" + Root + "/qdata/crate_break.qd\";", mel);
            Assert.Contains("\teorAttribute -name $name -attribute \"mesh\" -model \"" + Root + "/models/crate_lod.mb\";", mel);
            Assert.EndsWith("}\r\n\r\nfile -f -save -options \"v=0\" -type \"mayaAscii\";\r\n", mel);

            // The converter, here a script that writes down its arguments, runs once it is there;
            // it first writes more to its output than a pipe holds.
            string converter = Path.Combine(branch, "bin", "PerformMELScriptOnMayaFile.exe");
            string arguments = Path.Combine(branch, "arguments.txt");
            File.WriteAllText(converter, "#!/bin/sh\nhead -c 300000 /dev/zero\nprintf '%s\\n' \"$@\" > '" + arguments + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + converter + "\"").WaitForExit();
            Assert.True(Task.Run(delegate () { Show(@"effects\attribute_swapper.qd", press); }).Wait(TimeSpan.FromSeconds(30)), "RunMel did not return");
            Assert.Equal(Path.Combine(Root, "levels", "town_art.ma"), File.ReadAllLines(arguments)[0]);
        }

        /// <summary>The name of the global table's texture item that the theme's pointer leads to, or null.</summary>
        static string Texture(string path)
        {
            QDComponent texture = Item<PointerQDItem>(Theme, path).GetReferencedComponent();
            return texture == null ? null : Host.Find(texture, texture.GetPath() + ".Name").GetValue();
        }

        /// <summary>Answers the next file dialog with the file, as the designer does.</summary>
        static void ChooseInFileDialog(string file)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate (object sender, EventArgs e)
            {
                if (Application.OpenForms.Count > 0)
                {
                    timer.Dispose();
                    List<Control> controls = All(Application.OpenForms[0]);
                    Assert.Single(controls, delegate (Control control)
                    {
                        ComboBox box = control as ComboBox;
                        return box != null && box.DropDownStyle == ComboBoxStyle.DropDown;
                    }).Text = file;
                    ((Button)Assert.Single(controls, delegate (Control control) { return control is Button && control.Text == "Open"; })).PerformClick();
                }
            };
            timer.Start();
        }

        /// <summary>The controls within the parent, each before the controls within it.</summary>
        static List<Control> All(Control parent)
        {
            List<Control> all = new List<Control>();
            foreach (Control child in parent.Controls)
            {
                all.Add(child);
                all.AddRange(All(child));
            }
            return all;
        }
    }
}
