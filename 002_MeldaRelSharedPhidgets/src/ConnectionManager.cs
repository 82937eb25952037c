/*
 * Exposes a shared-dictionary connection as a designer component by forwarding the URL, open,
 * close and dictionary calls to the object that ConnectionSingleton.GetInstance() returns when the
 * component is created, while InvisibleAppliance goes through ConnectionSingleton.Instance. In the
 * development environment, both constructors set the URL to Util's default server when that value
 * is non-empty. Disposing the component closes the connection.
 */
using System.ComponentModel;
using MeldaRel.Networking;
using MeldaRel.SharedPhidgets.Utilities;

namespace MeldaRel.SharedPhidgets
{
	public class ConnectionManager : System.ComponentModel.Component
	{
		private System.ComponentModel.Container components = null;
		private ConnectionSingleton sharedDictionaryConnection = ConnectionSingleton.GetInstance(); // New Singleton wrapper pattern

		public ConnectionManager(System.ComponentModel.IContainer container):base()
		{
            // Adding the component to the container lets the container dispose it later, and that
            // disposal runs CloseConnection.
            container.Add(this);
			InitializeComponent();

			if(Util.InDevelopmentEnvironment){
				if(Util.GetDefaultServer() != ""){
					SharedDictionaryURL = Util.GetDefaultServer();
				}
			}
		}

		public ConnectionManager() : base()
		{
			InitializeComponent();

			if(Util.InDevelopmentEnvironment){
				if(Util.GetDefaultServer() != ""){
					SharedDictionaryURL = Util.GetDefaultServer();
				}
			}
		}

		[Description("Address of the shared dictionary.")]
		public string SharedDictionaryURL
		{
			get{ return sharedDictionaryConnection.GetSharedDictionary().Url; }
			set{ sharedDictionaryConnection.SetSharedDictionaryAddress(value);}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if(components != null)
					components.Dispose();
				
				// Only an explicit dispose closes the connection; finalization skips this step.
				CloseConnection();
			}
			base.Dispose( disposing );
		}

		public void CloseConnection()
		{
			sharedDictionaryConnection.CloseSharedDictionary();
		}

		public void OpenConnection()
		{
			sharedDictionaryConnection.OpenSharedDictionary();
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		
		public SharedDictionary GetSharedDictionary()
		{
			return sharedDictionaryConnection.GetSharedDictionary();
		}

		[Description("Hide the appliance from the shared dictionary.")]
		public bool InvisibleAppliance{
			get{
				return ConnectionSingleton.Instance.InvisibleAppliance;
			}
			set{
				ConnectionSingleton.Instance.InvisibleAppliance = value;
			}
		}
	}
}
