/*
 * Displays a GPS component's position in a collapsible group box. Setting the GPS property unhooks
 * any previous receiver and subscribes to the new one's Attach, Detach and PositionChange events.
 * Each attach fills the three labels and puts the serial number in the title, including an attach
 * that is already in place when the receiver is assigned. Attach and detach work runs on the
 * control's thread through Invoke, while position changes update the labels directly. A detach
 * only resets the title, so the labels keep the last values read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Skin control for the GPS: shows the latitude, longitude and altitude the receiver reports.
	/// </summary>
	public class GPSSkin : System.Windows.Forms.UserControl, IComponentSkin
	{
		#region Delegates

		private delegate void AttachExecuteDelegate();
		private delegate void DetachExecuteDelegate();

		#endregion

		#region Fields

		private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox groupBoxGPS;
		private System.Windows.Forms.Label labelLatitude;
		private System.Windows.Forms.Label labelLongitude;
		private System.Windows.Forms.Label labelAltitude;

		/// <summary>
		/// The receiver being shown. It is null until GPS is set, and the handlers below read it
		/// without checking.
		/// </summary>
		private GPS gps;
		private EventHandler gps_AttachHandler;
		private EventHandler gps_DetachHandler;
		private EventHandler gps_PositionChangeHandler;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion

		public GPSSkin()
		{
			// This call is required by the Windows.Forms designer.
			InitializeComponent();

			// The delegates are kept in fields so that the same instances are added in the GPS
			// setter and removed when another receiver replaces this one.
			gps_AttachHandler = new EventHandler(gps_Attach);
			gps_DetachHandler = new EventHandler(gps_Detach);
			gps_PositionChangeHandler = new EventHandler(gps_PositionChange);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
			this.components = new System.ComponentModel.Container();
			this.groupBoxGPS = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
			this.labelLatitude = new System.Windows.Forms.Label();
			this.labelLongitude = new System.Windows.Forms.Label();
			this.labelAltitude = new System.Windows.Forms.Label();
			this.groupBoxGPS.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxGPS
			// 
			this.groupBoxGPS.ControlParentHeight = false;
			this.groupBoxGPS.Controls.Add(this.labelAltitude);
			this.groupBoxGPS.Controls.Add(this.labelLongitude);
			this.groupBoxGPS.Controls.Add(this.labelLatitude);
			this.groupBoxGPS.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBoxGPS.Location = new System.Drawing.Point(0, 0);
			this.groupBoxGPS.Name = "groupBoxGPS";
			this.groupBoxGPS.ResizeMode = false;
			this.groupBoxGPS.ResizeModeParent = false;
			this.groupBoxGPS.SetContextMenu = null;
			this.groupBoxGPS.Size = new System.Drawing.Size(300, 120);
			this.groupBoxGPS.TabIndex = 0;
			this.groupBoxGPS.TabStop = false;
			this.groupBoxGPS.Text = "GPS - Not Attached";
			this.groupBoxGPS.UseCollapseMode = true;
			this.groupBoxGPS.UseMenuMode = false;
			this.groupBoxGPS.CollapseBoxClickedEvent += new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox.CollapseBoxClickedEventHandler(this.groupBoxGPS_CollapseBoxClickedEvent);
			// 
			// labelLatitude
			// 
			this.labelLatitude.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelLatitude.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLatitude.Location = new System.Drawing.Point(3, 16);
			this.labelLatitude.Name = "labelLatitude";
			this.labelLatitude.Size = new System.Drawing.Size(294, 24);
			this.labelLatitude.TabIndex = 0;
			this.labelLatitude.Text = "Latitude:";
			this.labelLatitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelLongitude
			// 
			this.labelLongitude.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelLongitude.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLongitude.Location = new System.Drawing.Point(3, 40);
			this.labelLongitude.Name = "labelLongitude";
			this.labelLongitude.Size = new System.Drawing.Size(294, 24);
			this.labelLongitude.TabIndex = 1;
			this.labelLongitude.Text = "Longitude:";
			this.labelLongitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelAltitude
			// 
			this.labelAltitude.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelAltitude.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAltitude.Location = new System.Drawing.Point(3, 64);
			this.labelAltitude.Name = "labelAltitude";
			this.labelAltitude.Size = new System.Drawing.Size(294, 24);
			this.labelAltitude.TabIndex = 2;
			this.labelAltitude.Text = "Altitude:";
			this.labelAltitude.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// GPSSkin
			// 
			this.Controls.Add(this.groupBoxGPS);
			this.Name = "GPSSkin";
			this.Size = new System.Drawing.Size(300, 120);
			this.groupBoxGPS.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Skin components and defined public methods

		/// <summary>
		/// Called by the app to assign an existing BaseComponent to this skin.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BaseComponent BaseComponent
		{
			get { return gps; }
			set
			{
				// Null, or running inside the designer, leaves the current receiver in place. An
				// object of any other type, including a subclass of GPS, is ignored by the exact
				// type comparison below.
				if (value == null || Util.InDevelopmentEnvironment)
					return;
				if (value.GetType() == typeof(GPS))
				{
					this.GPS = value as GPS;
				}
			}
		}

		[Category("SharedPhidgets"),
		Description("The GPS component to skin.")]
		public GPS GPS
		{
			get { return gps; }
			set
			{
				// Unhook the previous receiver first, so its events no longer reach this skin.
				if (gps != null)
				{
					gps.Attach -= gps_AttachHandler;
					gps.Detach -= gps_DetachHandler;
					gps.PositionChange -= gps_PositionChangeHandler;
				}

				// Setting null only unhooks the events; the title and labels keep what they last
				// showed.
				gps = value;
				if (gps != null)
				{
					gps.Attach += gps_AttachHandler;
					gps.Detach += gps_DetachHandler;
					gps.PositionChange += gps_PositionChangeHandler;
					// A receiver attached before it was set raises no Attach for this skin.
					if (gps.Attached)
					{
						gps_Attach(gps, EventArgs.Empty);
					}
				}
			}
		}

		#endregion

		#region GPS event handlers

		private void AttachExecute()
		{
			ShowPosition();
			groupBoxGPS.Text = "GPS - Serial# " + gps.DeviceDescription.SerialNumber;
		}

		private void gps_Attach(object sender, EventArgs e)
		{
			// Invoke blocks the raising thread until AttachExecute has run on the control's
			// thread.
			if (InvokeRequired)
			{
				Invoke(new AttachExecuteDelegate(AttachExecute));
			}
			else
			{
				AttachExecute();
			}
		}

		private void DetachExecute()
		{
			groupBoxGPS.Text = "GPS - Not Attached";
		}

		private void gps_Detach(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new DetachExecuteDelegate(DetachExecute));
			}
			else
			{
				DetachExecute();
			}
		}

		/// <summary>
		/// Raised on this control's thread.
		/// </summary>
		private void gps_PositionChange(object sender, EventArgs e)
		{
			ShowPosition();
		}

		private void ShowPosition()
		{
			// Each value is read from the receiver again on every call. A latitude of 52.5 shows
			// as 52.500000° and an altitude of 34.56 as 34.6 m, using the current culture's
			// decimal separator.
			labelLatitude.Text = "Latitude: " + gps.Latitude.ToString("0.000000") + "\u00b0";
			labelLongitude.Text = "Longitude: " + gps.Longitude.ToString("0.000000") + "\u00b0";
			labelAltitude.Text = "Altitude: " + gps.Altitude.ToString("0.0") + " m";
		}

		#endregion

		#region GUI event handlers

		private void groupBoxGPS_CollapseBoxClickedEvent(object sender)
		{
			if (groupBoxGPS.IsCollapsed)
			{
				this.Height = groupBoxGPS.CollapsedHeight;
			}
			else
			{
				this.Height = groupBoxGPS.FullHeight;
			}
		}

		#endregion
	}
}
