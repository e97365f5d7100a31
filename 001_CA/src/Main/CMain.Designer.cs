namespace CA.Main
{
    partial class CMain
    {
        // The designer's controls; InitializeComponent (CMain.20.cs) creates and lays them out.
        private System.Windows.Forms.Panel pnl_top;
        private System.Windows.Forms.ContextMenuStrip SysTrayMenu;
        private System.Windows.Forms.ToolStripMenuItem restoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Panel pnl_ICD;
        private System.Windows.Forms.Panel panelMenu;
        private System.Windows.Forms.TableLayoutPanel tblpMain;
    }
}
