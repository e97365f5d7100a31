using System;
using System.Windows.Forms;
using CA.Contact;

namespace CA.Main
{
    /// <summary>
    /// The contact chosen in the list: it becomes the current contact of the menus and of delete
    /// (selectedRow), and a left click on it shows its popup card (cContactListPopup), whose
    /// buttons and More menu work on CurrentContactPopupData.
    /// </summary>
    internal partial class CScreen
    {
        private void dgvContactList_ContactSelectionChanged(object sender, Components.CCustomItems.EventArgs<DataGridViewRow> e)
        {
            DataGridViewRow row = e.Value1;
            selectedRow = row == null ? -1 : row.Index;
            // A row being removed from its list (under Mono, the current cell moves through it) has no contact behind it.
            currentContact = row == null || row.DataBoundItem == null ? null : RetrieveCurrentContact(row, null);
            UpdateOperationButton();
        }

        /// <summary>Makes the popup card and joins its button, More-menu and add-to-My-List events.</summary>
        private void NewContactPopup()
        {
            cContactListPopup = new CContactListPopup();
            cContactListPopup.OpBtnClickEvent += new EventHandler<Components.CCustomItems.EventArgs<int>>(cContactListPopup_OpBtnClickEvent);
            cContactListPopup.OpMenuStripClickEvent += (s, e) => setAddtoMyListItems(e.Value3, cContactListPopup);
            cContactListPopup.OpMenuCloseEvent += (s, e) => { };
            cContactListPopup.OpAddtoMyListEvent += (s, e) => AddContactToMyList(e.Value1, CurrentContactPopupData);
            // A click on a row shows the card, which takes the focus from the grid: the screen's
            // hot keys act from it as they do from the grid.
            cContactListPopup.KeyPreview = true;
            cContactListPopup.KeyDown += new KeyEventHandler(CScreen_KeyDown);
        }

        /// <summary>Shows the popup card of the selected contact.</summary>
        internal void ShowContactPopup()
        {
            if (currentContact == null || selectedRow < 0)
            {
                return;
            }
            if (cContactListPopup == null || cContactListPopup.IsDisposed)
            {
                NewContactPopup();
            }
            CurrentContactPopupData = currentContact.Table.NewRow();
            CurrentContactPopupData.ItemArray = currentContact.ItemArray;
            strCurrentPopUp = CurrentContactPopupData["Phone_Office"].ToString();
            iCurrentSelectedPopup = selectedRow;
            // A status event on this contact's row rebuilds the card while it is left open.
            cContactListPopup.StrScreen = (int)CurrentContactPopupData["ContactID"];
            cContactListPopup.PopupExt = strCurrentPopUp;
            cContactListPopup.PopupPBXAscId = (int)CurrentContactPopupData["PBXAssocId"];
            cContactListPopup.UpdateScreen(chkbox_ICDDisplay.Checked, CurrentContactPopupData);
            cContactListPopup.StartPosition = FormStartPosition.Manual;
            cContactListPopup.Location = Control.MousePosition;
            cContactListPopup.Show(this);
            cContactListPopup.BIsShown = true;
        }
    }
}
