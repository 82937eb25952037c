using System;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// The motors of an attached motor controller; each read and write goes to the controller.
	/// </summary>
	public class MotorCollection
	{
		private MotorControl motorControl;

		internal MotorCollection(MotorControl motorControl)
		{
			this.motorControl = motorControl;
		}

		public int Count
		{
			get { return motorControl.GetNumberOfMotors(); }
		}

		public Motor this[int index]
		{
			get { return new Motor(motorControl, index); }
		}
	}

	public class Motor
	{
		private MotorControl motorControl;
		private int index;

		internal Motor(MotorControl motorControl, int index)
		{
			this.motorControl = motorControl;
			this.index = index;
		}

		/// <summary>
		/// The velocity the device reports, in percent; setting it requests a new one (0-100).
		/// </summary>
		public double Velocity
		{
			get { return motorControl.GetVelocity(index); }
			set { motorControl.SetVelocity(index, value); }
		}

		/// <summary>
		/// The acceleration the device reports, in percent; setting it requests a new one (0-100).
		/// </summary>
		public double Acceleration
		{
			get { return motorControl.GetAcceleration(index); }
			set { motorControl.SetAcceleration(index, value); }
		}
	}

	/// <summary>
	/// The digital inputs of an attached motor controller.
	/// </summary>
	public class MotorInputCollection
	{
		private MotorControl motorControl;

		internal MotorInputCollection(MotorControl motorControl)
		{
			this.motorControl = motorControl;
		}

		public int Count
		{
			get { return motorControl.GetNumberOfInputs(); }
		}

		public MotorInput this[int index]
		{
			get { return new MotorInput(motorControl, index); }
		}
	}

	public class MotorInput
	{
		private MotorControl motorControl;
		private int index;

		internal MotorInput(MotorControl motorControl, int index)
		{
			this.motorControl = motorControl;
			this.index = index;
		}

		public bool State
		{
			get { return motorControl.GetInput(index); }
		}
	}
}
