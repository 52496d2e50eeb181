/*
 * Registers two AutoCAD command-line commands, and each one opens a modal window parented to the
 * AutoCAD main window. The extract command always opens, because its view model checks the
 * settings itself and reports problems in the window. The generate command first checks that the
 * saved master directory exists and only writes a prompt to the command line when it does not.
 * Each window is disposed through using, which closes it after the modal call returns.
 */
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Runtime;
using System.IO;
using User_Functions;

namespace BOM_List_Generator
{
    public class Commands
    {
        #region all commands goes here

        #region extract
        /// <summary>
        /// The string is the command name typed at the AutoCAD prompt; the method runs when that
        /// command is entered.
        /// </summary>
        [CommandMethod("TESTBOMEXTRACT")]
        public void cmd_extract()
        {
            extract_view_model ViewModel = new extract_view_model();

            using (extract_view view = new extract_view(ViewModel))
            {
                Application.ShowModalWindow(Application.MainWindow.Handle, view);
            }
        }
        #endregion
        #region generate
        [CommandMethod("TESTBOMGENERATE")]
        public void cmd_generate()
        {

            // The master directory comes from the persisted user settings, which the extract
            // window writes through its Repo_Path property.
            string repo_path = Properties.Settings.Default.RepoPath;


            // get repo directory
            if (string.IsNullOrWhiteSpace(repo_path) || !Directory.Exists(repo_path))
            {
                User_Handler.WriteLine("Please run BOMEXTRACT to set the master directory.");
                return;
            }

            // The directory is validated above, so the export view model always receives an
            // existing path.
            export_view_model ViewModel = new export_view_model(repo_path);

            using (export_view view = new export_view(ViewModel))
            {
                Application.ShowModalWindow(Application.MainWindow.Handle, view);
            }
        }
        #endregion

        #endregion
    }
}
