/*
 * Code-behind for the project manager window: it forwards button clicks to its view model,
 * collects a new project name through a modal input box, and opens the attribute editor for the
 * current project. The attribute editor opens only when the current project folder exists under
 * the master directory. Dispose closes the window, so a using block around the modal call closes
 * it.
 */
using System;
using System.IO;
using System.Windows;

namespace BOM_List_Generator
{
    /// <summary>
    /// Interaction logic for manage_view.xaml
    /// </summary>
    public partial class manage_view : Window, IDisposable
    {
        public manage_view_model vm;
        public manage_view(manage_view_model viewmodel)
        {
            InitializeComponent();
            vm = viewmodel;
            DataContext = vm;
        }
        #region button command
        /// <summary>
        /// The raw entered text is passed on, and Add_New_Project checks it for being empty, for
        /// invalid characters and for duplicates. A cancelled box adds nothing.
        /// </summary>
        private void btn_Add_Click(object sender, RoutedEventArgs e)
        {
            basic_input_box_vm inputvm = new basic_input_box_vm("");
            using (basic_input_box input = new basic_input_box(inputvm))
            {
                input.Owner = this;
                if (input.ShowDialog() == true)
                {
                    vm.Add_New_Project(inputvm.Saved_Value);
                }
            }
        }
        #endregion

        private void btn_Set_Click(object sender, RoutedEventArgs e)
        {
            vm.SetCurrentProject();
        }

        private void btn_Remove_Click(object sender, RoutedEventArgs e)
        {
            vm.RemoveDirectory();
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The project path is built from the saved master directory and the view model's current
        /// project. Substituting "" for a null project keeps Path.Combine from throwing, and the
        /// blank check below then rejects the empty name.
        /// </summary>
        private void btn_AttEdit_Click(object sender, RoutedEventArgs e)
        {

            // repo path
            string repo_path = Properties.Settings.Default.RepoPath;

            // project path
            string full_path = Path.Combine(repo_path, vm.Current_Project ?? "");

            if (string.IsNullOrWhiteSpace(vm.Current_Project) || !Directory.Exists(full_path)) // project invalid
            {
                vm.Message = "Please set up a project to continue";
                return;
            }
            else
            {
                // The attribute editor view model gets the full project folder path, not just the
                // project name.
                attribute_manage_view_model attribute_view_model = new attribute_manage_view_model(full_path);

                using (attribute_manage_view attribute_view = new attribute_manage_view(attribute_view_model))
                {
                    attribute_view.Owner = this;

                    attribute_view.ShowDialog();

                }

            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
