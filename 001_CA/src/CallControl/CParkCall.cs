using System;
using System.Windows.Forms;
using CA.Main;
using Components.CForm;

namespace CA.CallControl
{
    /// <summary>
    /// Tells the user in which park area the call waits (to be taken back from there), after a
    /// call was parked. CMain shows it as a dialog and keeps one per parked call in htParkedCall.
    /// </summary>
    public partial class CParkCall : CABaseForm
    {
        /// <summary>Device id of the park area.</summary>
        public int ParkDeviceNo;
        /// <summary>Park area number (-1 when the device is no known park area).</summary>
        public int ParkAreaNo;
        /// <summary>When the call was parked.</summary>
        public DateTime ParkTime;

        public CParkCall(int iParkDeviceNo)
        {
            InitializeComponent();
            this.ParkDeviceNo = iParkDeviceNo;
            this.ParkAreaNo = CClsCallControl.GetParkAreaNum(iParkDeviceNo);
            this.ParkTime = DateTime.Now;
            this.lblParkArea.Text = "Park Area: " + (this.ParkAreaNo == -1 ? iParkDeviceNo.ToString() : this.ParkAreaNo.ToString());
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
