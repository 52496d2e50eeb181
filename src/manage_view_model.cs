/*
 * Backs the project manager: each subfolder of the master directory is one project, and it tracks
 * the saved current project and the list selection. Current_Project persists to settings only when
 * its folder exists, and Is_Current_Set reports the same check for the bound display. Add creates
 * a subfolder and appends it to the list, Remove deletes a subfolder other than the current one,
 * and Set promotes the selection to current. Problems are reported through Message rather than
 * thrown.
 */
using Autodesk.AutoCAD.EditorInput;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using UI_Functions;

namespace BOM_List_Generator
{
    public class manage_view_model : base_vm
    {
        private string _current_project;

        private string _selected_project;

        /// <summary>
        /// Holds folder names only, not full paths. All membership checks against it are exact and
        /// case-sensitive.
        /// </summary>
        private ObservableCollection<string> _all_projects;
        private bool _is_current_set;
        /// <summary>
        /// The master directory captured at construction. Validation combines against this, while
        /// Add and Remove read the directory from settings again.
        /// </summary>
        private string _repo;

        /// <summary>
        /// On an invalid master directory this returns with All_Projects empty.
        /// </summary>
        public manage_view_model(string repo)
        {
            _repo = repo;
            All_Projects = new ObservableCollection<string>();
            if (string.IsNullOrWhiteSpace(repo) || !Directory.Exists(repo))
            {
                Message = "Please set master directory in settings";
                return;
            }

            DirectoryInfo di = new DirectoryInfo(repo);
            DirectoryInfo[] childDir = di.GetDirectories();
            // get all project names
            foreach (DirectoryInfo subdir in childDir)
            {
                // The list is filled once at construction; after that it changes only through
                // Add_New_Project and RemoveDirectory.
                All_Projects.Add(subdir.Name);
            }

            // The setter validates against the folder, so a saved project whose folder is gone is
            // held in the field but not saved again.
            Current_Project = Properties.Settings.Default.Current_Project;
            if (All_Projects.Contains(Current_Project))
            {
                Selected_Project = Current_Project;
                Is_Current_Set = validate_current_project_directory();
            }
            else
            {
                // Setting "" makes the setter report "Project is not valid.", so this next message
                // replaces that one.
                Current_Project = "";
                Message = "Please select a project to export.";
                Is_Current_Set = false;
            }
        }

        #region properties
        /// <summary>
        /// The backing field is always updated, but the value is saved and change notification
        /// raised only when the folder exists. An invalid value is held internally while the
        /// display keeps its old value.
        /// </summary>
        public string Current_Project
        {
            get { return _current_project; }
            set
            {
                _current_project = value;

                if (validate_current_project_directory())
                {
                    Properties.Settings.Default.Current_Project = value;
                    Properties.Settings.Default.Save();
                    OnPropertyChanged("Current_Project");
                }
                else
                {
                    Message = "Project is not valid.";
                }
            }
        }
        public string Selected_Project
        {
            get { return _selected_project; }
            set
            {
                _selected_project = value;
                OnPropertyChanged("Selected_Project");
            }
        }
        public ObservableCollection<string> All_Projects
        {
            get { return _all_projects; }
            set
            {
                _all_projects = value;
                OnPropertyChanged("All_Projects");
            }
        }

        #endregion

        #region button commands

