/*
 * Copies a list view row's text and its second and third column texts into read-only fields for
 * event handlers.
 */
using System.Windows.Forms;

namespace MeldaRel.SharedPhidgets.Appliances
{
	public class SelectedApplianceChangedEventArgs
	{
		public readonly ListViewItem item;

		public readonly string guid;
		public readonly string ip;
		public readonly string name;

		internal SelectedApplianceChangedEventArgs(ListViewItem item)
		{
			this.item = item;
			// With a null item, name, ip and guid all stay null; otherwise the row needs at least
			// three subitems for the indexing to succeed.
			if(this.item != null){
				name = this.item.Text;
				ip = this.item.SubItems[1].Text;
				guid = this.item.SubItems[2].Text;
			}
		}
	}
}
