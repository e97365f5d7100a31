using System;
using System.Drawing;
using System.Windows.Forms;
using ipptext;
using software_ippt;

namespace PhoneFace
{
	/// <summary>
	/// Example of the phone-face controls (ipptext) and the extension-type dialog (software_ippt).
	/// The dial keys write on the LCD, the LED key blinks and stops, the navigation keys clear the
	/// LCD, blink its cursor and move the ping meter, the handset lights the LCD when off hook, the
	/// flexible-key label is edited from its menu, and the last button opens the dialog and shows
	/// its answer in the title.
	/// </summary>
	public class PhoneFaceForm : Form
	{
		public readonly LcdMatrix Lcd = new LcdMatrix();
		public readonly IBaseControl[] DialKeys = new IBaseControl[] {
			new RectButtonDial1(), new RectButtonDial2(), new RectButtonDial3(),
			new RectButtonDial4(), new RectButtonDial5(), new RectButtonDial6(),
			new RectButtonDial7(), new RectButtonDial8(), new RectButtonDial9(),
			new RectButtonDialAsterisk(), new RectButtonDial0(), new RectButtonDialHash() };
		public readonly RectButtonEx LedKey = new RectButtonEx();
		public readonly RectButtonLamp Lamp = new RectButtonLamp();
		public readonly NavKeyNorth NavUp = new NavKeyNorth();
		public readonly NavKeySouth NavDown = new NavKeySouth();
		public readonly NavEnter NavEnter = new NavEnter();
		public readonly NavCancel NavCancel = new NavCancel();
		public readonly HookHandle Handset = new HookHandle();
		public readonly LineKeyTag KeyTag = new LineKeyTag();
		public readonly PingLevel Ping = new PingLevel();
		public readonly SystemClose CloseKey = new SystemClose();
		public readonly SystemMinimize MinimizeKey = new SystemMinimize();
		public readonly Button ExtTypeButton = new Button();
		private const string DIAL_CHARS = "123456789*0#";
		private string mDialled = "";
		private bool mCursorBlink;

		public PhoneFaceForm()
		{
			Text = "Phone face";
			ClientSize = new Size(300, 350);
			for (int i = 0; i < DialKeys.Length; i++)
			{
				char digit = DIAL_CHARS[i];
				DialKeys[i].Location = new Point(20 + (i % 3) * 44, 180 + (i / 3) * 32);
				DialKeys[i].Click += delegate { mDialled += digit; Lcd.SetString(mDialled, 0, 0); };
				Controls.Add(DialKeys[i]);
			}
			Place(Lcd, 20, 26);
			Place(CloseKey, 276, 4);
			Place(MinimizeKey, 256, 4);
			Place(Ping, 20, 120);
			Place(LedKey, 20, 140);
			Place(Lamp, 90, 148);
			Place(KeyTag, 110, 136);
			Place(NavUp, 230, 120);
			Place(NavCancel, 200, 150);
			Place(NavEnter, 230, 150);
			Place(NavDown, 230, 180);
			Place(Handset, 170, 190);
			Place(ExtTypeButton, 20, 316);
			ExtTypeButton.Size = new Size(150, 24);
			ExtTypeButton.Text = "Extension type...";
			KeyTag.AssignedID = 0;
			// The images are blank placeholders: a grey background shows the keys' shapes.
			foreach (Control c in Controls)
				if (c is IBaseControl || c is PingLevel) c.BackColor = Color.Silver;
			Lcd.EnableBacklight(!Handset.IsOnHook);

			LedKey.Click += delegate {
				if (LedKey.IsBlinking) { LedKey.StopBlink(IBaseControl.ELedColors.LED_INACTIVE); Lamp.StopBlink(IBaseControl.ELedColors.LED_INACTIVE); }
				else { LedKey.StartBlink(IBaseControl.ELedColors.LED_RED, IBaseControl.EBlinkCategory.BLINK_60INT); Lamp.StartBlink(IBaseControl.ELedColors.LED_GREEN, IBaseControl.EBlinkCategory.BLINK_60INT); }
			};
			NavCancel.Click += delegate { mDialled = ""; Lcd.ClearMatrix(); };
			NavEnter.Click += delegate {
				mCursorBlink = !mCursorBlink;
				if (mCursorBlink) Lcd.SetBlink(mDialled.Length, 0, 1); else Lcd.StopBlink();
			};
			NavUp.Click += delegate { if (Ping.CurrentLevel < PingLevel.ELevel.LEVEL_5) Ping.CurrentLevel++; };
			NavDown.Click += delegate { if (Ping.CurrentLevel > PingLevel.ELevel.LEVEL_0) Ping.CurrentLevel--; };
			// The handset changes state on mouse-up, after Click.
			Handset.MouseUp += delegate { Lcd.EnableBacklight(!Handset.IsOnHook); };
			CloseKey.Click += delegate { Close(); };
			MinimizeKey.Click += delegate { WindowState = FormWindowState.Minimized; };
			ExtTypeButton.Click += delegate {
				using (ExtTypeSelection dialog = new ExtTypeSelection())
				{
					if (dialog.ShowDialog(this) == DialogResult.OK)
						Text = string.Format("Phone face - extension type {0}, show again {1}", dialog.PbxType, dialog.ShowAgain);
				}
			};
		}

		private void Place(Control in_control, int in_x, int in_y)
		{
			in_control.Location = new Point(in_x, in_y);
			Controls.Add(in_control);
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new PhoneFaceForm());
		}
	}
}
