using System;

namespace MeldaRel.SharedPhidgets
{
	public delegate void SmsEventHandler(object sender, SmsEventArgs e);

	/// <summary>
	/// A text message sent or received by a GSM gateway, with the other party's number.
	/// </summary>
	public class SmsEventArgs : System.EventArgs
	{
		private string number;
		private string message;

		public SmsEventArgs(string number, string message)
		{
			this.number = number;
			this.message = message;
		}

		public string Number
		{
			get { return number; }
		}

		public string Message
		{
			get { return message; }
		}
	}
}
