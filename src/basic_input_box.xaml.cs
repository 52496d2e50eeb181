/*
 * Modal text-entry window bound to a basic_input_box_vm; OK sets DialogResult to true, which
 * closes a window shown with ShowDialog, and Dispose closes it.
 */
using System;
using System.Windows;

namespace BOM_List_Generator
{
    /// <summary>
    /// Interaction logic for basic_input_box.xaml
    /// </summary>
    public partial class basic_input_box : Window, IDisposable
    {
        public basic_input_box(basic_input_box_vm viewmodel)
        {
            InitializeComponent();
            DataContext = viewmodel;
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
