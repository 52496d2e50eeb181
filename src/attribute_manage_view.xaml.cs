/*
 * Hosts three editor tabs, for attributes, dynamic properties and block properties, in one window,
 * each bound to its own child of the window's view model. Button handlers are thin: they pass work
 * to the matching child view model, and the parent view model's Message shows the result. Add
 * actions for attributes and dynamic properties first ask for a name in a modal input box owned by
 * this window. Saving goes through the parent view model, and Dispose only closes the window, so
 * callers can wrap it in a using block.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using UI_Functions;

namespace BOM_List_Generator
{
    /// <summary>
    /// Interaction logic for attribute_manage_view.xaml
    /// </summary>
    public partial class attribute_manage_view : Window, IDisposable
    {
        /// <summary>
        /// Set once in the constructor. Every handler reaches the tab view models through this
        /// reference, so it must not be replaced while the window is open.
        /// </summary>
        public attribute_manage_view_model vm;
        public attribute_manage_view(attribute_manage_view_model viewmodel)
        {
            InitializeComponent();
            vm = viewmodel;
            DataContext = vm;
            // The window's DataContext is the parent, so each tab is pointed at its own child view
            // model; bindings inside a tab then resolve against that child, not the parent.
            tab_attributes.DataContext = vm.Att_VM;
            tab_dynamic_properties.DataContext = vm.Dyn_VM;
            tab_block_properties.DataContext = vm.Blk_VM;

        }

        #region Main Commands

        /// <summary>
        /// Closing is the only cleanup, so a using block around a modal ShowDialog call closes the
        /// window when the scope ends.
        /// </summary>
        public void Dispose()
        {
            this.Close();
        }

        private void Click_Save(object sender, RoutedEventArgs e)
        {
            vm.Save();
        }

        private void Tutorial_Click(object sender, RoutedEventArgs e)
        {
            vm.Blk_VM.Tutorial();
        }

        private void Email_Click(object sender, RoutedEventArgs e)
        {
            vm.Blk_VM.Email();
        }

        #endregion

        #region Attribute Commands

        private void Att_Add_Click(object sender, RoutedEventArgs e)
        {
            // The chosen name reaches AddAttribute already trimmed and non-blank, and the string
            // that AddAttribute returns becomes the status message.
            if (try_get_attribute_name(out string name))
            {
                vm.Message = vm.Att_VM.AddAttribute(name);
            }
            else
            {
                vm.Message = "Action Add Cancelled";
            }



        }

        /// <summary>
        /// No name is passed, so the attribute view model decides what to remove, presumably from
        /// its own selection state.
        /// </summary>
        private void Att_Remove_Click(object sender, RoutedEventArgs e)
        {
            vm.Att_VM.RemoveAttribute();
        }

        #endregion

        #region Dynamic Property commands

        private void Dyn_Add_Click(object sender, RoutedEventArgs e)
        {
            if (try_get_attribute_name(out string name))
            {
                vm.Message = vm.Dyn_VM.AddAttribute(name);
            }
            else
            {
                vm.Message = "Action Add Cancelled";
            }
        }

        private void Dyn_Remove_Click(object sender, RoutedEventArgs e)
        {
            vm.Dyn_VM.RemoveAttribute();
        }

        #endregion

        #region Block Commands

        private void Blk_Add_Click(object sender, RoutedEventArgs e)
        {
            vm.Blk_VM.AddInclude();
        }

        private void Blk_Remove_Click(object sender, RoutedEventArgs e)
        {
            // The remove button on the block tab is routed to AddExclude on the block view model.
            vm.Blk_VM.AddExclude();
        }

        #endregion

        private void Click_Cancel(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Returns true only when the dialog was confirmed and the trimmed text is not blank. A
        /// cancelled dialog or whitespace-only text yields false with an empty name, so "  Mass  "
        /// gives "Mass" and "   " gives false.
        /// </summary>
        public bool try_get_attribute_name(out string names)
        {
            names = string.Empty;
            // The view model is created outside the dialog so that Saved_Value can still be read
            // after the using block has disposed, and so closed, the input box.
            basic_input_box_vm inputvm = new basic_input_box_vm("");
            using (basic_input_box input = new basic_input_box(inputvm))
            {
                input.Owner = this;
                input.ShowDialog();
                // DialogResult is a nullable bool, so closing the box without confirming (null) is
                // treated the same as Cancel (false).
                if (input.DialogResult != true)
                {
                    return false;
                }
            }

            string name = inputvm.Saved_Value.Trim();
            if (!string.IsNullOrWhiteSpace(name))
            {
                names = name;
                return true;
            }
            return false;
        }
    }
}
