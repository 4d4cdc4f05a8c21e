/*
 * Control showing uninstall progress. MainWindow sets and advances its ProgressBarUninstall, and
 * UninstallingLabel fills the localized uninstalling text with the product display name.
 */
using Cvte.EasiNote.Customs;
using System.Windows.Controls;

namespace NsisHelper
{
	/// <summary>
	/// UninstallProcess.xaml 的交互逻辑
	/// </summary>
	public partial class UninstallProcess : UserControl
	{
		public UninstallProcess()
		{
			InitializeComponent();
		}

        public string UninstallingLabel { get { return string.Format(Cvte.Windows.Localization.Lang.Get("Lang.Uninstall.Label.Uninstalling"), CustomResourceManagerFactory.CustomInfo.DisplayText.ProductDisplayName); } }
	}
}
