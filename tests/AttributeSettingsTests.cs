/*
 * Tests attribute_manage_view_model on a fresh folder. It adds and removes attribute names, and
 * moves block properties between Excludes and Includes. It then saves three settings files, which
 * a second model on the same folder reads back.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace BOM_List_Generator.Tests
{
    public class AttributeSettingsTests
    {
        [Fact]
        public void Names_are_added_once_and_removed_only_when_selected()
        {
            var vm = new attribute_manage_view_model(Workspace.NewFolder());

            Assert.Equal("Attributes Added.", vm.Att_VM.AddAttribute("PART"));
            // A repeated name is refused with a message rather than added twice, so the final list
            // holds "PART" once.
            Assert.Equal("Attributes Existed.", vm.Att_VM.AddAttribute("PART"));
            vm.Att_VM.AddAttribute("QTY");
            // Nothing is selected yet, so RemoveAttribute only sets a message; "QTY" goes once
            // Selected_Attribute names it.
            vm.Att_VM.RemoveAttribute();
            Assert.Equal("Select One Attribute to Remove.", vm.Att_VM.Message);
            vm.Att_VM.Selected_Attribute = "QTY";
            vm.Att_VM.RemoveAttribute();
            Assert.Equal(new[] { "PART" }, vm.Att_VM.Att_Names);
        }

        [Fact]
        public void Include_and_exclude_move_the_ticked_block_properties_in_order()
        {
            var blk = new attribute_manage_view_model(Workspace.NewFolder()).Blk_VM;
            // All three block properties (BlockHandle, BlockName, BlockPosition) start in
            // Excludes. Ticking every one but BlockName moves exactly two and leaves BlockName
            // behind.
            Assert.Empty(blk.Includes);

            blk.Excludes.Where(x => x.Full_Name != "BlockName").ToList().ForEach(x => x.Is_Selected = true);
            blk.AddInclude();
            Assert.Equal(new[] { "BlockHandle", "BlockPosition" }, blk.Includes.Select(x => x.Full_Name));
            Assert.Equal(new[] { "BlockName" }, blk.Excludes.Select(x => x.Full_Name));
            // Moved rows arrive unticked, so a second move does not carry them back by accident.
            Assert.All(blk.Includes, x => Assert.False(x.Is_Selected));

            blk.Includes[0].Is_Selected = true;
            // BlockHandle goes back ahead of BlockName rather than being appended after it.
            blk.AddExclude();
            Assert.Equal(new[] { "BlockPosition" }, blk.Includes.Select(x => x.Full_Name));
            Assert.Equal(new[] { "BlockHandle", "BlockName" }, blk.Excludes.Select(x => x.Full_Name));
        }

        [Fact]
        public void Save_writes_the_three_settings_files_and_a_new_window_reads_them_back()
        {
            string project = Workspace.NewFolder();
            var vm = new attribute_manage_view_model(project);
            vm.Att_VM.AddAttribute("PART");
            vm.Dyn_VM.AddAttribute("Width");
            vm.Blk_VM.Excludes.Single(x => x.Full_Name == "BlockName").Is_Selected = true;
            vm.Blk_VM.AddInclude();

            vm.Save();

            Assert.Equal("Settings saved successfully", vm.Blk_VM.Message);
            foreach (string file in new[] { "sta_attributes.xml", "dyn_properties.xml", "blk_properties.xml" })
            {
                Assert.True(File.Exists(Path.Combine(project, "project_setting", file)));
            }
            var again = new attribute_manage_view_model(project);
            Assert.Equal(new[] { "PART" }, again.Att_VM.Att_Names);
            Assert.Equal(new[] { "Width" }, again.Dyn_VM.Att_Names);
            Assert.Equal(new[] { "BlockName" }, again.Blk_VM.Includes.Select(x => x.Full_Name));
            Assert.Equal(new[] { "BlockHandle", "BlockPosition" }, again.Blk_VM.Excludes.Select(x => x.Full_Name));

            string broken = Workspace.NewFolder();
            // A plain file named project_setting takes the place the settings folder needs, so
            // Save fails and reports it on Att_VM.Message.
            File.WriteAllText(Path.Combine(broken, "project_setting"), "");
            var failed = new attribute_manage_view_model(broken);
            failed.Save();
            Assert.Equal("Repo directory and project is not properly set", failed.Att_VM.Message);
        }
    }
}
