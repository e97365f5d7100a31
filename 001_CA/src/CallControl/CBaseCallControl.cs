/*
 * Base form for call-control windows that records which source supplied the display name, starting
 * as NOT_SET; its layout setup gives a 300x700 client area, a shown title bar and the shared font.
 */
namespace CA.CallControl
{
    using Components.CForm;
    using System.ComponentModel;
    using System.Drawing;

    public class CBaseCallControl : CABaseForm
    {
        private DisplayNameType displayNameUsed = DisplayNameType.NOT_SET;

        public CBaseCallControl()
        {
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CBaseCallControl));
            base.SuspendLayout();
            base.ClientSize = new Size(300, 700);
            base.CShowHideTitleBar = true;
            this.Font = new Font(CA.Main.CDataBuffer.FontType, 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "CBaseCallControl";
            base.ResumeLayout(false);
        }

        public DisplayNameType DisplayNameUsed
        {
            get
            {
                return this.displayNameUsed;
            }
            set
            {
                this.displayNameUsed = value;
            }
        }

        public enum DisplayNameType
        {
            NOT_SET,
            PBX,
            LDAP,
            OUTLOOK
        }
    }
}
