using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;
using System.IO;
using System.Resources;

namespace MeldaRel.SharedPhidgets
{
    /// <summary>
    /// Summary description for MotorControl.
    /// </summary>
    public class MotorControl : BaseComponent
    {

        #region declarations
        /// <summary>
        /// Collection of motors
        /// </summary>
        private MotorCollection motorCollection;

        /// <summary>
        /// Collection of motor inputs
        /// </summary>
        private MotorInputCollection motorInputCollection;

        /// <summary>
        /// Event delegate for the InputChange event.
        /// </summary>
        private BitStateChangeEventHandler inputChange;

        private System.ComponentModel.IContainer components = null;
        #endregion
        #region constructor, dispose
        /// <summary>
        /// Constructor.
        /// </summary>
        public MotorControl() 
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">An <see cref="IContainer"/> that represents 
        /// the container for the MotorControl component.</param>
        public MotorControl(IContainer container)
        {
            // required in order to show up in designer surface if hosted as a windows forms user control
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose( bool disposing )
        {
            // Owned components are disposed only on an explicit Dispose. The base class is always
            // called.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent() 
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        #region class properties and methods

        /// <summary>
        ///  This property returns all motors managed by the
        ///  MotorControl module.
        /// </summary>
        [Browsable(false)]
        public MotorCollection Motors
        {
            // This is null until the first attach, and it is replaced by a new collection on every
            // attach.
            get { return motorCollection; }
        }

        /// <summary>
        ///  This property returns all inputs managed by the
        ///  MotorControl module.
        /// </summary>
        [Browsable(false)]
        public MotorInputCollection Inputs
        {
            get { return motorInputCollection; }
        }

        /// <summary>
        /// This method returns the number of motors for this
        /// MotorControl module's "master" MotorControl 
        /// board.
        /// </summary>
        public int GetNumberOfMotors()
        {
            return GetSharedDictionaryIntEntry("motorscount");
        }

        /// <summary>
        /// This method returns the number of digital inputs
        /// for this MotorControl module's "master" MotorControl
        /// hardware.
        /// </summary>
        public int GetNumberOfInputs()
        {
            return GetSharedDictionaryIntEntry("inputscount");
        }

        /// <summary>
        /// This method sets the acceleration of the motor
        /// at the specified index.
        /// </summary>
        /// <param name="index">The index of the motor</param>
        /// <param name="acceleration">The acceleration percentage
        /// (0-100) for that motor.</param>
        internal void SetAcceleration(Int32 index, Double acceleration)
        {
            // clamp acceleration value (0-100)
            Double accelerationPercent = acceleration;
            if (accelerationPercent > 100.0)
                accelerationPercent = 100.0;
            else if (accelerationPercent < 0.0) accelerationPercent = 0.0;

            // Writes go to the setacceleration key, while GetAcceleration reads
            // acceleration/index, so a value set here is not read back directly. Example: a value
            // of 150 is sent as 100, and -5 is sent as 0. NaN fails both comparisons and is
            // forwarded unchanged.
            NotifySharedDictionary("setacceleration/" + index, accelerationPercent);
        }


        /// <summary>
        /// This method gets the acceleration of the motor
        /// at the specified index.
        /// </summary>
        /// <param name="index">The index of the motor</param>
        /// <returns>The acceleration percentage of that
        /// motor.</returns>
        internal Double GetAcceleration(Int32 index)
        {
            return GetSharedDictionaryDoubleEntry("acceleration/" + index);
        }

        /// <summary>
        /// This method sets the velocity of the motor
        /// at the specified index.
        /// </summary>
        /// <param name="index">The index of the motor</param>
        /// <param name="velocity">A double specifying the velocity
        /// with which the motor should move. 
        /// </param>
        internal void SetVelocity(Int32 index, Double velocity)
        {
            // clamp velocity value (0-100)
            Double velocityPercent = velocity; 
            if (velocityPercent > 100.0) 
                velocityPercent = 100.0;
            else if (velocityPercent < 0.0) velocityPercent = 0.0;
           
            // The same pattern as acceleration: the value is written under setvelocity/index and
            // read under velocity/index.
            NotifySharedDictionary("setvelocity/" + index, velocityPercent);
        }

        /// <summary>
        /// This method gets the velocity of the motor
        /// at the specified index.
        /// </summary>
        /// <param name="index">The index of the motor</param>
        /// <returns>A <see cref="Double"/> value specifying the velocity at which
        /// the motor is moving.</returns>
        internal Double GetVelocity(Int32 index)
        {
            return GetSharedDictionaryDoubleEntry("velocity/" + index);
        }

        /// <summary>
        /// This method gets the state of the
        /// digital input pin at the specified index.
        /// </summary>
        /// <param name="index">The index of the digital input pin</param>
        /// <returns>True if the digital input pin is high, false
        /// otherwise.</returns>
        internal Boolean GetInput(Int32 index)
        {
            return GetSharedDictionaryBoolEntry("input/" + index);
        }
        #endregion

        #region class overrides
        /// <summary>
        /// Overridden to get the skin type (so that the skin can be dynamically loaded)
        /// for this class
        /// </summary>
        /// <returns> A System.Type referring to MotorControlSkin.
        /// </returns>
        public override Type GetSkinType()
        {
            return typeof(MotorControlSkin);
        }

        /// <summary>
        /// Overridden to peform MotorControl module initialization 
        /// when it is attached.
        /// </summary>
        internal override void OnAttach(EventArgs e)
        {
            // The collections are rebuilt on each attach, so references taken from Motors or
            // Inputs before a re-attach still point at the old collections. They are created
            // before base.OnAttach runs, so they already exist by then.
            motorCollection = new MotorCollection(this);
            motorInputCollection = new MotorInputCollection(this);
            base.OnAttach(e);
        }

        /// <summary>
        /// Overridden to perform MotorControl module detachment
        /// </summary>
        internal override void OnDetach(EventArgs e)
        {
            base.OnDetach(e);
        }

        #endregion

        #region events
        /// <summary>
        /// Fires when a digital input value changes. 
        /// </summary>
        [Description("Occurs when a digital input value changes.")]	  
        public event BitStateChangeEventHandler InputChange 
        {
            // The Synchronized attribute locks on this instance, so concurrent subscribe and
            // unsubscribe calls are serialized.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add 
            {
                inputChange += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove 
            {
                inputChange -= value;
            }
        }

        /// <summary>
        /// Called when a digital input value changes.    
        /// </summary>
        protected virtual void OnInputChange(BitStateChangeEventArgs e) 
        {
            if (null != inputChange) 
            {
                // Each handler is called separately so that an exception in one handler does not
                // stop the rest. A handler whose target is a control on another thread is
                // marshalled with Invoke. Invoke is synchronous, so the notifying thread waits
                // until that handler finishes.
                Delegate[] handlers = inputChange.GetInvocationList();
                for (int i=0; i < handlers.Length; i++) 
                {
                    BitStateChangeEventHandler handler = (BitStateChangeEventHandler)handlers[i];
                    System.ComponentModel.ISynchronizeInvoke syncer = handler.Target as ISynchronizeInvoke;

                    try 
                    {
                        if (syncer != null && syncer.InvokeRequired) 
                        {
                            syncer.Invoke(handler, new object[] {this, e});
                        }
                        else handler(this, e);
                    }
                    catch { }	// to insure further invocations do not fail
                }
            }
        }

        #region subscription 
        
        /// <summary>
        /// Overridden to call event Notify if its a valid state
        /// </summary>
        protected override void subscription_Notified(object sender, MeldaRel.Networking.SubscriptionEventArgs e)
        {
            // Entries present when the subscription began are dropped before the path is examined.
            if (e.Reason == SubscriptionNotification.Enter) return;

            Array pathArray = Util.GetPathElements(e.Path);

            // Element 2 is the device class, element 3 the serial and element 4 the variable name.
            // Input notifications also carry the pin index in element 5.
            if (pathArray.Length < 5)
            {
                // not enough path information
                return;
            }
            // deviceClassString will be phidget_deviceType
            String deviceClassString = pathArray.GetValue(2).ToString();
            String deviceSerialString = pathArray.GetValue(3).ToString();
            String deviceVariableString = pathArray.GetValue(4).ToString();

            // On removal, only the variable name is checked. Removing any "attached" entry
            // detaches this module, whatever the device class.
            if (e.Reason == SubscriptionNotification.Removed)
            {
                if (deviceVariableString == "attached")
                {
                    OnDetach(new System.EventArgs());
                }
                return;
            }
            else
            {
                // Null values are ignored here so that the Boolean casts below never unbox null.
                if (e.Value == null) return;
                if (deviceClassString == Constants.PHIDGET_MOTORCONTROL)
                {
                    #region device attachment
                    if (deviceVariableString == "attached")
                    {
                        // The attached value must be a boxed Boolean, or the cast throws.
                        Boolean attached = (Boolean)e.Value;
                        if (attached)
                        {
                            OnAttach(new System.EventArgs());
                        }
                        else
                        {
                            OnDetach(new System.EventArgs());
                        }
                    }
                    #endregion 

                    // if we're not attached, don't bother checking for other
                    // components!
                    if (!Attached)
                    {
                        // The attached variable is handled above this check, so the notification
                        // that attaches the module is processed before input changes are filtered
                        // out.
                        return;
                    }

                    #region input
                    if (deviceVariableString == "input")
                    {
                        BitStateChangeEventArgs bsce = new BitStateChangeEventArgs();
                        // The sixth path element gives the pin index. The state is the notified
                        // value cast to Boolean.
                        bsce.Index = int.Parse(pathArray.GetValue(5).ToString());
                        bsce.State = (Boolean)e.Value;
                        OnInputChange(bsce);
                    }
                    #endregion 
                }
            }
        }
        
        #endregion

        #endregion
    }

}
