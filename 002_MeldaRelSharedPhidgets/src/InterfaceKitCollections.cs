using System;

namespace MeldaRel.SharedPhidgets
{
	/// <summary>
	/// The digital inputs of an attached interface kit; each read goes to the kit.
	/// </summary>
	public class DigitalInputCollection
	{
		private InterfaceKit kit;

		internal DigitalInputCollection(InterfaceKit kit)
		{
			this.kit = kit;
		}

		public int Count
		{
			get { return kit.GetNumberOfInputs(); }
		}

		public DigitalInput this[int index]
		{
			get { return new DigitalInput(kit, index); }
		}
	}

	public class DigitalInput
	{
		private InterfaceKit kit;
		private int index;

		internal DigitalInput(InterfaceKit kit, int index)
		{
			this.kit = kit;
			this.index = index;
		}

		public bool State
		{
			get { return kit.GetInputState(index); }
		}
	}

	/// <summary>
	/// The digital outputs of an attached interface kit. Setting a state requests it from the
	/// kit and reports the change to the handler given.
	/// </summary>
	public class DigitalOutputCollection
	{
		private InterfaceKit kit;
		private BitStateChangeEventHandler outputChange;

		internal DigitalOutputCollection(InterfaceKit kit, BitStateChangeEventHandler outputChange)
		{
			this.kit = kit;
			this.outputChange = outputChange;
		}

		public int Count
		{
			get { return kit.GetNumberOfOutputs(); }
		}

		public DigitalOutput this[int index]
		{
			get { return new DigitalOutput(this, index); }
		}

		internal bool GetState(int index)
		{
			return kit.GetOutputState(index);
		}

		internal void SetState(int index, bool state)
		{
			kit.SetOutputState(index, state);
			BitStateChangeEventArgs e = new BitStateChangeEventArgs();
			e.Index = index;
			e.State = state;
			outputChange(this, e);
		}
	}

	public class DigitalOutput
	{
		private DigitalOutputCollection outputs;
		private int index;

		internal DigitalOutput(DigitalOutputCollection outputs, int index)
		{
			this.outputs = outputs;
			this.index = index;
		}

		public bool State
		{
			get { return outputs.GetState(index); }
			set { outputs.SetState(index, value); }
		}
	}

	/// <summary>
	/// The analog sensors of an attached interface kit.
	/// </summary>
	public class AnalogSensorCollection
	{
		private InterfaceKit kit;

		internal AnalogSensorCollection(InterfaceKit kit)
		{
			this.kit = kit;
		}

		public int Count
		{
			get { return kit.GetNumberOfSensors(); }
		}

		public AnalogSensor this[int index]
		{
			get { return new AnalogSensor(kit, index); }
		}
	}

	public class AnalogSensor
	{
		private InterfaceKit kit;
		private int index;

		internal AnalogSensor(InterfaceKit kit, int index)
		{
			this.kit = kit;
			this.index = index;
		}

		public int Value
		{
			get { return kit.GetSensorValue(index); }
		}

		public int NormalizeMinimum
		{
			get { return kit.GetSensorNormalizeMinimum(index); }
			set { kit.SetSensorNormalizeMinimum(index, value); }
		}

		public int NormalizeMaximum
		{
			get { return kit.GetSensorNormalizeMaximum(index); }
			set { kit.SetSensorNormalizeMaximum(index, value); }
		}

		/// <summary>
		/// The change in value that raises a SensorChange.
		/// </summary>
		public int Sensitivity
		{
			get { return kit.GetSensorChangeTrigger(index); }
			set { kit.SetSensorChangeTrigger(index, value); }
		}
	}
}
