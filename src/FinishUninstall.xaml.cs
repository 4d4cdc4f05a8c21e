using Cvte.EasiNote.Customs;
using System;
using System.Windows;
using System.Windows.Controls;

namespace NsisHelper
{
	/// <summary>
	/// Last page, shown once the uninstaller has run. Its button closes the window.
	/// </summary>
	public partial class FinishUninstall : UserControl
	{
		public FinishUninstall()
		{
			InitializeComponent();
		}

		public event EventHandler Close;

		private void BtnClose_OnClick(object sender, RoutedEventArgs e)
		{
			Close?.Invoke(this, EventArgs.Empty);
		}

		public string FinishedLabel { get { return string.Format(Cvte.Windows.Localization.Lang.Get("Lang.Uninstall.Label.Finished"), CustomResourceManagerFactory.CustomInfo.DisplayText.ProductDisplayName); } }
	}
}
