/*
 * Hosts one device view at a time inside a user control. A fill-docked panel holds a skin control,
 * and a not-available panel is shown over it whenever no skin can be shown. The public SetDevice
 * overloads reduce a path, or a type and serial pair, to a DeviceDescription and ask the object
 * factory for a skin; empty input or a null skin falls back to the not-available panel. The
 * private type switch builds a device component and its matching skin directly for known device
 * types, and sends other types to the factory path. Every route that installs a new view first
 * calls ClearAllControls, which disposes the old skins and the component held in baseComponent,
 * the only state that carries over between views.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


using MeldaRel.SharedPhidgets.Utilities;


namespace MeldaRel.SharedPhidgets
{
	public class UniversalSkinSmall : System.Windows.Forms.UserControl
	{
		// Phidget Components:
		
		private System.Windows.Forms.Panel panelNA;
		/// <summary>
		/// Fill-docked host whose children are the current skin; ClearAllControls empties it before
		/// each new skin is added.
		/// </summary>
		private System.Windows.Forms.Panel panel;

		/// <summary>
		/// Component behind the current skin, or null; it is disposed and reset to null by
		/// ClearAllControls, so each new view replaces and releases the previous one.
		/// </summary>
		private BaseComponent baseComponent;

		/// <summary>
		/// Copied into each component only when that component is created, so changing it later
		/// leaves the component already shown untouched.
		/// </summary>
		private bool overrideDesignTimeLock;
		
		/// <summary>
		/// Last device given to SetDeviceViaAssembly or SetInterfaceSkin, compared by reference:
		/// the same instance is not rebuilt, but a different instance describing the same device
		/// is. SetDevice with a description neither reads nor updates it.
		/// </summary>
		private DeviceDescription displayedDev;
		
		/// <summary>
		/// Created once per control in the constructor and reused for every skin lookup.
		/// </summary>
		private MeldaRel.SharedPhidgets.Utilities.ObjectFactory objectFactory;
		
		protected override void Dispose(bool disposing)
		{
			// Skins and their component are released before the designer container and the base
			// control, when disposed and not finalized.
			if (disposing)
				ClearAllControls();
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
			this.panelNA = new System.Windows.Forms.Panel();
			this.panel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// panelNA
			// 
			this.panelNA.Location = new System.Drawing.Point(3, 145);
			this.panelNA.Name = "panelNA";
			this.panelNA.Size = new System.Drawing.Size(200, 100);
			this.panelNA.TabIndex = 0;
			// 
			// panel
			// 
			this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel.Location = new System.Drawing.Point(0, 0);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(394, 248);
			this.panel.TabIndex = 1;
			// 
			// UniversalSkinSmall
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelNA);
			this.Controls.Add(this.panel);
			this.Name = "UniversalSkinSmall";
			this.Size = new System.Drawing.Size(394, 248);
			this.ResumeLayout(false);

		}
		#endregion
		private System.ComponentModel.IContainer components = null;

		#region Methods
		public UniversalSkinSmall()
		{
			InitializeComponent();

			this.objectFactory = new MeldaRel.SharedPhidgets.Utilities.ObjectFactory();

			// The designer gives the not-available panel a fixed 200 by 100 box at (3, 145);
			// filling the control here lets it cover the whole skin panel when made visible.
			this.panelNA.Dock = System.Windows.Forms.DockStyle.Fill;
		}

		public bool OverrideDesignTimeLock
		{
			get {return overrideDesignTimeLock;}
			set {overrideDesignTimeLock = value;}
		}
		/// <summary>
		/// Only when both strings are empty is the not-available panel shown directly; if just one
		/// is empty, e.g. type "" with a serial, the pair is still turned into a description and
		/// passed on.
		/// </summary>
		public void SetDevice(string type, string serial, VisualizationType vistype)
		{
			if (type == "" && serial == "")
			{
				SetNAMessage(true);
			}
			else
			{
				DeviceDescription dev = new DeviceDescription(type, serial);
				if (dev != null)
				{
					SetDevice(dev, vistype);
				}
				else
				{
					SetNAMessage(true);
				}
			}
		}
		/// <summary>
		/// Util splits the path into type and serial; if either part is empty the not-available
		/// panel is shown, so the string overload is reached only with two non-empty parts.
		/// </summary>
		public void SetDevice(string path, VisualizationType vistype)
		{		
			string type = Util.GetTypeFromPath(path);
			string serial = Util.GetSerialFromPath(path);
			if (type != "" && serial != "")
			{
				SetDevice(type, serial, vistype);
			}
			else
			{
				SetNAMessage(true);
			}
		}		
		
		/// <summary>
		/// Installs the factory's GraphicalSkin for dev. A null dev changes nothing, not even the
		/// not-available panel. displayedDev is set before the lookup, so a repeat call with the
		/// same instance returns early even when the earlier lookup found no skin.
		/// </summary>
		public void SetDeviceViaAssembly(DeviceDescription dev)
		{
			if (dev != null)
			{
				// if it's the same device, don't recreate skin
				if ((object)dev == (object)displayedDev) return;
				
				displayedDev = dev;
				
				UserControl skin = this.objectFactory.GetInterfaceSkin(dev, VisualizationType.GraphicalSkin);
				
				if (skin != null)
				{
					skin.Dock = DockStyle.Fill;
					
					// Layout is suspended while the old skin is removed and the new one added, so
					// the panel lays out once at ResumeLayout.
					panel.SuspendLayout();

					ClearAllControls();

					panel.Controls.Add(skin);
				
					// The skin is cast to IComponentSkin without a type check, and its component
					// then gets the lock flag and Invisible like the components built in the type
					// switch.
					this.baseComponent = ((IComponentSkin)skin).BaseComponent;
					
					this.baseComponent.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					this.baseComponent.Invisible = true;

					panel.ResumeLayout();

					SetNAMessage(false);
				}
				else
				{
					// The old view is cleared even without a new skin, so a stale skin and
					// component do not stay alive under the not-available panel.
					ClearAllControls();
					SetNAMessage(true);
				}
			}	
		}
		
		// this function sets the device specified by the dev parameter
		public void SetDevice(DeviceDescription dev, VisualizationType vistype)
		{
			// The factory returns null when it has no skin for this device and visualization,
			// which shows the not-available panel. The previous view and its component go first.
			ClearAllControls();
			UserControl skin = this.objectFactory.GetInterfaceSkin(dev, vistype);
			
			// Unlike SetDeviceViaAssembly, this overload uses the caller's vistype and neither
			// checks nor stores displayedDev, so every call rebuilds the view. A skin that does
			// not implement IComponentSkin leaves baseComponent null after the clear.
			if (skin != null)
			{
				skin.Dock = DockStyle.Fill;
				panel.Controls.Add(skin);
				// a skin's component is released with the view, by ClearAllControls
				if (skin is IComponentSkin)
					this.baseComponent = ((IComponentSkin)skin).BaseComponent;
			
				// display the skin
				SetNAMessage(false);
			}
			else
			{
				// display not available
				SetNAMessage(true);
			}
		}
		
		/// <summary>
		/// Maps dev.Type to a hand-built component and skin pair. Each branch suspends layout,
		/// clears the old view, creates the component with Invisible and the lock flag, stores it
		/// in baseComponent, wires the description and the skin to it, docks the skin, resumes
		/// layout and hides the not-available panel. A type with no branch goes to
		/// SetDeviceViaAssembly, and a null dev shows the not-available panel.
		/// </summary>
		private void SetInterfaceSkin(DeviceDescription dev)
		{
			if (dev != null)
			{
				// if it's the same device, don't recreate skin
				if ((object)dev == (object)displayedDev)
				{
					return;
				}
				
				// otherwise, set the variable
				displayedDev = dev;
					
				if (dev.Type == Constants.PHIDGET_IF)
				{
					panel.SuspendLayout();

					ClearAllControls();

					InterfaceKit interfaceKit = new InterfaceKit();
					// lock down the interface kit
					interfaceKit.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					interfaceKit.Invisible = true;
					this.baseComponent = interfaceKit;					
					
					interfaceKit.DeviceDescription = dev;
					
					// The skin is chosen after the kit has its description, from its Inputs and
					// Sensors: exactly 2 inputs and 1 sensor gives CircularTouchSkin, while e.g. 8
					// and 8, or a null collection, gives InterfaceKitSkin.
					if (interfaceKit.Inputs != null && interfaceKit.Sensors != null
						&& interfaceKit.Inputs.Count == 2 && interfaceKit.Sensors.Count == 1)
					{
						CircularTouchSkin cts = new CircularTouchSkin();
						panel.Controls.Add(cts);
						cts.InterfaceKit = interfaceKit;
						cts.Dock = DockStyle.Fill;
						panel.ResumeLayout();
					}
					else
					{
						InterfaceKitSkin ifkit = new InterfaceKitSkin();
						panel.Controls.Add(ifkit);	
						ifkit.InterfaceKit = interfaceKit;
						ifkit.Dock = DockStyle.Fill;
						panel.ResumeLayout();
					}

					SetNAMessage(false);
				}
				else if (dev.Type == Constants.PHIDGET_RFID)
				{
					panel.SuspendLayout();
					
                    ClearAllControls();
					
					RFID rfid = new RFID();
					rfid.Invisible = true;
					rfid.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					this.baseComponent = rfid;	
					
					RFIDSkin rfidskin = new RFIDSkin();
					panel.Controls.Add(rfidskin);

					// Here and in the branches below, the skin is added to the panel before the
					// component gets its description, and docking is set last; only the interface
					// kit branch assigns the description before the skin exists.
					rfid.DeviceDescription = dev;
					rfidskin.RFID = rfid;
					rfidskin.Dock = DockStyle.Fill;
					
					panel.ResumeLayout();

					SetNAMessage(false);
				}
				else if (dev.Type == Constants.PHIDGET_SERVO)
				{
					panel.SuspendLayout();
					
                    ClearAllControls();
					
					Servo servo = new Servo();
					servo.Invisible = true;
					servo.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					this.baseComponent = servo;	
										
					ServoSkin servoskin = new ServoSkin();
					panel.Controls.Add(servoskin);

					servo.DeviceDescription = dev;
					servoskin.Servo = servo;
					servoskin.Dock = DockStyle.Fill;
					
					panel.ResumeLayout();
					
					SetNAMessage(false);
				}
				else if (dev.Type == Constants.PHIDGET_TEXTLCD)
				{
					panel.SuspendLayout();
					
                    ClearAllControls();
					
					TextLCD textlcd = new TextLCD();
					textlcd.Invisible = true;
					textlcd.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					this.baseComponent = textlcd;
										
					TextLCDSkin textlcdskin = new TextLCDSkin();
					panel.Controls.Add(textlcdskin);

					textlcd.DeviceDescription = dev;
					textlcdskin.TextLCD = textlcd;
					textlcdskin.Dock = DockStyle.Fill;
					
					panel.ResumeLayout();
					
					SetNAMessage(false);
				}
				else if (dev.Type == Constants.PHIDGET_ENCODER)
				{
					panel.SuspendLayout();
					
                    ClearAllControls();
					
					Encoder enc = new Encoder();
					enc.Invisible = true;
					enc.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					this.baseComponent = enc;
										
					EncoderSkin encskin = new EncoderSkin();
					panel.Controls.Add(encskin);

					enc.DeviceDescription = dev;
					encskin.Encoder = enc;
					encskin.Dock = DockStyle.Fill;
					
					panel.ResumeLayout();
					
					SetNAMessage(false);
				}
				else if (dev.Type == Constants.PHIDGET_WEIGHTSENSOR)
				{
					panel.SuspendLayout();
					
                    ClearAllControls();
					
					WeightSensor weightsensor = new WeightSensor();
					weightsensor.Invisible = true;
					weightsensor.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					this.baseComponent = weightsensor;
										
					WeightSensorSkin weightsensorskin = new WeightSensorSkin();
					panel.Controls.Add(weightsensorskin);

					weightsensor.DeviceDescription = dev;
					weightsensorskin.WeightSensor = weightsensor;
					weightsensorskin.Dock = DockStyle.Fill;
					
					panel.ResumeLayout();
					
					SetNAMessage(false);
				}
				else if (dev.Type == Constants.PHIDGET_ACCELEROMETER)
				{
					panel.SuspendLayout();
					
                    ClearAllControls();
					
					Accelerometer accelerometer = new Accelerometer();
					accelerometer.Invisible = true;
					accelerometer.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					this.baseComponent = accelerometer;
										
					AccelerometerSkin accelerometerSkin = new AccelerometerSkin();
					panel.Controls.Add(accelerometerSkin);

					accelerometer.DeviceDescription = dev;
					accelerometerSkin.Accelerometer = accelerometer;
					accelerometerSkin.Dock = DockStyle.Fill;
					
					panel.ResumeLayout();
					
					SetNAMessage(false);
				}
				else if (dev.Type == Constants.PHIDGET_LED)
				{
					panel.SuspendLayout();
					
					ClearAllControls();
					
					LED led = new LED();
					led.Invisible = true;
					led.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					this.baseComponent = led;
										
					LEDSkin ledskin = new LEDSkin();
					panel.Controls.Add(ledskin);

					led.DeviceDescription = dev;
					ledskin.LED = led;
					ledskin.Dock = DockStyle.Fill;
					
					panel.ResumeLayout();
					
					SetNAMessage(false);
				}
				else if (dev.Type == Constants.DEVICE_GRAPHICLCD)
				{
					panel.SuspendLayout();
					
					ClearAllControls();
					
					GraphicLCD graphiclcd = new GraphicLCD();
					graphiclcd.Invisible = true;
					graphiclcd.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					this.baseComponent = graphiclcd;
										
					GraphicLCDSkin graphiclcdSkin = new GraphicLCDSkin();
					panel.Controls.Add(graphiclcdSkin);

					graphiclcd.DeviceDescription = dev;
					graphiclcdSkin.GraphicLCD = graphiclcd;
					graphiclcdSkin.Dock = DockStyle.Fill;
					
					panel.ResumeLayout();
					
					SetNAMessage(false);
				}
				else if (dev.Type == Constants.DEVICE_GPS)
				{
					panel.SuspendLayout();
					
					ClearAllControls();
					
					GPS gps = new GPS();
					gps.Invisible = true;
					gps.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					this.baseComponent = gps;
										
					GPSSkin gpsSkin = new GPSSkin();
					panel.Controls.Add(gpsSkin);

					gps.DeviceDescription = dev;
					gpsSkin.GPS = gps;
					gpsSkin.Dock = DockStyle.Fill;
					
					panel.ResumeLayout();
					
					SetNAMessage(false);
				}
				else if (dev.Type == Constants.DEVICE_GSM_GATEWAY)
				{
					panel.SuspendLayout();
					
					ClearAllControls();
					
					GSMGateway gsmGateway = new GSMGateway();
					gsmGateway.Invisible = true;
					gsmGateway.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					this.baseComponent = gsmGateway;
										
					GSMGatewaySkin gsmGatewaySkin = new GSMGatewaySkin();
					panel.Controls.Add(gsmGatewaySkin);

					gsmGateway.DeviceDescription = dev;
					gsmGatewaySkin.GSMGateway = gsmGateway;
					gsmGatewaySkin.Dock = DockStyle.Fill;
					
					panel.ResumeLayout();
					
					SetNAMessage(false);
				}
				else if (dev.Type == Constants.PHIDGET_MOTORCONTROL)
				{
					panel.SuspendLayout();
					
					ClearAllControls();
					
					MotorControl motorControl = new MotorControl();
					motorControl.Invisible = true;
					motorControl.OverrideDesignTimeLock = this.overrideDesignTimeLock;
					this.baseComponent = motorControl;
										
					MotorControlSkin motorControlSkin = new MotorControlSkin();
					panel.Controls.Add(motorControlSkin);

					motorControl.DeviceDescription = dev;
					motorControlSkin.MotorControl = motorControl;
					motorControlSkin.Dock = DockStyle.Fill;
					
					panel.ResumeLayout();
					
					SetNAMessage(false);
				}
				else
				{
					this.SetDeviceViaAssembly(dev);
				}
			}
			else
			{
				// display not available
				SetNAMessage(true);
			}
		}

		/// <summary>
		/// Disposing a WinForms control removes it from its parent's collection, so each pass takes
		/// the new first child and the count shrinks until the loop ends; Clear then empties
		/// anything the loop left. The component is disposed after its skins and set to null, so a
		/// later call does not dispose it twice.
		/// </summary>
		public void ClearAllControls()
		{
			while (panel.Controls.Count > 0 && panel.Controls[0] != null)
			{
				panel.Controls[0].Dispose();
			}

			panel.Controls.Clear();
			
			if (this.baseComponent != null)
			{
				this.baseComponent.Dispose();
				this.baseComponent = null;
			}
		}
		
		/// <summary>
		/// Only shows the not-available panel over the current view; the skin and its component are
		/// not disposed until ClearAllControls or Dispose runs.
		/// </summary>
		public void ResetPhidgetDevice()
		{
			SetNAMessage(true);
		}
		
		/// <summary>
		/// Same effect as ResetPhidgetDevice: the view is covered, not released.
		/// </summary>
		public void Clear()
		{
			SetNAMessage(true);
		}
	
		#endregion
		
		#region Helper Methods
		// helper method to set the panel messages
		private void SetNAMessage(bool state)
		{
			// panelNA was added to Controls before panel, so it sits in front in the z-order; with
			// both filling the control, making it visible hides the skin.
			if (state)
			{
				panelNA.Visible = true;
			}
			else
			{
				panelNA.Visible = false;
			}
		}
		#endregion
	}
}
