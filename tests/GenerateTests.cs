/*
 * Tests export_view_model on a master folder. Each project lists its XML files, and the ticked
 * ones are deleted. Export combines a project's drawing XML with its saved attribute settings into
 * a CSV named after the project on the desktop.
 */
using System;
using System.IO;
using System.Linq;
using Xml_Functions;
using Xunit;

namespace BOM_List_Generator.Tests
{
    public class GenerateTests
    {
        [Fact]
        public void Window_lists_the_projects_top_level_xml_files_and_removes_the_ticked_ones()
        {
            string master = Workspace.NewMaster("P1", "P1", "P2", Path.Combine("P1", "project_setting"));
            // Only .xml files directly in the project folder should be listed; notes.txt and the
            // XML under project_setting are the cases left out.
            foreach (string file in new[] { "P1/A-101.xml", "P1/A-102.xml", "P1/notes.txt", "P1/project_setting/sta_attributes.xml", "P2/C-301.xml" })
            {
                File.WriteAllText(Path.Combine(master, file), "<x/>");
            }

            var vm = new export_view_model(master);
            Assert.Equal("P1", vm.Selected_Project);
            // Listing order is not part of the rule, so the names are sorted before comparing.
            Assert.Equal(new[] { "A-101.xml", "A-102.xml" }, vm.All_Items.Select(x => x.Item).OrderBy(x => x));
            vm.Selected_Project = "P2";
            Assert.Equal(new[] { "C-301.xml" }, vm.All_Items.Select(x => x.Item));

            vm.Selected_Project = "P1";
            vm.All_Items.Single(x => x.Item == "A-101.xml").IsSelected = true;
            // RemoveSelected is expected to delete the file on disk and drop its row.
            vm.RemoveSelected();
            Assert.False(File.Exists(Path.Combine(master, "P1", "A-101.xml")));
            Assert.Equal(new[] { "A-102.xml" }, vm.All_Items.Select(x => x.Item));
        }

        [Fact]
        public void Export_writes_the_project_csv_on_the_desktop_matching_names_trimmed_and_case_insensitive()
        {
            // A unique name keeps the desktop CSV from matching any existing file, and the finally
            // block deletes it.
            string project = "bom_test_" + Guid.NewGuid().ToString("N");
            string master = Workspace.NewMaster(project, project);
            string project_dir = Path.Combine(master, project);
            var settings = new attribute_manage_view_model(project_dir);
            // The saved names differ from the XML in spacing and case: " part no" and "width"
            // against "PART NO" and "Width".
            settings.Att_VM.AddAttribute(" part no");
            settings.Att_VM.AddAttribute("QTY");
            settings.Dyn_VM.AddAttribute("width");
            settings.Blk_VM.Excludes.Single(x => x.Full_Name == "BlockName").Is_Selected = true;
            settings.Blk_VM.AddInclude();
            settings.Save();
            var block = new block_reference_info();
            block.add(Tuple.Create("PART NO", "P-1"), block_info_type.sta_attributes);
            block.add(Tuple.Create("Width", "900"), block_info_type.dyn_properties);
            block.add(Tuple.Create("BlockName", "DOOR"), block_info_type.blk_properties);
            var drawing = new block_reference_info_collection();
            drawing.add(block);
            Xml_Handler.SerializeToFile(drawing, new FileInfo(Path.Combine(project_dir, "A-101.xml")));
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            Directory.CreateDirectory(desktop);
            string csv = Path.Combine(desktop, project + ".csv");

            var vm = new export_view_model(master);
            vm.SelectAll();
            try
            {
                vm.Export();

                Assert.Equal("Combined and Exported to Desktop.", vm.Message);
                // The header keeps the names as saved, quoting " part no" for its leading space.
                // "PART NO" matches it after trimming, ignoring case, giving P-1. QTY has no value
                // in the block and is expected as a quoted single space.
                Assert.Equal(new[] { "\" part no\",QTY,width,BlockName", "P-1,\" \",900,DOOR" }, File.ReadAllLines(csv));
            }
            finally
            {
                File.Delete(csv);
            }
        }

        [Fact]
        public void Export_reports_a_missing_project_folder_and_missing_settings()
        {
            string master = Workspace.NewMaster("P1", "P1");
            var vm = new export_view_model(master);

            // The folder exists but no settings were saved, so the settings message comes first;
            // once the folder is deleted, the folder message wins.
            vm.Export();
            Assert.Equal("Attribute settings are not set, please run BOMEXTRACT", vm.Message);
            Directory.Delete(Path.Combine(master, "P1"));
            vm.Export();
            Assert.Equal("Project directory is not properly set", vm.Message);
        }
    }
}
