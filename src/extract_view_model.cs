/*
 * Backs the extract window: loads the master directory and current project from user settings,
 * lists the open drawings as selectable items, and exports each selected drawing to the project
 * folder. One helper, try_get_full_project_directory, builds and checks the project path, and the
 * constructor, Extract and the open-folder action all depend on it. Repo_Path and Current_Project
 * write through to settings on every assignment, so the other windows read the same values. The
 * list of drawings is filled only in the constructor when the project path is valid, so it is
 * empty otherwise.
 */
using File_Functions;
using System;
using System.Collections.ObjectModel;
using System.IO;
using UI_Functions;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;

namespace BOM_List_Generator
{
    public class extract_view_model : base_vm
    {
        private string _current_project;
        private string repo_path;
        /// <summary>
        /// One extract model is shared by all calls to Extract made by this view model.
        /// </summary>
        private extract_model model = new extract_model();
        private ObservableCollection<FileItems> _all_open_drawings = new ObservableCollection<FileItems>();
        /// <summary>
        /// Validation runs in order, master directory first and then project, so only the first
        /// problem found is reported. The drawing list is filled only when both are valid.
        /// </summary>
        public extract_view_model()
        {
            repo_path = Properties.Settings.Default.RepoPath;

            if (string.IsNullOrWhiteSpace(repo_path) || !Directory.Exists(repo_path))
            {
                Message = "Please set master directory in settings.";
            }
            else
            {
                // Assigning through the property also saves the value back to settings, even
                // though it was just read from there.
                Current_Project = Properties.Settings.Default.Current_Project;

                string full_path = string.Empty;
                if (!try_get_full_project_directory(out full_path))
                {
                    // An invalid saved project is cleared here, and because the setter persists,
                    // the cleared value is also saved to settings.
                    Current_Project = "";
                    Message = "Please set current project directory";
                }
                else
                {
                    refresh_open_drawing_list();
                }
            }

        }

        #region commands
        /// <summary>
        /// Each open document is matched against the selected items by its full name, and the
        /// matching drawings are exported one by one to the project folder under their file name
        /// without extension. The document is locked while its database is read.
        /// </summary>
        public void Extract()
        {
            DocumentCollection docs = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
            var selectedItems = All_Open_Drawings
                .Where(item => item.IsSelected)
                .Select(x => x.Full_Name)
                .ToList();

            string path = string.Empty;
            // The path check sets its own message on failure, so this method returns silently.
            if (!try_get_full_project_directory(out path))
                return;

            // The folder was just confirmed to exist, so this call mainly guards the case where it
            // vanished in between.
            if (!File_Handler.try_create_a_directory(path))
            {
                Message = "Creation of project directory failed.";
                return;
            }

            bool extracted = true;
            foreach (Document doc in docs)
            {
                if (!selectedItems.Contains(doc.Name))
                {
                    continue;
                }

                string name = Path.GetFileNameWithoutExtension(doc.Name);
                using (doc.LockDocument())
                {
                    // With &=, the export call still runs for every selected document, so one
                    // failure does not stop the rest. With three selected drawings where the
                    // second fails, the third is still exported and the result is false.
                    extracted &= model.extract_to_xml(doc.Database, path, name);
                }
            }

            // Success is reported whether or not any drawing matched the selection.
            Message = extracted ? "All documents are extracted !" : "Some documents could not be extracted.";
        }
        #endregion

        #region main properties
        /// <summary>
        /// Each assignment, an empty string included, is saved to user settings at once, so the
        /// constructor, ChangeDir and the manage window all leave the stored project in step.
        /// </summary>
        public string Current_Project
        {
            get
            {
                return _current_project;
            }
            set
            {
                _current_project = value;

                Properties.Settings.Default["Current_Project"] = value;
                Properties.Settings.Default.Save();
                OnPropertyChanged("Current_Project");
            }
        }

        #endregion





