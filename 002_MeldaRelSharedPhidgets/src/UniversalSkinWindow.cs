/*
 * Tool window that shows one device in an embedded UniversalSkinSmall control, with a track bar
 * for window opacity and a check box for keeping it on top. Callers choose the device through a
 * SetDevice overload, which forwards to the embedded control and then sets the caption to the
 * component's full name followed by the serial in parentheses. Closing the form disposes the
 * embedded control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets {
	public class UniversalSkinWindow : System.Windows.Forms.Form {
		private UniversalSkinSmall universalSkinSmall;
		private System.Windows.Forms.TrackBar trackBarTransparency;
		private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.CheckBox checkBoxStayOnTop;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;

		public UniversalSkinWindow() {
			InitializeComponent();
		}

        /// <summary>
        /// The path form derives both the name and the serial through Util helpers, while the other
        /// overloads receive the type and serial directly.
        /// </summary>
        public void SetDevice(string path, VisualizationType vistype) {
            universalSkinSmall.SetDevice(path, vistype);
            this.Text = Util.GetComponentFullNameByPath(path) + " (" + Util.GetSerialFromPath(path) + ")";
        }

        public void SetDevice(DeviceDescription descr, VisualizationType vistype) {
            universalSkinSmall.SetDevice(descr, vistype);
            this.Text = Util.GetComponentFullName(descr.Type) + " (" + descr.SerialNumber + ")";
        }

        public void SetDevice(string type, string serial, VisualizationType vistype) {
            universalSkinSmall.SetDevice(type, serial, vistype);
            this.Text = Util.GetComponentFullName(type) + " (" + serial + ")";
        }

        /// <summary>
        /// The track bar runs from 30 to 100, so Opacity stays between 0.3 and 1.0; for example,
        /// value 65 gives 0.65, and the window never becomes fully invisible.
        /// </summary>
        private void trackBarTransparency_Scroll(object sender, System.EventArgs e) {
            Opacity = trackBarTransparency.Value / 100.0;
        }

        private void checkBoxStayOnTop_CheckedChanged(object sender, System.EventArgs e) {
            TopMost = checkBoxStayOnTop.Checked;
        }

        private void UniversalSkinWindow_FormClosing(object sender, FormClosingEventArgs e) {
            universalSkinSmall.Dispose();
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.trackBarTransparency = new System.Windows.Forms.TrackBar();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.checkBoxStayOnTop = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.universalSkinSmall = new MeldaRel.SharedPhidgets.UniversalSkinSmall();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTransparency)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBarTransparency
            // 
            this.trackBarTransparency.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarTransparency.AutoSize = false;
            this.trackBarTransparency.Location = new System.Drawing.Point(449, 360);
            this.trackBarTransparency.Maximum = 100;
            this.trackBarTransparency.Minimum = 30;
            this.trackBarTransparency.Name = "trackBarTransparency";
            this.trackBarTransparency.Size = new System.Drawing.Size(88, 17);
            this.trackBarTransparency.TabIndex = 1;
            this.trackBarTransparency.TickFrequency = 3;
            this.trackBarTransparency.Value = 100;
            this.trackBarTransparency.Scroll += new System.EventHandler(this.trackBarTransparency_Scroll);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 356);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(558, 22);
            this.statusStrip1.TabIndex = 2;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // checkBoxStayOnTop
            // 
            this.checkBoxStayOnTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxStayOnTop.AutoSize = true;
            this.checkBoxStayOnTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxStayOnTop.Location = new System.Drawing.Point(300, 360);
            this.checkBoxStayOnTop.Name = "checkBoxStayOnTop";
            this.checkBoxStayOnTop.Size = new System.Drawing.Size(70, 16);
            this.checkBoxStayOnTop.TabIndex = 3;
            this.checkBoxStayOnTop.Text = "Stay on top";
            this.checkBoxStayOnTop.UseVisualStyleBackColor = true;
            this.checkBoxStayOnTop.CheckedChanged += new System.EventHandler(this.checkBoxStayOnTop_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(385, 362);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "Transparency:";
            // 
            // universalSkinSmall
            // 
            this.universalSkinSmall.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right);
            this.universalSkinSmall.Location = new System.Drawing.Point(5, 6);
            this.universalSkinSmall.Name = "universalSkinSmall";
            this.universalSkinSmall.OverrideDesignTimeLock = false;
            this.universalSkinSmall.Size = new System.Drawing.Size(548, 344);
            this.universalSkinSmall.TabIndex = 0;
            // 
            // UniversalSkinWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(558, 378);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBoxStayOnTop);
            this.Controls.Add(this.trackBarTransparency);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.universalSkinSmall);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "UniversalSkinWindow";
            this.ShowInTaskbar = false;
            this.Text = "Skin";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UniversalSkinWindow_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTransparency)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}

}
