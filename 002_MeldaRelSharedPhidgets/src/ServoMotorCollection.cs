using System;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// The motors of an attached servo controller; each read and write goes to the servo.
	/// </summary>
	public class ServoMotorCollection
	{
		private Servo servo;

		internal ServoMotorCollection(Servo servo)
		{
			this.servo = servo;
		}

		public int Count
		{
			get { return servo.GetNumberOfMotors(); }
		}

		public ServoMotor this[int index]
		{
			get { return new ServoMotor(servo, index); }
		}
	}

	public class ServoMotor
	{
		private Servo servo;
		private int index;

		internal ServoMotor(Servo servo, int index)
		{
			this.servo = servo;
			this.index = index;
		}

		/// <summary>
		/// The position the device reports, in degrees; setting it requests a new position.
		/// </summary>
		public double Position
		{
			get { return servo.GetMotorPosition(index); }
			set { servo.SetMotorPosition(index, value); }
		}
	}

	public delegate void ServoEventHandler(object sender, ServoEventArgs e);

	/// <summary>
	/// The new position of a servo motor.
	/// </summary>
	public class ServoEventArgs : System.EventArgs
	{
		private int index;
		private double position;

		public int Index
		{
			get { return index; }
			set { index = value; }
		}

		public double Position
		{
			get { return position; }
			set { position = value; }
		}
	}
}
