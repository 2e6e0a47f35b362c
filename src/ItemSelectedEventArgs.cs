/*
 * Event data holding one ListViewItem, written and read through the two SelectedItem overloads; it
 * is null until set.
 */
using System;
using System.Windows.Forms;

internal sealed class ItemSelectedEventArgs : EventArgs {
   private ListViewItem selectedItem;

   internal ItemSelectedEventArgs() {
   }

   internal ListViewItem SelectedItem() {
      return this.selectedItem;
   }

   internal void SelectedItem(ListViewItem item) {
      this.selectedItem = item;
   }
}
