using System;
using System.Windows.Forms;
using CA.Main;
using ClientEngine.Controller;
using ClientEngine.DataStructure;

namespace CA.CallControl
{
    /// <summary>
    /// Park a call in a park area the user chooses (the areas of the phone system's park devices).
    /// </summary>
    public partial class CManualPark : Components.CForm.CABaseForm
    {
        /// <summary>The call to park.</summary>
        public string strCallID;

        public CManualPark(string strCallID)
        {
            InitializeComponent();
            this.strCallID = strCallID;
            this.cbParkArea.Items.Clear();
            if (CDataBuffer.lstParkDevice != null)
            {
                foreach (CDataStructGetListMember.ParkDevice park in CDataBuffer.lstParkDevice)
                {
                    this.cbParkArea.Items.Add(park.areaNumber.ToString());
                }
            }
            if (this.cbParkArea.Items.Count > 0)
            {
                this.cbParkArea.SelectedIndex = 0;
            }
            this.btnPark.Enabled = this.cbParkArea.Items.Count > 0;
        }

        /// <summary>Parks the call in the chosen area and closes the dialog.</summary>
        private void btnPark_Click(object sender, EventArgs e)
        {
            int iArea;
            if (!int.TryParse(this.cbParkArea.Text, out iArea))
            {
                return;
            }
            int iParkDevice = CClsCallControl.GetParkDeviceNum(iArea);
            if (iParkDevice != -1)
            {
                CClientEngineClientIF.ParkCall(CDataBuffer.strExt, this.strCallID, iParkDevice);
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