        /// <summary>
        /// The selection must be a listed project. Re-setting the current project changes nothing,
        /// and the success message is shown only if the setter accepted the folder. Is_Current_Set
        /// is recomputed on every path, so the bound display reflects the outcome.
        /// </summary>
        public void SetCurrentProject()
        {
            if (All_Projects.Contains(Selected_Project))
            {
                if (Current_Project == Selected_Project)
                {
                    Message = string.Format("Project \"{0}\" is already the current", Selected_Project);
                }
                else
                {
                    Current_Project = Selected_Project;
                    if (validate_current_project_directory())
                        Message = string.Format("Project \"{0}\" is set as the current", Selected_Project);
                }
            }
            else
            {
                Message = "Project needs to be added before set to current";
            }
            Is_Current_Set = validate_current_project_directory();

        }
        public void Add_New_Project(string project)
        {
            // The master directory is read from settings here, not from _repo, though both come
            // from the same setting in the normal flow.
            string repo_path = Properties.Settings.Default["RepoPath"] as string;
            if (string.IsNullOrEmpty(project))
            {
                Message = "The New Project Name needs to be filled in.";
                return;
            }

            char[] invalidChars = Path.GetInvalidFileNameChars();
            // The untrimmed text is checked, so a name with only leading or trailing spaces passes
            // and is trimmed below.
            if (project.Any(c => invalidChars.Contains(c)))
            {
                Message = "Error : Invalid Character in Folder Name.";
                return;
            }

            try
            {
                DirectoryInfo RepoFolder = new DirectoryInfo(repo_path);
                // The selection moves to the new name before the duplicate check, so a rejected
                // duplicate is still left selected.
                Selected_Project = project.Trim();
                DirectoryInfo[] Projects = RepoFolder.GetDirectories();
                foreach (DirectoryInfo p in Projects)
                {
                    // The duplicate check ignores case, so "Alpha" is rejected when "alpha"
                    // already exists, matching how folder names collide on Windows.
                    if (string.Equals(p.Name, Selected_Project, StringComparison.OrdinalIgnoreCase))
                    {
                        Message = string.Format("Project  \"{0}\"  already exites", Selected_Project);
                        return;
                    }
                }

                RepoFolder.CreateSubdirectory(Selected_Project);
                Message = string.Format("Project  \"{0}\"  is created successfully. ", Selected_Project);
                All_Projects.Add(Selected_Project);
            }
            catch (Exception ex)
            {
                Message = ex.Message;
            }

        }

        /// <summary>
        /// Only a listed project that is not the current one can be removed. Delete(true) removes
        /// the folder with everything in it, and any error, such as a locked file, becomes a
        /// message while the list stays unchanged.
        /// </summary>
        public void RemoveDirectory()
        {
            if (!All_Projects.Contains(Selected_Project))
            {
                Message = "Project does not exist";
                return;
            }

            if (Selected_Project == Current_Project)
            {
                Message = "Project is Current.";
                return;
            }

            string project_name = Selected_Project;
            try
            {
                string repo_path = Properties.Settings.Default["RepoPath"] as string;
                DirectoryInfo RepoFolder = new DirectoryInfo(repo_path);

                // The project name is used as the search pattern, and the first match is deleted.
                // If nothing matches, indexing the empty array throws, and the catch below turns
                // that into the error message.
                DirectoryInfo[] Projects = RepoFolder.GetDirectories(Selected_Project);
                DirectoryInfo thisProject = Projects[0];
                thisProject.Delete(true);
                All_Projects.Remove(Selected_Project);
                Message = string.Format("Project  \"{0}\"  is deleted successfully", project_name);
            }
            catch
            {
                Message = string.Format("ERROR :   \"{0}\"  file in use or unavailable", project_name);
            }
        }
        #endregion

        /// <summary>
        /// Bound for display and recomputed from the folder check after construction and after each
        /// Set attempt.
        /// </summary>
        public bool Is_Current_Set
        {
            get { return _is_current_set; }
            set
            {
                _is_current_set = value;
                OnPropertyChanged("Is_Current_Set");
            }
        }
        /// <summary>
        /// Trims the name before combining it with _repo, so " P1 " is checked as "P1". A blank
        /// name fails without touching the file system.
        /// </summary>
        private bool validate_current_project_directory()
        {
            if (string.IsNullOrWhiteSpace(Current_Project))
            {
                return false;
            }
            if (!Directory.Exists(Path.Combine(_repo, Current_Project.Trim())))
            {
                return false;
            }

            return true;


        }
    }
}
