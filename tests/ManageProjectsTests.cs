/*
 * Tests run manage_view_model against a fresh master folder from Workspace.NewMaster, which also
 * saves RepoPath and Current_Project to the shared settings. Each test calls the button methods in
 * turn and checks the Message left behind, the folders on disk and All_Projects.
 */
using System.IO;
using BOM_List_Generator.Properties;
using Xunit;

namespace BOM_List_Generator.Tests
{
    public class ManageProjectsTests
    {
        [Fact]
        public void Add_New_Project_checks_the_name_then_creates_and_lists_the_folder()
        {
            // The first argument is saved as Current_Project and the rest become folders, so P1 is
            // both listed and current.
            string master = Workspace.NewMaster("P1", "P1");
            var vm = new manage_view_model(master);
            Assert.Equal(new[] { "P1" }, vm.All_Projects);

            vm.Add_New_Project("");
            Assert.Equal("The New Project Name needs to be filled in.", vm.Message);
            vm.Add_New_Project("a/b");
            Assert.Equal("Error : Invalid Character in Folder Name.", vm.Message);
            // The padded name still counts as a duplicate of P1, so the name is trimmed before the
            // existence check.
            vm.Add_New_Project(" P1 ");
            Assert.Equal("Project  \"P1\"  already exites", vm.Message);
            Assert.Single(vm.All_Projects);

            vm.Add_New_Project(" P2 ");
            Assert.True(Directory.Exists(Path.Combine(master, "P2")));
            Assert.Contains("P2", vm.All_Projects);
        }

        [Fact]
        public void SetCurrentProject_takes_only_a_listed_project_and_saves_it()
        {
            string master = Workspace.NewMaster("P1", "P1", "P2");
            var vm = new manage_view_model(master);

            // P3 has no folder under master, so it is refused before the current-project check.
            vm.Selected_Project = "P3";
            vm.SetCurrentProject();
            Assert.Equal("Project needs to be added before set to current", vm.Message);
            vm.Selected_Project = "P1";
            vm.SetCurrentProject();
            Assert.Equal("Project \"P1\" is already the current", vm.Message);

            vm.Selected_Project = "P2";
            vm.SetCurrentProject();
            Assert.Equal("Project \"P2\" is set as the current", vm.Message);
            Assert.True(vm.Is_Current_Set);
            // Reload rereads the stored settings, which shows that SetCurrentProject saved P2 and
            // did not only change it in memory.
            Settings.Default.Reload();
            Assert.Equal("P2", Settings.Default.Current_Project);
        }

        [Fact]
        public void RemoveDirectory_refuses_the_current_project_and_deletes_another_with_its_files()
        {
            string master = Workspace.NewMaster("P1", "P1", "P2");
            // The file inside P2 makes the deletion below cover a folder that is not empty.
            File.WriteAllText(Path.Combine(master, "P2", "A-101.xml"), "<x/>");
            var vm = new manage_view_model(master);

            vm.Selected_Project = "P1";
            vm.RemoveDirectory();
            Assert.Equal("Project is Current.", vm.Message);
            Assert.True(Directory.Exists(Path.Combine(master, "P1")));

            vm.Selected_Project = "P2";
            vm.RemoveDirectory();
            Assert.Equal("Project  \"P2\"  is deleted successfully", vm.Message);
            Assert.False(Directory.Exists(Path.Combine(master, "P2")));
            Assert.Equal(new[] { "P1" }, vm.All_Projects);
        }

        [Fact]
        public void Without_a_master_directory_the_buttons_answer_with_messages()
        {
            // With both RepoPath and the constructor path empty, no project folder can be found.
            Settings.Default.RepoPath = "";
            var vm = new manage_view_model("");

            vm.Add_New_Project("P1");
            Assert.NotEmpty(vm.Message);
            vm.Selected_Project = "P1";
            vm.SetCurrentProject();
            Assert.Equal("Project needs to be added before set to current", vm.Message);
            vm.RemoveDirectory();
            Assert.Equal("Project does not exist", vm.Message);
        }
    }
}
