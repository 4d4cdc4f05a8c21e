using System.Windows.Controls;

namespace NsisHelper
{
	/// <summary>
	/// The reason box, which shows its hint text while empty, and the contact box.
	/// </summary>
	public partial class EditBox : UserControl
	{
		public EditBox()
		{
			InitializeComponent();
		}
	}
}
