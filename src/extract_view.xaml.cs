/*
 * Code-behind for the extract window, forwarding most buttons straight to the extract view model.
 * Only the Manage button carries logic: it checks the master directory, opens the project manager
 * as a child dialog, and then copies the project chosen there back into this view model. Help
 * buttons open pages, send mail or change the master directory, and Dispose closes the window.
 */
using System;
using System.IO;
using System.Windows;

namespace BOM_List_Generator
{
    /// <summary>
    /// Interaction logic for extract_view.xaml
    /// </summary>
    public partial class extract_view : Window, IDisposable
    {
        public extract_view_model vm;
        public extract_view(extract_view_model viewmodel)
        {
            InitializeComponent();
            vm = viewmodel;
            DataContext = vm;
        }

        #region Main Commands

        /// <summary>
        /// Without a valid master directory the manager cannot list projects, so the handler stops
        /// with a message instead of opening it.
        /// </summary>
        private void Manage_Button_Click(object sender, RoutedEventArgs e) // manage button to open manage_view
        {


            string repo_path = vm.Repo_Path;
            if (string.IsNullOrWhiteSpace(repo_path) || !Directory.Exists(repo_path)) // top dir valid
            {
                vm.Message = "Please set master directory in settings.";
                return;
            }
            else
            {

                // The manager gets the same master directory path this window is using, so both
                // list projects from one folder.
                manage_view_model vm_manage = new manage_view_model(repo_path);
                using (manage_view view = new manage_view(vm_manage))
                {
                    view.Owner = this;
                    view.ShowDialog();
                }
                // The manager has its own view model, so its chosen project is copied back here
                // after the dialog closes. Going through this setter saves the value again and
                // refreshes the bound display.
                vm.Current_Project = vm_manage.Current_Project;

            }
        }

        private void Extract_Button_Click(object sender, RoutedEventArgs e)  // extract interface
        {
            vm.Extract();
        }

        #endregion



        #region Help Commands (do not change)

        private void Change_Dir_Click(object sender, RoutedEventArgs e)
        {
            vm.ChangeDir();
        }

        private void CSV_Helper_Click(object sender, RoutedEventArgs e)
        {
            vm.CSVHelper();
        }

        private void Tutorial_Click(object sender, RoutedEventArgs e)
        {
            vm.Tutorial();
        }

        private void Email_Click(object sender, RoutedEventArgs e)
        {
            vm.Email();
        }

        #endregion

        #region Extract_View

        private void Select_All_Click(object sender, RoutedEventArgs e)
        {
            vm.Select_All();
        }

        private void Remove_All_Click(object sender, RoutedEventArgs e)
        {
            vm.Remove_All();
        }



        #endregion



        #region base window dispose
        public void Dispose()
        {
            Close();
        }

        /// <summary>
        /// Opens the current project folder only when the full project path checks out; otherwise
        /// the view model's check leaves a message.
        /// </summary>
        private void Open_Button_Click(object sender, RoutedEventArgs e)

        {
            vm.open_project_directory();

        }
        #endregion
    }
}