        #region help_info
        public void CSVHelper()
        {
            Show_Webpage("https://joshclose.github.io/CsvHelper/");

        }
        /// <summary>
        /// The project names belong to the old master directory, so the current project is cleared
        /// when the directory changes. A cancelled folder picker changes nothing.
        /// </summary>
        public void ChangeDir()
        {
            string selected_path = string.Empty;
            if (File_Handler.try_select_a_directory(out selected_path))
            {
                Repo_Path = selected_path;
                Current_Project = "";
                Message = "Master directory updated. Please select current project.";
            }

        }
        public void Tutorial()
        {
            Show_Webpage("https://videos.example/share/bom-tool-tutorial");
        }
        public void Email()
        {
            Send_Email("support@bom-tool.example", "AutoCAD BOM Generation Tool");
        }

        #endregion


        #region Extract_View


        public void Select_All()
        {
            foreach (var item in All_Open_Drawings)
            {
                item.IsSelected = true;
            }
        }
        public void Remove_All()
        {
            foreach (var item in All_Open_Drawings)
            {
                item.IsSelected = false;
            }
        }


        public ObservableCollection<FileItems> All_Open_Drawings
        {
            get { return _all_open_drawings; }
            set
            {
                _all_open_drawings = value;
                OnPropertyChanged("All_Open_Drawings");
            }
        }

        /// <summary>
        /// Rebuilds the list from the documents currently open, with every drawing ticked by
        /// default. The collection is cleared in place rather than replaced, so existing bindings
        /// keep working.
        /// </summary>
        public void refresh_open_drawing_list()
        {
            All_Open_Drawings.Clear();
            DocumentCollection docs = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
            foreach (Document doc in docs)
            {
                All_Open_Drawings.Add(new FileItems(doc.Name) { IsSelected = true });
            }
        }
        /// <summary>
        /// Checks run in order: master directory, project name, combined path, and whether that
        /// folder exists. Each failure sets Message and returns false with an empty or partial
        /// path. A missing master directory also clears Repo_Path, and that clearing is saved to
        /// settings. With repo "Repo" and project "P1", the path is "Repo\P1" and true is returned
        /// only if that folder exists.
        /// </summary>
        public bool try_get_full_project_directory(out string full_project_path)
        {
            full_project_path = string.Empty;

            if (string.IsNullOrWhiteSpace(Repo_Path) || !Directory.Exists(Repo_Path)) // top dir valid
            {
                Repo_Path = "";
                Message = "Please set master directory in settings.";
                return false;
            }


            if (string.IsNullOrWhiteSpace(Current_Project)) // current project empty
            {
                Message = "Please set current project.";
                return false;
            }

            try
            {
                // Path.Combine can throw on characters it does not accept, so its exception text
                // is shown as the message.
                full_project_path = Path.Combine(repo_path, Current_Project);
            }
            catch (Exception ex)
            {
                Message = ex.Message;
                return false;
            }


            if (!Directory.Exists(full_project_path)) // project invalid
            {
                Message = "Project directory does not exist.";
                return false;
            }

            // project valid
            return true;
        }
        public void open_project_directory()
        {
            string full_project_path = string.Empty;
            if (try_get_full_project_directory(out full_project_path))
            {
                // The folder path is handed to the shell, which opens it in the system file
                // browser.
                System.Diagnostics.Process.Start(full_project_path);
            }
        }
        #endregion

        #region properties
        /// <summary>
        /// The setter writes through to settings and saves at once, and it raises change
        /// notification so the bound field updates.
        /// </summary>
        public string Repo_Path
        {
            get { return repo_path; }
            set
            {
                repo_path = value;
                Properties.Settings.Default.RepoPath = value;
                Properties.Settings.Default.Save();
                OnPropertyChanged("Repo_Path");
            }
        }
        #endregion
    }
    /// <summary>
    /// One row in the drawing list. Full_Name holds the document's name, which Extract compares
    /// against the open documents, and Show_Name is the part after the last separator, for display.
    /// </summary>
    public class FileItems : base_vm
    {
        private string full_name;
        private bool isSelected;
        /// <summary>
        /// No change notification here, because the name is set only through the constructor in the
        /// code shown.
        /// </summary>
        public string Full_Name { get => full_name; set => full_name = value; }

        public string Show_Name { get { return Path.GetFileName(full_name); } }
        /// <summary>
        /// Raises change notification so that Select_All and Remove_All update the check boxes in
        /// the list.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public FileItems(string name)
        {
            full_name = name;
        }
    }
}
