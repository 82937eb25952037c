using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Virtual Skin of a generic Phidget Device container
	/// </summary>
	public class UniversalSkin : System.Windows.Forms.UserControl
	{
		private MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox groupBox1;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelPhidgetText;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.PictureBox pictureBoxImage;
		private System.Windows.Forms.Panel panelPhidgetSkin;
		private System.Windows.Forms.Panel panelNA;
	
		public bool displayImageVar = true;
		public bool displayInfoTextVar = true;

		private DeviceDescription displayedDev;
		private System.ComponentModel.IContainer components;	// required designer variable.

		// current skin that will be displayed
		// add new onces here then don't forget to dispose of it!
		private BaseComponent baseComponent;

		private bool overrideDesignTimeLock;

		private ObjectFactory objectFactory;
		
		/// <summary>
		/// Constructor, initializes the skin to show a N/A label
		/// </summary>
		public UniversalSkin()
		{
			InitializeComponent();
			objectFactory = new ObjectFactory();
			// The designer places this panel small so it can be edited; at run time it fills the
			// group box and covers the skin area.
			panelNA.Dock = DockStyle.Fill;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			ClearAllControls();

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.groupBox1 = new MeldaRel.SharedPhidgets.Utilities.ExpandableGroupBox(this.components);
			this.panelNA = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.panelPhidgetSkin = new System.Windows.Forms.Panel();
			this.labelPhidgetText = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.pictureBoxImage = new System.Windows.Forms.PictureBox();
			this.groupBox1.SuspendLayout();
			this.panelNA.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// groupBox1
			// 
			this.groupBox1.ControlParentHeight = false;
			this.groupBox1.Controls.Add(this.panelNA);
			this.groupBox1.Controls.Add(this.panelPhidgetSkin);
			this.groupBox1.Controls.Add(this.labelPhidgetText);
			this.groupBox1.Controls.Add(this.groupBox2);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.ResizeMode = false;
			this.groupBox1.ResizeModeParent = false;
			this.groupBox1.SetContextMenu = null;
			this.groupBox1.Size = new System.Drawing.Size(640, 480);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.UseCollapseMode = true;
			this.groupBox1.UseMenuMode = false;
			// 
			// panelNA
			// 
			this.panelNA.Controls.Add(this.label1);
			this.panelNA.Location = new System.Drawing.Point(24, 352);
			this.panelNA.Name = "panelNA";
			this.panelNA.Size = new System.Drawing.Size(232, 112);
			this.panelNA.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.label1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.DarkGray;
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(216, 88);
			this.label1.TabIndex = 0;
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelPhidgetSkin
			// 
			this.panelPhidgetSkin.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.panelPhidgetSkin.Location = new System.Drawing.Point(136, 56);
			this.panelPhidgetSkin.Name = "panelPhidgetSkin";
			this.panelPhidgetSkin.Size = new System.Drawing.Size(496, 416);
			this.panelPhidgetSkin.TabIndex = 17;
			this.panelPhidgetSkin.Visible = false;
			// 
			// labelPhidgetText
			// 
			this.labelPhidgetText.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.labelPhidgetText.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelPhidgetText.Location = new System.Drawing.Point(8, 23);
			this.labelPhidgetText.Name = "labelPhidgetText";
			this.labelPhidgetText.Size = new System.Drawing.Size(616, 24);
			this.labelPhidgetText.TabIndex = 19;
			this.labelPhidgetText.Visible = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.pictureBoxImage);
			this.groupBox2.Location = new System.Drawing.Point(8, 56);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(120, 120);
			this.groupBox2.TabIndex = 18;
			this.groupBox2.TabStop = false;
			this.groupBox2.Visible = false;
			// 
			// pictureBoxImage
			// 
			this.pictureBoxImage.BackColor = System.Drawing.Color.White;
			this.pictureBoxImage.Location = new System.Drawing.Point(8, 13);
			this.pictureBoxImage.Name = "pictureBoxImage";
			this.pictureBoxImage.Size = new System.Drawing.Size(104, 100);
			this.pictureBoxImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxImage.TabIndex = 0;
			this.pictureBoxImage.TabStop = false;
			// 
			// UniversalSkin
			// 
			this.Controls.Add(this.groupBox1);
			this.Name = "UniversalSkin";
			this.Size = new System.Drawing.Size(640, 480);
			this.groupBox1.ResumeLayout(false);
			this.panelNA.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImage)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		[Category("SharedPhidgets"),
		Description("Override the design time lock to initialize the component inside the IDE.")]
		public bool OverrideDesignTimeLock
		{
			get
			{
				return this.overrideDesignTimeLock;				
			}
			set
			{
				this.overrideDesignTimeLock = value;
			}
		}

		/// <summary>
		/// Set display to N/A until the set device is called
		/// </summary>
		public void SetDevice(string type, string serial)
		{
			// An empty serial cannot name a device, so the N/A notice is shown without building a
			// description.
			if (serial == "")
			{
				SetNAMessage(true);
				return;
			}
			
			// compare the specified device to all those connected
			DeviceDescription dev = new DeviceDescription(type, serial);			
			
			// If we found a device matching either the ID or the serial number
			// then assign it to the dev var and update our skin
			if(dev != null)
			{
				SetDevice(dev);
			}
			
			else
			// otherwise it was not found
			{
				SetNAMessage(true);
			}
		}

		public void SetDevice(string path)
		{
			// extract Phidget device serial number and type from path
			string type = Util.GetTypeFromPath(path);
			// Both parts come from the path; if either comes back empty the panel falls back to
			// N/A instead of building a description.
			string serial = Util.GetSerialFromPath(path);

			if(serial == "")
			{
				SetNAMessage(true);
				return;
			}

			if (type != "" && serial != "")
				SetDevice(type, serial);
			else
				SetNAMessage(true);
		}


		/// <summary>
		/// Set the device using a reflection technique
		/// </summary>
		/// <param name="dev"></param>
		public void SetDeviceViaAssembly(DeviceDescription dev)
		{
			if(dev != null)
			{
				// Returns early when dev compares equal to the shown device, so repeated calls do
				// not tear down and rebuild the same skin. SetNAMessage(true) clears displayedDev,
				// so after N/A the same device is rebuilt.
				if (dev == displayedDev)
					return;
				
				// Recorded before the skin is created, so a failed creation still leaves dev
				// recorded until SetNAMessage(true) below clears it.
				displayedDev = dev;

				// Create interface skin using reflection
				UserControl skin = objectFactory.GetInterfaceSkin(dev, VisualizationType.GraphicalSkin);				
				// If assembly successfully created...
				if(skin != null)
				{
					// Show os that we are displaying a phidget
					skin.Dock = DockStyle.Fill;
					panelPhidgetSkin.SuspendLayout();

					// Clear all the displayed objects
					ClearAllControls();

					// Add the animation skin to our control list
					panelPhidgetSkin.Controls.Add(skin);

					// Save reference to the base component related to this skin
					baseComponent = ((IComponentSkin)skin).BaseComponent;

					// Set lock IDE override
					baseComponent.OverrideDesignTimeLock = this.overrideDesignTimeLock;

					// Set the display text and image thumb
					labelPhidgetText.Text = Util.GetComponentFullName(dev.Type) + ", Serial: " + dev.SerialNumber + ", Location: " + dev.Location;
                    pictureBoxImage.Image = Util.GetComponentImage(dev.Type);
					panelPhidgetSkin.ResumeLayout();

					// Set our display to show the phidget and NOT the "N/A" label
					SetNAMessage(false);
				}
				else
				// otherwise revert back to the no phidget instantiated
				{
					ClearAllControls();
					SetNAMessage(true);
				}
			}
		}

		/// <summary>
		/// Set the device UI
		/// </summary>
		/// <param name="dev"></param>
		public void SetDevice(DeviceDescription dev)
		{
			// A null description shows the N/A notice, the same as a detached device.
			if(dev != null)
			{
				// don't show phidgets that aren't attached
				if (!dev.Attached)
				{
					SetNAMessage(true);
					return;
				}

				// avoid references that are identitical to the faster
				if (dev == displayedDev)
				{ 
					return;
				}

				// The types listed below build their skin here; any other goes to
				// SetDeviceViaAssembly.
				displayedDev = dev;
				// switch over the phidget type
								
				// if its an interface kit do some checking, maybe its got some special sensors?
				if(dev.Type == Constants.PHIDGET_IF)
				{ 
					panelPhidgetSkin.SuspendLayout();

					// Clear all the displayed objects
					ClearAllControls();

					// Create the phidget instance and attach it to this device
					InterfaceKit ifkit = new InterfaceKit();
					// The override is set before the device is bound through DeviceDescription,
					// the same order used in every branch below.
					ifkit.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					baseComponent = ifkit;
					// Bound before Inputs and Sensors are read, since the CircularTouch check
					// below depends on the counts of the bound device.
					ifkit.DeviceDescription = dev;
					
					// Check for CircularTouch
					if(ifkit.Inputs != null && ifkit.Sensors != null && ifkit.Inputs.Count == 2 && ifkit.Sensors.Count == 1)
					{
						CircularTouchSkin animation = new CircularTouchSkin();
						// Added to the panel while its layout is suspended, so docking and the
						// component binding are applied in one layout pass at ResumeLayout.
						panelPhidgetSkin.Controls.Add(animation);

						animation.InterfaceKit = ifkit;
						animation.Dock = DockStyle.Fill;
					
						panelPhidgetSkin.ResumeLayout();
						// Produces text such as "Phidget CircularTouch, Serial: 1234, Location:
						// ...", with the serial and location taken from the description.
						labelPhidgetText.Text = "Phidget CircularTouch, Serial: " + dev.SerialNumber + ", Location: " + dev.Location;
                        pictureBoxImage.Image = Util.GetComponentImage(Constants.PHIDGET_CIRCULARTOUCH);
					} else
					{						 
						InterfaceKitSkin animation = new InterfaceKitSkin();
						panelPhidgetSkin.Controls.Add(animation);

						animation.InterfaceKit = ifkit;
						animation.Dock = DockStyle.Fill;
					
						panelPhidgetSkin.ResumeLayout();
						labelPhidgetText.Text = "Phidget InterfaceKit, Serial: " + dev.SerialNumber + ", Location: " + dev.Location;
                        pictureBoxImage.Image = Util.GetComponentImage(dev.Type);
					}
					
					// Set our display to show the phidget and NOT the "N/A" label
					SetNAMessage(false);
				}
				else if(dev.Type == Constants.PHIDGET_RFID)
				{
					panelPhidgetSkin.SuspendLayout();

					// Clear all the displayed objects
					ClearAllControls();

					// Create the phidget instance and attach it to this device
					RFID rfid = new RFID();
					rfid.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					baseComponent = rfid;

					RFIDSkin animation = new RFIDSkin();
					panelPhidgetSkin.Controls.Add(animation);

					rfid.DeviceDescription = dev;
					animation.RFID = rfid;
					animation.Dock = DockStyle.Fill;
					
					panelPhidgetSkin.ResumeLayout();

                    pictureBoxImage.Image = Util.GetComponentImage(dev.Type);
					labelPhidgetText.Text = "Phidget RFID, Serial: " + dev.SerialNumber + ", Location: " + dev.Location;

					// Set our display to show the phidget and NOT the "N/A" label
					SetNAMessage(false);
				}
				else if(dev.Type == Constants.PHIDGET_SERVO)
				{
					panelPhidgetSkin.SuspendLayout();

					// Clear all the displayed objects
					ClearAllControls();

					// Create the phidget instance and attach it to this device
					Servo servo = new Servo();
					servo.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					baseComponent = servo;

					ServoSkin animation = new ServoSkin();
					panelPhidgetSkin.Controls.Add(animation);

					servo.DeviceDescription = dev;
					animation.Servo = servo;
					animation.Dock = DockStyle.Fill;
					
					panelPhidgetSkin.ResumeLayout();

                    pictureBoxImage.Image = Util.GetComponentImage(dev.Type);
					labelPhidgetText.Text = "Phidget Servo, Serial: " + dev.SerialNumber + ", Location: " + dev.Location;

					// Set our display to show the phidget and NOT the "N/A" label
					SetNAMessage(false);
				}
				else if(dev.Type == Constants.PHIDGET_TEXTLCD)
				{
					panelPhidgetSkin.SuspendLayout();

					// Clear all the displayed objects
					ClearAllControls();

					// Create the phidget instance and attach it to this device
					TextLCD lcd = new TextLCD();
					lcd.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					baseComponent = lcd;

					TextLCDSkin animation = new TextLCDSkin();
					panelPhidgetSkin.Controls.Add(animation);

					lcd.DeviceDescription = dev;
					animation.TextLCD = lcd;
					animation.Dock = DockStyle.Fill;
					
					panelPhidgetSkin.ResumeLayout();

                    pictureBoxImage.Image = Util.GetComponentImage(dev.Type);
					labelPhidgetText.Text = "Phidget TextLCD, Serial: " + dev.SerialNumber + ", Location: " + dev.Location;

					// Set our display to show the phidget and NOT the "N/A" label
					SetNAMessage(false);
				}
				else if(dev.Type == Constants.PHIDGET_ENCODER)
				{
					panelPhidgetSkin.SuspendLayout();

					// Clear all the displayed objects
					ClearAllControls();

					// Create the phidget instance and attach it to this device
					Encoder encoder = new Encoder();
					encoder.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					baseComponent = encoder;

					EncoderSkin animation = new EncoderSkin();
					panelPhidgetSkin.Controls.Add(animation);

					encoder.DeviceDescription = dev;
					animation.Encoder = encoder;
					animation.Dock = DockStyle.Fill;
					
					panelPhidgetSkin.ResumeLayout();

                    pictureBoxImage.Image = Util.GetComponentImage(dev.Type);
					labelPhidgetText.Text = "Phidget Encoder, Serial: " + dev.SerialNumber + ", Location: " + dev.Location;

					// Set our display to show the phidget and NOT the "N/A" label
					SetNAMessage(false);
				}
				else if(dev.Type == Constants.PHIDGET_WEIGHTSENSOR)
				{
					panelPhidgetSkin.SuspendLayout();

					// Clear all the displayed objects
					ClearAllControls();

					// Create the phidget instance and attach it to this device
					WeightSensor sensor = new WeightSensor();
					sensor.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					baseComponent = sensor;

					WeightSensorSkin animation = new WeightSensorSkin();
					panelPhidgetSkin.Controls.Add(animation);

					sensor.DeviceDescription = dev;
					animation.WeightSensor = sensor;
					animation.Dock = DockStyle.Fill;
					
					panelPhidgetSkin.ResumeLayout();

                    pictureBoxImage.Image = Util.GetComponentImage(dev.Type);
					labelPhidgetText.Text = "Phidget WeightSensor, Serial: " + dev.SerialNumber + ", Location: " + dev.Location;

					// Set our display to show the phidget and NOT the "N/A" label
					SetNAMessage(false);
				}
				else if(dev.Type == Constants.PHIDGET_ACCELEROMETER)
				{
					panelPhidgetSkin.SuspendLayout();

					// Clear all the displayed objects
					ClearAllControls();

					// Create the phidget instance and attach it to this device
					Accelerometer accelerometer = new Accelerometer();
					accelerometer.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					baseComponent = accelerometer;

					AccelerometerSkin animation = new AccelerometerSkin();
					panelPhidgetSkin.Controls.Add(animation);

					accelerometer.DeviceDescription = dev;
					animation.Accelerometer = accelerometer;
					animation.Dock = DockStyle.Fill;
					
					panelPhidgetSkin.ResumeLayout();

                    pictureBoxImage.Image = Util.GetComponentImage(dev.Type);
					labelPhidgetText.Text = "Phidget Accelerometer, Serial: " + dev.SerialNumber + ", Location: " + dev.Location;

					// Set our display to show the phidget and NOT the "N/A" label
					SetNAMessage(false);					
				}
				else if (dev.Type == Constants.PHIDGET_LED)
				{
					panelPhidgetSkin.SuspendLayout();

					// Clear all the displayed objects
					ClearAllControls();

					// Create the phidget instance and attach it to this device
					LED led = new LED();
					led.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					baseComponent = led;

					LEDSkin animation = new LEDSkin();
					panelPhidgetSkin.Controls.Add(animation);

					led.DeviceDescription = dev;
					animation.LED = led;
					animation.Dock = DockStyle.Fill;
					
					panelPhidgetSkin.ResumeLayout();

                    pictureBoxImage.Image = Util.GetComponentImage(dev.Type);
					labelPhidgetText.Text = "Phidget LED, Serial: " + dev.SerialNumber + ", Location: " + dev.Location;

					// Set our display to show the phidget and NOT the "N/A" label
					SetNAMessage(false);
				}
				else if (dev.Type == Constants.DEVICE_GRAPHICLCD)
				{
					panelPhidgetSkin.SuspendLayout();

					// Clear all the displayed objects
					ClearAllControls();

					// Create the phidget instance and attach it to this device
					GraphicLCD grLCD = new GraphicLCD();
					grLCD.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					baseComponent = grLCD;

					GraphicLCDSkin animation = new GraphicLCDSkin();
					panelPhidgetSkin.Controls.Add(animation);

					grLCD.DeviceDescription = dev;
					animation.GraphicLCD = grLCD;
					animation.Dock = DockStyle.Fill;
					
					panelPhidgetSkin.ResumeLayout();

                    pictureBoxImage.Image = Util.GetComponentImage(dev.Type);
                     labelPhidgetText.Text = "Color Display, Serial: " + dev.SerialNumber + ", Location: " + dev.Location;
                    
                    // Set our display to show the phidget and NOT the "N/A" label
					SetNAMessage(false);
				}
				else if (dev.Type == Constants.DEVICE_GPS)
				{
					panelPhidgetSkin.SuspendLayout();

					// Clear all the displayed objects
					ClearAllControls();

					// Create the phidget instance and attach it to this device
					GPS gps = new GPS();
					gps.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					baseComponent = gps;

					GPSSkin animation = new GPSSkin();
					panelPhidgetSkin.Controls.Add(animation);

					gps.DeviceDescription = dev;
					animation.GPS = gps;
					animation.Dock = DockStyle.Fill;
					
					panelPhidgetSkin.ResumeLayout();

                    pictureBoxImage.Image = Util.GetComponentImage(dev.Type);
					labelPhidgetText.Text = "GPS, Serial: " + dev.SerialNumber + ", Location: " + dev.Location;
                     
                    // Set our display to show the phidget and NOT the "N/A" label
					SetNAMessage(false);
				}
				else if (dev.Type == Constants.DEVICE_GSM_GATEWAY)
				{
					panelPhidgetSkin.SuspendLayout();

					// Clear all the displayed objects
					ClearAllControls();

					// Create the phidget instance and attach it to this device
					GSMGateway gsmGateway = new GSMGateway();
					gsmGateway.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					baseComponent = gsmGateway;

					GSMGatewaySkin animation = new GSMGatewaySkin();
					panelPhidgetSkin.Controls.Add(animation);

					gsmGateway.DeviceDescription = dev;
					animation.GSMGateway = gsmGateway;
					animation.Dock = DockStyle.Fill;
					
					panelPhidgetSkin.ResumeLayout();

                    pictureBoxImage.Image = Util.GetComponentImage(dev.Type);
					labelPhidgetText.Text = "GSM Gateway, Serial: " + dev.SerialNumber + ", Location: " + dev.Location;

					// Set our display to show the phidget and NOT the "N/A" label
					SetNAMessage(false);
				}
				else
				{
					// any other type is built by the object factory, or shown as N/A
					displayedDev = null;
					SetDeviceViaAssembly(dev);
				}
			} else
			{
				SetNAMessage(true);
			}
		}

		public void ClearAllControls()
		{
			// clear from display			
			for(int i = 0; i < panelPhidgetSkin.Controls.Count; i++)
			{
                // Each pass disposes the first child; the Clear call that follows empties the
                // collection either way.
                if (panelPhidgetSkin.Controls[0] != null) panelPhidgetSkin.Controls[0].Dispose();
			}
			panelPhidgetSkin.Controls.Clear();
			// Set to null after disposal so a second call, from Dispose or another SetDevice, does
			// not dispose the same component twice.
			if (baseComponent != null)
			{
				baseComponent.Dispose();
				baseComponent = null;
			}
		}

		/// <summary>
		/// Resets the device to N/A
		/// </summary>
		public void ResetPhidgetDevice()
		{
			SetNAMessage(true);
		}

		/// <summary>
		/// Resets the device to N/A
		/// </summary>
		public void Clear()
		{
			SetNAMessage(true);
		}

		/// <summary>
		/// Shows the N/A message instead of a Phidget skin instance
		/// </summary>
		/// <param name="state"></param>
		private void SetNAMessage(bool state)
		{
			// Show the N/A label
			if (state)
			{
				// Hides the device title, picture and skin together so the N/A notice is the only
				// thing visible.
				panelNA.Visible = true;
				labelPhidgetText.Visible = false;
				panelPhidgetSkin.Visible = false;
				groupBox2.Visible = false;

				// Forgets the shown device so the equality checks in SetDevice and
				// SetDeviceViaAssembly do not skip the next request for it.
				displayedDev = null;
			}
			else
			{
				panelNA.Visible = false;
				labelPhidgetText.Visible = this.displayInfoTextVar;
				panelPhidgetSkin.Visible = true;
				groupBox2.Visible = this.displayImageVar;
			}
		}

		#region UI Options

		[Description("Specify if the device image is displayed.")]
		public bool DisplayImage
		{
			get 
			{ 
				return this.displayImageVar; 
			}			
			set 
			{ 
				this.displayImageVar = value;
				// Layout is redone straight away, so toggling this at run time moves the skin
				// panel at once.
				InitDisplay();
			}
		}

		[Description("Specify if the device info text is displayed.")]
		public bool DisplayInfoText
		{
			get 
			{ 
				return this.displayInfoTextVar;
			}
			set 
			{ 
				this.displayInfoTextVar = value;
				// Layout is redone straight away, as for DisplayImage.
				InitDisplay();
			}
		}

		public void InitDisplay()
		{
			if (this.displayImageVar)
			{
				if (this.displayInfoTextVar)
				{
					// The left offset of 136 is the picture box at 8 plus its width of 120 plus an
					// 8 pixel gap; the top of 56 leaves room for the title label.
					this.panelPhidgetSkin.Left = 136;
					this.panelPhidgetSkin.Top = 56;
					// Keeps an 8 pixel right margin after the left offset of 136. With the
					// designer size of 640 x 480 this gives 640 - 144 = 496 and 480 - 64 = 416,
					// the designer values.
					this.panelPhidgetSkin.Width = this.groupBox1.Width - 144;
					this.panelPhidgetSkin.Height = this.groupBox1.Height - 64;
					
					this.labelPhidgetText.Visible = true;
					this.groupBox2.Left = 8;
					this.groupBox2.Top = 56;
				}
				else
				{
					this.panelPhidgetSkin.Left = 136;
					// With no title line, the skin moves up to 16, just below the group box
					// caption.
					this.panelPhidgetSkin.Top = 16;
					this.labelPhidgetText.Visible = false;
					this.groupBox2.Left = 8;
					this.groupBox2.Top = 16;
					this.panelPhidgetSkin.Width = this.groupBox1.Width - 144;
					// The top of 16 plus an 8 pixel bottom margin gives 24; for a height of 480
					// that is 456.
					this.panelPhidgetSkin.Height = this.groupBox1.Height - 24;
				}
			} else
			{
				if (this.displayInfoTextVar)
				{
					// With no picture the skin starts at the 8 pixel margin and takes the full
					// width, 640 - 16 = 624 for the designer size.
					this.panelPhidgetSkin.Left = 8;
					this.panelPhidgetSkin.Top = 56;
				
					this.labelPhidgetText.Visible = true;
					this.groupBox2.Left = 8;
					this.groupBox2.Top = 56;
					this.panelPhidgetSkin.Width = this.groupBox1.Width - 16;
					this.panelPhidgetSkin.Height = this.groupBox1.Height - 64;
				}
				else
				{
					this.panelPhidgetSkin.Left = 8;
					this.panelPhidgetSkin.Top = 16;
				
					this.labelPhidgetText.Visible = false;
					this.groupBox2.Left = 8;
					this.groupBox2.Top = 56;
					this.panelPhidgetSkin.Width = this.groupBox1.Width - 16;
					this.panelPhidgetSkin.Height = this.groupBox1.Height - 24;
				}
			}
		}
		#endregion
	}
}
