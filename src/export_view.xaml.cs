/*
 * Code-behind for the export window: the constructor binds the window to its view model, and each
 * button handler forwards to one view model method with no logic of its own. Dispose closes the
 * window, so a using block around the modal call tidies it up.
 */
using System;
using System.Windows;

namespace BOM_List_Generator
{
    /// <summary>
    /// Interaction logic for export_view.xaml
    /// </summary>
    public partial class export_view : Window, IDisposable
    {
        /// <summary>
        /// Also the DataContext, so the bindings in the markup and these handlers work on the same
        /// instance.
        /// </summary>
        export_view_model vm;
        public export_view(export_view_model viewmodel)
        {

            InitializeComponent();
            vm = viewmodel;
            DataContext = vm;


        }

        #region Private Commands from export_view.Xaml Buttons

        public void Dispose()
        {
            Close();
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The export itself, including any messages, is handled entirely by the view model.
        /// </summary>
        private void btn_Export_Click(object sender, RoutedEventArgs e)
        {
            vm.Export();
        }

        private void Select_All_Click(object sender, RoutedEventArgs e)
        {
            vm.SelectAll();
        }

        private void Remove_All_Click(object sender, RoutedEventArgs e)
        {
            vm.RemoveAll();
        }

        private void btn_Remove_Click(object sender, RoutedEventArgs e)
        {
            vm.RemoveSelected();
        }

        #endregion
    }
}
