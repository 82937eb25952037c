// Stand-in for the WPF Toolkit's Calendar (assembly WPFToolkit). WPF's own Calendar came from the
// toolkit and does the same work; its default style applies, as the default style key is WPF's
// Calendar. No other toolkit type is defined: Tag.xaml.cs imports both namespaces, so a second
// CalendarDateRange or CalendarDateChangedEventArgs would be ambiguous.
namespace Microsoft.Windows.Controls
{
	/// <summary>
	/// A month calendar with date selection and blackout dates.
	/// </summary>
	public class Calendar : System.Windows.Controls.Calendar
	{
	}
}
