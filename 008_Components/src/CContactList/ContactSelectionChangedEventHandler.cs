/*
 * Defines the contact selection handler signature, with event arguments typed by DataGridViewRow.
 */
namespace Components.CContactList
{
    using System;
    using System.Windows.Forms;

    using Components.CCustomItems;

    public delegate void ContactSelectionChangedEventHandler(object sender, EventArgs<DataGridViewRow> e);
}
