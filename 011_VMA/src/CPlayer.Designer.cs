using System.Drawing;
namespace VMA
{
    partial class CPlayer
    {
        /// <summary> 
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CPlayer));
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnRewind = new System.Windows.Forms.Button();
            this.btnForward = new System.Windows.Forms.Button();
            this.pnlPlayer = new System.Windows.Forms.Panel();
            this.btnPause = new System.Windows.Forms.Button();
            this.pnlPosition = new System.Windows.Forms.Panel();
            this.lblDuration = new System.Windows.Forms.Label();
            this.lblPosition = new System.Windows.Forms.Label();
            this.trkPosition = new VMA.CTrackBar();
            this.pnlSpeed = new System.Windows.Forms.Panel();
            this.lblPlaySpeed = new System.Windows.Forms.Label();
            this.trkSpeed = new VMA.CTrackBar();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.pnlPlayer.SuspendLayout();
            this.pnlPosition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkPosition)).BeginInit();
            this.pnlSpeed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // btnPlay
            // 
            this.btnPlay.BackgroundImage = global::VMA.Properties.Resources.play;
            this.btnPlay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPlay.Location = new System.Drawing.Point(0, 5);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(51, 51);
            this.btnPlay.TabIndex = 0;
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Enter += new System.EventHandler(Enter);
            this.btnPlay.MouseLeave += new System.EventHandler(ChangeImageEvent);
            this.btnPlay.Click += new System.EventHandler(this.PlayClick);
            this.btnPlay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            this.btnPlay.Leave += new System.EventHandler(this.Leave);
            this.btnPlay.MouseEnter += new System.EventHandler(this.MouseEnter);
            this.btnPlay.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint);
            this.btnPlay.MouseUp += new System.Windows.Forms.MouseEventHandler(ChangeImageEvent);
            this.btnPlay.EnabledChanged += new System.EventHandler(ChangeImageEvent);
            // 
            // btnStop
            // 
            this.btnStop.BackgroundImage = global::VMA.Properties.Resources.stop;
            this.btnStop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnStop.Location = new System.Drawing.Point(47, 5);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(51, 51);
            this.btnStop.TabIndex = 1;
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Enter += new System.EventHandler(Enter);
            this.btnStop.MouseLeave += new System.EventHandler(ChangeImageEvent);
            this.btnStop.Click += new System.EventHandler(this.StopClick);
            this.btnStop.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            this.btnStop.Leave += new System.EventHandler(this.Leave);
            this.btnStop.MouseEnter += new System.EventHandler(this.MouseEnter);
            this.btnStop.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint);
            this.btnStop.MouseUp += new System.Windows.Forms.MouseEventHandler(ChangeImageEvent);
            this.btnStop.EnabledChanged += new System.EventHandler(ChangeImageEvent);
            // 
            // btnRewind
            // 
            this.btnRewind.BackgroundImage = global::VMA.Properties.Resources.rewind;
            this.btnRewind.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRewind.Location = new System.Drawing.Point(94, 5);
            this.btnRewind.Name = "btnRewind";
            this.btnRewind.Size = new System.Drawing.Size(51, 51);
            this.btnRewind.TabIndex = 2;
            this.btnRewind.UseVisualStyleBackColor = true;
            this.btnRewind.Enter += new System.EventHandler(Enter);
            this.btnRewind.MouseLeave += new System.EventHandler(ChangeImageEvent);
            this.btnRewind.Click += new System.EventHandler(this.RewindClick);
            this.btnRewind.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            this.btnRewind.Leave += new System.EventHandler(this.Leave);
            this.btnRewind.MouseEnter += new System.EventHandler(this.MouseEnter);
            this.btnRewind.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint);
            this.btnRewind.MouseUp += new System.Windows.Forms.MouseEventHandler(ChangeImageEvent);
            this.btnRewind.EnabledChanged += new System.EventHandler(ChangeImageEvent);
            // 
            // btnForward
            // 
            this.btnForward.BackgroundImage = global::VMA.Properties.Resources.forward;
            this.btnForward.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnForward.Location = new System.Drawing.Point(141, 5);
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(51, 51);
            this.btnForward.TabIndex = 3;
            this.btnForward.UseVisualStyleBackColor = true;
            this.btnForward.Enter += new System.EventHandler(Enter);
            this.btnForward.MouseLeave += new System.EventHandler(ChangeImageEvent);
            this.btnForward.Click += new System.EventHandler(this.ForwardClick);
            this.btnForward.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            this.btnForward.Leave += new System.EventHandler(this.Leave);
            this.btnForward.MouseEnter += new System.EventHandler(this.MouseEnter);
            this.btnForward.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint);
            this.btnForward.MouseUp += new System.Windows.Forms.MouseEventHandler(ChangeImageEvent);
            this.btnForward.EnabledChanged += new System.EventHandler(ChangeImageEvent);
            // 
            // pnlPlayer
            // 
            this.pnlPlayer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlPlayer.BackgroundImage")));
            this.pnlPlayer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlPlayer.Controls.Add(this.btnForward);
            this.pnlPlayer.Controls.Add(this.btnPlay);
            this.pnlPlayer.Controls.Add(this.btnStop);
            this.pnlPlayer.Controls.Add(this.btnRewind);
            this.pnlPlayer.Controls.Add(this.btnPause);
            this.pnlPlayer.Location = new System.Drawing.Point(150, 62);
            this.pnlPlayer.Name = "pnlPlayer";
            this.pnlPlayer.Size = new System.Drawing.Size(192, 62);
            this.pnlPlayer.TabIndex = 2;
            // 
            // btnPause
            // 
            this.btnPause.BackgroundImage = global::VMA.Properties.Resources.pause;
            this.btnPause.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnPause.Location = new System.Drawing.Point(0, 5);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(51, 51);
            this.btnPause.TabIndex = 0;
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Enter += new System.EventHandler(Enter);
            this.btnPause.MouseLeave += new System.EventHandler(ChangeImageEvent);
            this.btnPause.Click += new System.EventHandler(this.PauseClick);
            this.btnPause.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MouseDown);
            this.btnPause.Leave += new System.EventHandler(this.Leave);
            this.btnPause.MouseEnter += new System.EventHandler(this.MouseEnter);
            this.btnPause.Paint += new System.Windows.Forms.PaintEventHandler(this.Paint);
            this.btnPause.MouseUp += new System.Windows.Forms.MouseEventHandler(ChangeImageEvent);
            // 
            // pnlPosition
            // 
            this.pnlPosition.Controls.Add(this.lblDuration);
            this.pnlPosition.Controls.Add(this.lblPosition);
            this.pnlPosition.Controls.Add(this.trkPosition);
            this.pnlPosition.Location = new System.Drawing.Point(5, 5);
            this.pnlPosition.Name = "pnlPosition";
            this.pnlPosition.Size = new System.Drawing.Size(337, 52);
            this.pnlPosition.TabIndex = 0;
            // 
            // lblDuration
            // 
            this.lblDuration.BackColor = System.Drawing.Color.Transparent;
            this.lblDuration.ForeColor = System.Drawing.Color.White;
            this.lblDuration.Location = new System.Drawing.Point(163, 35);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(62, 14);
            this.lblDuration.TabIndex = 2;
            this.lblDuration.Text = "/  00:00";
            this.lblDuration.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPosition
            // 
            this.lblPosition.BackColor = System.Drawing.Color.Transparent;
            this.lblPosition.ForeColor = System.Drawing.Color.White;
            this.lblPosition.Location = new System.Drawing.Point(102, 35);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new System.Drawing.Size(62, 14);
            this.lblPosition.TabIndex = 1;
            this.lblPosition.Text = "00:00";
            this.lblPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // trkPosition
            // 
            this.trkPosition.BackColor = System.Drawing.SystemColors.Window;
            this.trkPosition.LargeChange = 1000;
            this.trkPosition.Location = new System.Drawing.Point(1, 1);
            this.trkPosition.Name = "trkPosition";
            this.trkPosition.Size = new System.Drawing.Size(335, 30);
            this.trkPosition.SmallChange = 1000;
            this.trkPosition.TabIndex = 0;
            this.trkPosition.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trkPosition.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TrkPositionMouseDown);
            this.trkPosition.Scroll += new System.EventHandler(this.TrkPositionScroll);
            this.trkPosition.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TrkPositionKeyUp);
            this.trkPosition.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TrkPositionMouseUp);
            // 
            // pnlSpeed
            // 
            this.pnlSpeed.Controls.Add(this.lblPlaySpeed);
            this.pnlSpeed.Controls.Add(this.trkSpeed);
            this.pnlSpeed.Controls.Add(this.lblSpeed);
            this.pnlSpeed.Location = new System.Drawing.Point(5, 62);
            this.pnlSpeed.Name = "pnlSpeed";
            this.pnlSpeed.Size = new System.Drawing.Size(140, 62);
            this.pnlSpeed.TabIndex = 1;
            // 
            // lblPlaySpeed
            // 
            this.lblPlaySpeed.BackColor = System.Drawing.Color.Transparent;
            this.lblPlaySpeed.ForeColor = System.Drawing.Color.White;
            this.lblPlaySpeed.Location = new System.Drawing.Point(1, 46);
            this.lblPlaySpeed.Name = "lblPlaySpeed";
            this.lblPlaySpeed.Size = new System.Drawing.Size(138, 14);
            this.lblPlaySpeed.TabIndex = 2;
            this.lblPlaySpeed.Text = "Playback Speed";
            this.lblPlaySpeed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // trkSpeed
            // 
            this.trkSpeed.BackColor = System.Drawing.SystemColors.Window;
            this.trkSpeed.LargeChange = 1;
            this.trkSpeed.Location = new System.Drawing.Point(1, 1);
            this.trkSpeed.Maximum = 4;
            this.trkSpeed.Name = "trkSpeed";
            this.trkSpeed.Size = new System.Drawing.Size(138, 30);
            this.trkSpeed.TabIndex = 0;
            this.trkSpeed.Value = 2;
            this.trkSpeed.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TrkSpeedMouseDown);
            this.trkSpeed.ValueChanged += new System.EventHandler(this.TrkSpeedValueChanged);
            this.trkSpeed.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TrkSpeedKeyUp);
            this.trkSpeed.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TrkSpeedMouseUp);
            // 
            // lblSpeed
            // 
            this.lblSpeed.BackColor = System.Drawing.Color.White;
            this.lblSpeed.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSpeed.Location = new System.Drawing.Point(1, 31);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(138, 14);
            this.lblSpeed.TabIndex = 1;
            this.lblSpeed.Text = " 0.5              1.0             2.0";
            // 
            // CPlayer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::VMA.Properties.Resources.img_lcd;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pnlSpeed);
            this.Controls.Add(this.pnlPosition);
            this.Controls.Add(this.pnlPlayer);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CPlayer";
            this.Size = new System.Drawing.Size(347, 129);
            this.pnlPlayer.ResumeLayout(false);
            this.pnlPosition.ResumeLayout(false);
            this.pnlPosition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkPosition)).EndInit();
            this.pnlSpeed.ResumeLayout(false);
            this.pnlSpeed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkSpeed)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnPlay;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnRewind;
        private System.Windows.Forms.Button btnForward;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.Panel pnlPlayer;
        private System.Windows.Forms.Panel pnlPosition;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.Label lblPosition;
        private CTrackBar trkPosition;
        private System.Windows.Forms.Panel pnlSpeed;
        private System.Windows.Forms.Label lblPlaySpeed;
        private CTrackBar trkSpeed;
        private System.Windows.Forms.Label lblSpeed;
    }
}
