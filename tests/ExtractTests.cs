/*
 * Tests extract_view_model.Extract. It opens two drawings and fills them through
 * Database.InsertBlock, then ticks only one. The XML written for it in the P1 project folder is
 * read back with Xml_Handler and checked block by block.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Xml_Functions;
using Xunit;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace BOM_List_Generator.Tests
{
    public class ExtractTests
    {
        [Fact]
        public void Extract_writes_one_xml_per_ticked_drawing_with_its_blocks()
        {
            string master = Workspace.NewMaster("P1", "P1");
            string drawings = Workspace.NewFolder();
            Document ticked = Application.DocumentManager.Open(Path.Combine(drawings, "A-101.dwg"));
            Document unticked = Application.DocumentManager.Open(Path.Combine(drawings, "A-102.dwg"));
            // The id is kept to compare its hexadecimal handle text with what was extracted.
            var tag = ticked.Database.InsertBlock("TAG", new Point3d(1, 2, 0),
                new Dictionary<string, string> { { "PART", "P-1" }, { "QTY", "2" } }, null);
            // Non-empty dynamic properties make DOOR a dynamic reference whose own block is
            // anonymous.
            ticked.Database.InsertBlock("DOOR", new Point3d(3, 4, 0), null,
                new Dictionary<string, object> { { "Width", 900.0 } });
            ticked.Database.InsertBlock("PLAIN", new Point3d(5, 6, 0), null, null);
            unticked.Database.InsertBlock("TAG", new Point3d(0, 0, 0), null, null);

            var vm = new extract_view_model();
            // Remove_All clears the ticks every row starts with, so only A-101 is extracted and
            // A-102 must produce no XML.
            vm.Remove_All();
            vm.All_Open_Drawings.Single(x => x.Full_Name == ticked.Name).IsSelected = true;
            vm.Extract();

            Assert.Equal("All documents are extracted !", vm.Message);
            Assert.False(File.Exists(Path.Combine(master, "P1", "A-102.xml")));
            var blocks = Xml_Handler.DeserializeXMLFileToObject<block_reference_info_collection>(
                new FileInfo(Path.Combine(master, "P1", "A-101.xml"))).info_list;
            // The blocks come back in insertion order: TAG, DOOR, PLAIN.
            Assert.Equal(3, blocks.Count);
            Assert.Equal(new[] { "PART=P-1", "QTY=2" }, Pairs(blocks[0].tuple_list_static));
            Assert.Empty(blocks[0].tuple_list_dynamic);
            // The properties are expected in name order, with the position as Point3d text, e.g.
            // (1,2,0).
            Assert.Equal(new[] { "BlockHandle=" + tag.Handle, "BlockName=TAG", "BlockPosition=(1,2,0)" },
                Pairs(blocks[0].tuple_list_properties));
            // The double 900.0 is expected as the text "900".
            Assert.Equal(new[] { "Width=900" }, Pairs(blocks[1].tuple_list_dynamic));
            Assert.Contains("BlockName=DOOR", Pairs(blocks[1].tuple_list_properties));
            Assert.Empty(blocks[2].tuple_list_static);
            Assert.Contains("BlockName=PLAIN", Pairs(blocks[2].tuple_list_properties));

            // A folder at A-102.xml's path makes that write fail, so with both rows ticked the run
            // reports a partial failure instead of throwing.
            Directory.CreateDirectory(Path.Combine(master, "P1", "A-102.xml"));
            vm.Select_All();
            vm.Extract();
            Assert.Equal("Some documents could not be extracted.", vm.Message);
        }

        private static string[] Pairs(List<Serializable_Tuple<string, string>> list)
        {
            return list.Select(x => x.Item1 + "=" + x.Item2).ToArray();
        }
    }
}
