/*
 * Tests what extract_view_model does when it is built and in open_project_directory. The cases are
 * set through Settings.Default.RepoPath, Current_Project and the folders Workspace makes. Each
 * check reads the model's Message, and Settings.Default.Reload shows what the model saved back.
 */
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using BOM_List_Generator.Properties;
using Xunit;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace BOM_List_Generator.Tests
{
    public class ExtractWindowTests
    {
        [Fact]
        public void Start_without_a_valid_master_directory_asks_for_one()
        {
            // An empty RepoPath and one naming a folder that does not exist both count as no
            // master directory, and no drawings are listed.
            foreach (string repo in new[] { "", Path.Combine(Workspace.NewFolder(), "missing") })
            {
                Settings.Default.RepoPath = repo;
                Settings.Default.Save();

                var vm = new extract_view_model();

                Assert.Equal("Please set master directory in settings.", vm.Message);
                Assert.Empty(vm.All_Open_Drawings);
            }
        }

        [Fact]
        public void Start_with_a_missing_project_folder_clears_and_saves_the_current_project()
        {
            // The current project "Gone" has no folder, while P1 does.
            Workspace.NewMaster("Gone", "P1");

            var vm = new extract_view_model();

            Assert.Equal("Please set current project directory", vm.Message);
            Assert.Equal("", vm.Current_Project);
            // Reload rereads the stored settings, so an empty value shows the model saved the
            // cleared project and did not only change it in memory.
            Settings.Default.Reload();
            Assert.Equal("", Settings.Default.Current_Project);
        }

        [Fact]
        public void Start_lists_every_open_drawing_ticked_and_select_all_remove_all_tick_every_row()
        {
            Workspace.NewMaster("P1", "P1");
            // DocumentManager is shared by every test, so the expected list is taken from it
            // rather than from a count.
            Application.DocumentManager.Open(Path.Combine(Workspace.NewFolder(), "B-201.dwg"));

            var vm = new extract_view_model();

            var open = Application.DocumentManager.Cast<Document>().Select(d => d.Name);
            Assert.Equal(open, vm.All_Open_Drawings.Select(x => x.Full_Name));
            Assert.Equal("P1", vm.Current_Project);
            Assert.All(vm.All_Open_Drawings, x => Assert.True(x.IsSelected));
            vm.Remove_All();
            Assert.All(vm.All_Open_Drawings, x => Assert.False(x.IsSelected));
            vm.Select_All();
            Assert.All(vm.All_Open_Drawings, x => Assert.True(x.IsSelected));
        }

        [Fact]
        public void Open_says_why_the_project_folder_cannot_be_handed_on()
        {
            string master = Workspace.NewMaster("P1", "P1");
            var vm = new extract_view_model();

            // The master is checked before the project name, and the name before the project
            // folder. With the folder gone the message is about the folder. Once the name is also
            // empty, it is about the name. Once the master is gone too, it is about the master.
            Directory.Delete(Path.Combine(master, "P1"));
            vm.open_project_directory();
            Assert.Equal("Project directory does not exist.", vm.Message);
            vm.Current_Project = "";
            vm.open_project_directory();
            Assert.Equal("Please set current project.", vm.Message);
            Directory.Delete(master);
            vm.open_project_directory();
            Assert.Equal("Please set master directory in settings.", vm.Message);
            Settings.Default.Reload();
            Assert.Equal("", Settings.Default.RepoPath);
        }
    }
}
