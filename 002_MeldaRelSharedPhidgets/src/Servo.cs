using System;
using System.ComponentModel;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Servo object handling the sever motors.
	/// </summary>
	public class Servo : BaseComponent
	{
		public const double POSITION_MINIMUM = 0.0;
		public const double POSITION_MAXIMUM = 180.0;

		private ServoMotorCollection motors = null; 

		/// <summary>
		/// Gets the collection of motors that can be set 
		/// </summary>
		[Browsable(false)]
		public ServoMotorCollection Motors
		{
			get
			{
				return this.motors;
			}
		}


		public Servo(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public Servo()
		{
			this.InitializeComponent();
		}

		
		#region Implementation of provider skin creation

		/// <summary>
		/// Return the skin type for this component.
		/// </summary>
		/// <returns></returns>
		public override Type GetSkinType()
		{
			return typeof(MeldaRel.SharedPhidgets.ServoSkin);
		}
		#endregion

		#region Implementation of attach and detach 
		internal override void OnAttach(EventArgs e)
		{
			// The collection is created before base.OnAttach runs, so anything raised during
			// attach can already see Motors. It stays null until the first attach.
			this.motors = new ServoMotorCollection(this);
			base.OnAttach (e);

		}
		
		internal override void OnDetach(EventArgs e)
		{
			base.OnDetach (e);
		}
		#endregion
		
		#region Specific methods for servo

		/// <summary>
		/// Gets the motor position
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		internal double GetMotorPosition(int index)
		{
			// Stored values are clamped to 0 to 180 degrees, so 200 reads as 180 and -5 reads as
			// 0.
			double val = GetSharedDictionaryDoubleEntry("servoposition/" + index);
			if (val < POSITION_MINIMUM)
				val = POSITION_MINIMUM;
			else if (val > POSITION_MAXIMUM)
				val = POSITION_MAXIMUM;

			Message("Servoposition from servo " + index + ": " + val);
			return val;
		}

		/// <summary>
		/// Sets the motor position.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="val"></param>
		internal void SetMotorPosition(int index, double val)
		{
			// This writes a request entry, which is a different key from the "servoposition" entry
			// that GetMotorPosition reads. The value is neither clamped nor stored locally.
			NotifySharedDictionary("setservoposition/" + index, val);
		}

		internal int GetNumberOfMotors()
		{
			return GetSharedDictionaryIntEntry("servoscount");

		}
		#endregion

		#region Servo Events

		/// <summary>
		/// Occurs when a servo motor is changing its position.
		/// </summary>
		[
		Description("Occurs when a servo motor is changing its position.")
		]
		public event ServoEventHandler PositionChange;
		internal virtual void OnPositionChange(ServoEventArgs e)
		{ // Invokes the delegates.
			if(null!=PositionChange)
			{
				foreach(ServoEventHandler del in PositionChange.GetInvocationList())
				{
					System.ComponentModel.ISynchronizeInvoke target = del.Target as System.ComponentModel.ISynchronizeInvoke;
					try
					{				
						if((target!=null) && target.InvokeRequired)
						{
							target.BeginInvoke(del,new object[]{this,e});
						} 
						else
						{
							del(this,e); 
						}
					}
					catch{}
				}
			}
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		protected override void subscription_Notified(object sender, SubscriptionEventArgs e)
		{
			if(e.Reason == SubscriptionNotification.Enter)
				return;
			
			Array pathelements = Util.GetPathElements(e.Path);
			if(pathelements.Length < 5)
				return;

			// Path elements are read as follows: 2 is the class name, 3 is the serial number, 4 is
			// the variable, and for servoposition, 5 is the motor index.
			string classname = pathelements.GetValue(2).ToString();
			string serialstr = pathelements.GetValue(3).ToString();
			string variable = pathelements.GetValue(4).ToString();
			if(e.Reason == SubscriptionNotification.Removed)
			{
				// A lost "attached" entry detaches this component whatever class the path names.
				if(variable == "attached")
				{
					this.OnDetach(new EventArgs());
				}
			}
			else
			{
				if(e.Value == null)
					return;
				if(classname == Constants.PHIDGET_SERVO)
				{
					if(variable == "attached")
					{
						// The attached value must be a boxed bool.
						bool attached = (bool)e.Value;
						if(attached)
						{
							OnAttach(new EventArgs());
						}
						else
						{
							OnDetach(new EventArgs());
						}
					}
					// Position changes are dropped while the component is detached.
					if(!this.Attached)
						return;
					if(variable == "servoposition")
					{
						ServoEventArgs args = new ServoEventArgs();
						args.Index = int.Parse(pathelements.GetValue(5).ToString());
						try
						{
							// The value must be a boxed double. It is clamped to 0 to 180 degrees
							// before listeners see it.
							args.Position = (double)e.Value;
						}
						catch(System.InvalidCastException)
						{
							return;
						}
						if(args.Position < POSITION_MINIMUM)
							args.Position = POSITION_MINIMUM;
						else if(args.Position > POSITION_MAXIMUM)
							args.Position = POSITION_MAXIMUM;
						

						this.OnPositionChange(args);

					}
				}
			}
		}


		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
