using System;
using System.IO;
using BOM_List_Generator.Properties;
using Xunit;

// Every test shares the saved settings and the stand-in's open drawings.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BOM_List_Generator.Tests
{
    /// <summary>A master directory under the temporary folder, saved as RepoPath with its current project.</summary>
    internal static class Workspace
    {
        public static string NewFolder()
        {
            string path = Path.Combine(Path.GetTempPath(), "bom_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        public static string NewMaster(string current_project, params string[] projects)
        {
            string master = NewFolder();
            foreach (string project in projects)
            {
                Directory.CreateDirectory(Path.Combine(master, project));
            }
            Settings.Default.RepoPath = master;
            Settings.Default.Current_Project = current_project;
            Settings.Default.Save();
            return master;
        }
    }
}
