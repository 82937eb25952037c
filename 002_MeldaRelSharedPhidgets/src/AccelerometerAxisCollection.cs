using System;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// The axes of an attached accelerometer; each read and write goes to the device.
	/// </summary>
	public class AccelerometerAxisCollection
	{
		private Accelerometer accelerometer;

		internal AccelerometerAxisCollection(Accelerometer accelerometer)
		{
			this.accelerometer = accelerometer;
		}

		public int Count
		{
			get { return accelerometer.GetNumberOfAxes(); }
		}

		public AccelerometerAxis this[int index]
		{
			get { return new AccelerometerAxis(accelerometer, index); }
		}
	}

	public class AccelerometerAxis
	{
		private Accelerometer accelerometer;
		private int index;

		internal AccelerometerAxis(Accelerometer accelerometer, int index)
		{
			this.accelerometer = accelerometer;
			this.index = index;
		}

		/// <summary>
		/// The acceleration along this axis, in g.
		/// </summary>
		public double Acceleration
		{
			get { return accelerometer.GetAcceleration(index); }
		}

		/// <summary>
		/// The change in acceleration that the device reports (0 to 0.9).
		/// </summary>
		public double Sensitivity
		{
			get { return accelerometer.GetSensitivity(index); }
			set { accelerometer.SetSensitivity(index, value); }
		}
	}

	public delegate void AccelerationChangeEventHandler(object sender, AccelerationChangeEventArgs e);

	/// <summary>
	/// The new acceleration of one axis (0, 1, 2 = X, Y, Z).
	/// </summary>
	public class AccelerationChangeEventArgs : System.EventArgs
	{
		private int index;
		private double acceleration;

		public int Index
		{
			get { return index; }
			set { index = value; }
		}

		public double Acceleration
		{
			get { return acceleration; }
			set { acceleration = value; }
		}
	}
}
