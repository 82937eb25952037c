// Stand-in for the subscription of MeldaRel.Networking: tells its Notified handlers of the
// entries of one dictionary whose paths match its Pattern.
using System;
using System.ComponentModel;

namespace MeldaRel.Networking
{
	public class Subscription : Component, ISupportInitialize
	{
		private SharedDictionary dictionary;
		private string pattern = "";
		private bool enabled;
		private bool initializing;
		private SharedDictionary registeredAt;
		private string registeredPattern;

		public event SubscriptionEventHandler Notified;

		public SharedDictionary Dictionary
		{
			get { return dictionary; }
			set { dictionary = value; Apply(); }
		}

		/// <summary>
		/// A '*' matches any run of characters, '/' included; without one, one exact key.
		/// </summary>
		public string Pattern
		{
			get { return pattern; }
			set { pattern = value == null ? "" : value; Apply(); }
		}

		/// <summary>
		/// A subscription that is not enabled is silent.
		/// </summary>
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; Apply(); }
		}

		/// <summary>
		/// Settings made until EndInit apply together.
		/// </summary>
		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			Apply();
		}

		private void Apply()
		{
			if (initializing)
				return;
			SharedDictionary target = (enabled && pattern != "") ? dictionary : null;
			if (target == registeredAt && pattern == registeredPattern)
				return;
			if (registeredAt != null)
				registeredAt.Unregister(this);
			registeredAt = target;
			registeredPattern = pattern;
			if (target != null)
				target.Register(this);
		}

		internal void Raise(SubscriptionEventArgs e)
		{
			SubscriptionEventHandler handler = Notified;
			// Changes queued under an earlier pattern are not this subscription's any more.
			if (registeredAt != null && handler != null && Wire.Matches(registeredPattern, e.Path))
				handler(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (registeredAt != null)
				registeredAt.Unregister(this);
			registeredAt = null;
			base.Dispose(disposing);
		}
	}
}
