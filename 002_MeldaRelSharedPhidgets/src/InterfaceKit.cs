using System;
using System.ComponentModel;
using System.Windows.Forms;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;
using System.Threading;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// Mirrors one interface kit board through the shared dictionary: reads come from entries,
	/// writes go out as notifications, and changes arrive through subscription_Notified.
	/// </summary>
	[DefaultEvent("SensorChange")]
	public class InterfaceKit : BaseComponent   
	{    
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private DigitalInputCollection inputs;
		private DigitalOutputCollection outputs;
		private AnalogSensorCollection sensors ;

		private int[] sensorMaximum = new int[32];
		private int[] sensorMinimum = new int[32];
		private int[] sensorSensitivity = new int[32];
		/// <summary>
		/// Per output, the moment it is switched off again; DateTime.MaxValue means no timeout is
		/// pending. Indexes run 0 to 31.
		/// </summary>
		private DateTime[] outputFallback = new DateTime[32];
		private Thread threadFallback;

		public static readonly int MAXIMUM_VALUE = 1000;
		public static readonly int MINIMUM_VALUE = 0;

		public InterfaceKit(System.ComponentModel.IContainer container) : base()
		{
			container.Add(this);
			InitializeComponent();
			InitializeClass();
		}
		public InterfaceKit() : base()
		{
			InitializeComponent();
			InitializeClass();
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		private void InitializeClass()
		{
			// Every slot starts at MaxValue so the fallback thread does not switch off outputs
			// that were never activated.
			for(int i = 0; i < outputFallback.Length; i++)
				outputFallback[i] = DateTime.MaxValue;
			// Started from both constructors, so every instance owns a looping background thread
			// until Dispose aborts it.
			threadFallback = new Thread(new ThreadStart(ThreadFallbackRun));
			threadFallback.IsBackground = true;
			threadFallback.Start();
		}

		/// <summary>
		/// Polls every 50 ms, so a timeout fires up to about 50 ms late. For example,
		/// ActivateOutput(3, 2000) switches output 3 off between 2.00 and 2.05 seconds later.
		/// </summary>
		private void ThreadFallbackRun(){
			try{
				while(true){
					Thread.Sleep(50);
					for(int i = 0; i < outputFallback.Length; i++){
						
						// A negative difference means the deadline has passed; MaxValue minus now
						// stays positive, so idle slots are skipped.
						if( (outputFallback[i] - DateTime.Now).TotalMilliseconds < 0 ){
							if(this.Attached){
								System.Console.WriteLine("Deactivate Output " + i);
								this.SetOutputState(i, false);
							}
							// The slot is reset even when the board is detached, so an expired
							// timeout is dropped rather than applied on a later attach.
							outputFallback[i] = DateTime.MaxValue;
						}
					}
				}
			}catch(ThreadAbortException){

			}
			catch(System.Exception e){
				Console.WriteLine(e.ToString());
			}
		}

		protected override void Dispose( bool disposing )
		{
			
			// The thread is aborted whether or not disposing is true, because it holds a reference
			// to this component and would otherwise keep running.
			if(threadFallback!=null){
				threadFallback.Abort();
				threadFallback = null;
			}
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
	
		#region Collections

		[Browsable(false)]
			public DigitalInputCollection Inputs{
			get{
				return this.inputs;
			}
		}

		[Browsable(false)]
			public DigitalOutputCollection Outputs{
			get{
				return this.outputs;
			}
		}

		[Browsable(false)]
			public AnalogSensorCollection Sensors{
			get{
				return this.sensors;
			}
		}		
		#endregion

		#region Skin
		public override Type GetSkinType(){
			return typeof(MeldaRel.SharedPhidgets.InterfaceKitSkin);
		}
		#endregion


		#region Private Methods
		internal bool GetInputState(int index)
		{
			// Reads the mirrored entry; it does not query the board directly.
			return GetSharedDictionaryBoolEntry("input/" + index);
		}

		internal int GetNumberOfInputs()
		{
			return GetSharedDictionaryIntEntry("inputscount");
		}
		
		internal int GetNumberOfSensors()
		{
			return GetSharedDictionaryIntEntry("sensorscount");
		}

		internal int GetSensorValue(int index)
		{
			return GetSharedDictionaryIntEntry("sensor/" + index);
		}

		/// <summary>
		/// Always returns the fixed range 0 to 1000, whatever value the setters have sent for this
		/// index.
		/// </summary>
		internal int GetSensorNormalizeMinimum(int index)
		{
			return MINIMUM_VALUE;
		}		

		internal int GetSensorNormalizeMaximum(int index)
		{
			return MAXIMUM_VALUE;			
		}		

		internal int GetSensorChangeTrigger(int index)
		{
			// Always 60; SetSensorChangeTrigger does not change what this returns.
			return 60;
		}

		internal void SetSensorNormalizeMinimum(int index, int val)
		{
			this.NotifySharedDictionary("normalizeminimum/" + index, val);
		}

		internal void SetSensorNormalizeMaximum(int index, int val)
		{
			this.NotifySharedDictionary("normalizemaximum/" + index, val);
		}
		
		internal void SetSensorChangeTrigger(int index, int val)
		{
			this.NotifySharedDictionary("sensitivity/" + index, val);
		}
		
		internal int GetNumberOfOutputs()
		{
			return GetSharedDictionaryIntEntry("outputscount");
		}
		
		internal bool GetOutputState(int index)
		{
			bool state = GetSharedDictionaryBoolEntry("output/" + index);
			this.Message("State from digital output " + index + ": " + state);
			return state;
		}
		
		internal void SetOutputState(int index, bool state)
		{
			// Writes to "setoutput/", not "output/"; the actual state is read back from "output/"
			// once the board reports it.
			this.NotifySharedDictionary("setoutput/" + index, state);
			this.Message("Set interfacekit output " + index + " to: " + state);
		}

		/// <summary>
		/// Switches the output on and arms its timeout. Calling it again before expiry replaces the
		/// deadline, so the output stays on for fallbackMilliseconds from the latest call. The
		/// index must be below 32.
		/// </summary>
		public void ActivateOutput(int index, int fallbackMilliseconds){
			this.NotifySharedDictionary("setoutput/" + index, true);
			outputFallback[index] = DateTime.Now.AddMilliseconds(fallbackMilliseconds);
		}
		
		#endregion

		#region Events

		[Description("Occurs when a digital input value changes.")]
		public event BitStateChangeEventHandler InputChange;

		protected virtual void OnInputChange(BitStateChangeEventArgs e)
		{
			if (null != InputChange){

				// Copies the event invocation list so that 
				// the list cannot be modified while the event is raised.
				Delegate[] invocationList = InputChange.GetInvocationList();

				// Raises the event for every handler
				// registered in the invocation list.
				foreach(BitStateChangeEventHandler d in invocationList)
				{
					// d.Target returns the object on which the method represented by this delegate should be invoked.
					// It returns null, if the method is static. Further help for ISynchronizeInvoke
					// http://msdn.microsoft.com/msdnmag/issues/02/11/CuttingEdge/default.aspx
					ISynchronizeInvoke si = d.Target as ISynchronizeInvoke; 
					// Handler exceptions are swallowed so that one failing subscriber does not
					// stop the rest from being called.
					try{
						if(si!=null && si.InvokeRequired){
							// InvokeRequired will tell you if it is necessary to use Invoke to execute the method or call the delegate
							si.Invoke(d, new object[]{this,e});
						}else
							d(this, e);

					}catch{}
				}
			}     
		}


		[Description("Occurs when a digital output value changes.")]
		public event BitStateChangeEventHandler OutputChange;

		protected virtual void OnOutputChange(BitStateChangeEventArgs e)
		{
			if (null != OutputChange){

				// Copies the event invocation list so that 
				// the list cannot be modified while the event is raised.
				Delegate[] invocationList = OutputChange.GetInvocationList();

				// Raises the event for every handler
				// registered in the invocation list.
				foreach(BitStateChangeEventHandler d in invocationList)
				{
					// d.Target returns the object on which the method represented by this delegate should be invoked.
					// It returns null, if the method is static. Further help for ISynchronizeInvoke
					// http://msdn.microsoft.com/msdnmag/issues/02/11/CuttingEdge/default.aspx
					ISynchronizeInvoke si = d.Target as ISynchronizeInvoke; 
					try{
						if(si!=null && si.InvokeRequired){
							// InvokeRequired will tell you if it is necessary to use Invoke to execute the method or call the delegate
							si.Invoke(d, new object[]{this,e});
						}else
							d(this, e);

					}catch{}
				}
			}     
		}

		// Special version of OnOutputChange 

		private void OnOutputChange(object sender, BitStateChangeEventArgs e)
		{
			if (null != OutputChange){

				// Copies the event invocation list so that 
				// the list cannot be modified while the event is raised.
				Delegate[] invocationList = OutputChange.GetInvocationList();

				// Raises the event for every handler
				// registered in the invocation list.
				foreach(BitStateChangeEventHandler d in invocationList)
				{
					// d.Target returns the object on which the method represented by this delegate should be invoked.
					// It returns null, if the method is static. Further help for ISynchronizeInvoke
					// http://msdn.microsoft.com/msdnmag/issues/02/11/CuttingEdge/default.aspx
					ISynchronizeInvoke si = d.Target as ISynchronizeInvoke; 
					try{
						if(si!=null && si.InvokeRequired){
							// InvokeRequired will tell you if it is necessary to use Invoke to execute the method or call the delegate
							si.Invoke(d, new object[]{sender,e});
						}else
							d(sender, e);

					}catch{}
				}
			}     
		}

		/// <summary>
		/// Handlers on controls are called through BeginInvoke, so they run later on the UI thread
		/// and the board thread does not wait for them.
		/// </summary>
		public event IndexSensorChangeEventHandler SensorChange;

		[Description("Occurs when an analog sensor's value changes with at least the Sensitivity value. " + 
			"This is  and asynchronous event, which performs faster than the synchronous invoked event. " + 
			"However, you can not modify GUI elements with asynchronous threads.")]
		public event IndexSensorChangeEventHandler SensorChangeAsynchronous;

		protected virtual void OnSensorChange(IndexSensorChangeEventArgs e)
		{

			// Synchronous Invoke
			if (null != SensorChange)
			{
				Delegate[] invocationList = SensorChange.GetInvocationList();

				// Raises the event for every handler
				// registered in the invocation list.
				foreach(IndexSensorChangeEventHandler d in invocationList)
				{
					// d.Target returns the object on which the method represented by this delegate should be invoked.
					// It returns null, if the method is static. Further help for ISynchronizeInvoke
					// http://msdn.microsoft.com/msdnmag/issues/02/11/CuttingEdge/default.aspx
					ISynchronizeInvoke si = d.Target as ISynchronizeInvoke; 
					try
					{
						// BeginInvoke here, unlike Invoke in the other events, returns without
						// waiting, so a flood of sensor changes does not block the notifying
						// thread.
						if(si!=null && si.InvokeRequired)
						{
							// InvokeRequired will tell you if it is necessary to use Invoke to execute the method or call the delegate
							si.BeginInvoke(d, new object[]{this,e});
						}
						else d(this, e);

					}
					catch{}
				}
			}   

			// Asynchronous Invoke
			if (null != SensorChangeAsynchronous)
				SensorChangeAsynchronous(this, e);
		}
		#endregion

		#region Attach / Detach
		/// <summary>
		/// Initializes some helper classes and subscribes to shared dictionary updates.
		/// </summary>
		/// <param name="e">Event argument.</param>
		internal override void OnAttach(EventArgs e)
		{
			// The collections exist only while attached; Inputs, Outputs and Sensors are null
			// before attach and after detach.
			this.inputs = new DigitalInputCollection(this);
			// Output changes from the collection are passed to the private OnOutputChange, which
			// keeps the collection's sender.
			this.outputs = new DigitalOutputCollection(this, new BitStateChangeEventHandler(OnOutputChange));
			this.sensors = new AnalogSensorCollection(this);

			base.OnAttach (e);
		}

		/// <summary>
		/// Uninitializes helper classes, and unsubscribes from shared dictionary updates.
		/// </summary>
		/// <param name="e"></param>
		internal override void OnDetach(EventArgs e)
		{
			this.inputs = null;
			this.outputs = null;
			this.sensors = null;

			base.OnDetach (e);
		}

		#endregion

		protected override void subscription_Notified(object sender, SubscriptionEventArgs e){

			// Entries present when the subscription started carry nothing this component uses.
			if( e.Reason == SubscriptionNotification.Enter)
				return;

			// path = "/sharedphidgets/<type>/<serial>/<property>[/<index>]"
			Array elementsOfPath = MeldaRel.SharedPhidgets.Utilities.Util.GetPathElements(e.Path);

			// path = "/sharedphidgets/<type>/<serial>"
			if( elementsOfPath.Length < 5 )
				return;

			// Indexes 2 to 4 follow the path layout
			// "/sharedphidgets/<type>/<serial>/<property>", element 0 being empty.
			string type = elementsOfPath.GetValue(2).ToString();
			string serial = elementsOfPath.GetValue(3).ToString();
			string property = elementsOfPath.GetValue(4).ToString();

			// The entry was removed by KeepAlive (Detach)
			if(e.Reason == SubscriptionNotification.Removed){
				// Removal of the "attached" entry is treated as a detach.
				if( property == "attached"){
					OnDetach(new EventArgs());
				}
			}
			// The entry changed its value (Attach, Output, Input and Sensor Updates)
			else{

				// Guards the casts below, which would throw on null.
				if(null == e.Value)
					return;

				// Implement Output, Input and Sensor updates
				if(type == Constants.PHIDGET_IF){
					if(property == "attached"){
						bool attached = (bool)e.Value;
						if(attached){
							OnAttach(new EventArgs());
						}else {
							OnDetach(new EventArgs());
						}
					}else{

						// Updates that arrive while detached are dropped.
						if(! this.Attached)
							return;

						else if(property == "output"){
							BitStateChangeEventArgs args = new BitStateChangeEventArgs();
							// Indexed properties need a sixth path element, for example
							// ".../output/3"; a shorter path throws here.
							args.Index = int.Parse(elementsOfPath.GetValue(5).ToString());
							args.State = (bool)e.Value;
							this.OnOutputChange(args);
						}

						else if(property == "input"){
							BitStateChangeEventArgs args = new BitStateChangeEventArgs();
							args.Index = int.Parse(elementsOfPath.GetValue(5).ToString());
							args.State = (bool)e.Value;
							this.OnInputChange(args);
						}

						else if(property == "sensor"){
							IndexSensorChangeEventArgs args = new IndexSensorChangeEventArgs();
							args.Index = int.Parse(elementsOfPath.GetValue(5).ToString());
							// The value must be a boxed int; any other numeric type makes this
							// cast throw.
							args.Value = (int)e.Value;
							this.OnSensorChange(args);
						}
					}
				}
			}
		}

		}
}
