/*
 * Collects the uninstall reason. Each radio button calls ChangeInterfaceContent, which shows the
 * matching action button and either a banner or the edit box. The action buttons report an event,
 * post feedback and then raise StartUninstall, or open the product site and raise Cancel.
 * MainWindow subscribes to both events. The immediate-uninstall choice sends feedback with type
 * None, which leaves the request without reasons or contact.
 */
using Cvte.EasiNote.Customs;
using Cvte.EasiNote.Customs.FeatureControllers;
using Cvte.EasiUI.Helper;
using Cvte.Windows.Localization;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using NsisHelper.Feedback_;

namespace NsisHelper
{
	/// <summary>
	/// Selector.xaml 的交互逻辑
	/// </summary>
	public partial class Selector : UserControl
	{
		public Selector()
		{
			InitializeComponent();
			Loaded += Selector_Loaded;
		}
		private void Selector_Loaded(object sender, RoutedEventArgs e)
		{
			EditBox.FeedBackContent.Focus();
			// English view picks the _US image; otherwise the Chinese one is used.
			SaySorry.Source = FeatureEntryControllerFactory.OperationsFeatureEntryController.IsEnglishUninstallView
				? new BitmapImage(new Uri("Resources/UninstallImmediately_US.png", UriKind.Relative))
				: new BitmapImage(new Uri("Resources/UninstallImmediately.png", UriKind.Relative));
		}
		private void RBtnLessFunctions_OnClick(object sender, RoutedEventArgs e)
		{
			ChangeInterfaceContent(RBtnLessFunctions);
			EditBox.FeedBackContent.Focus();
		}

		private void RBtnException_OnClick(object sender, RoutedEventArgs e)
		{
			ChangeInterfaceContent(RBtnException);
		}

		private void RBtnComplexOperation_OnClick(object sender, RoutedEventArgs e)
		{
			ChangeInterfaceContent(RBtnComplexOperation);
			EditBox.FeedBackContent.Focus();
		}

		private void RBtnUninstallImmediately_OnClick(object sender, RoutedEventArgs e)
		{
			ChangeInterfaceContent(RBtnUninstallImmediately);
		}

		private void BtnCancel_OnClick(object sender, RoutedEventArgs e)
		{
			OnCancel();
		}

		private async Task<FeedbackResponse> SendFeedbackAsync()
		{
			UninstallType uninstallType;
			// IsChecked is a nullable bool, and null counts as unchecked.
			if (RBtnUninstallImmediately.IsChecked ?? false)
			{
				EventReporter.ReportEvent(EventIdCollection.SoftwareUninstallDirect);
				uninstallType = UninstallType.None;
			}
			else
			{
				EventReporter.ReportEvent(EventIdCollection.SoftwareUninstallSubmint);
				// Any option other than less-functions, including complex operation, is sent as
				// UninstallAfterException.
				uninstallType = RBtnLessFunctions.IsChecked ?? false ? UninstallType.UninstallNotFreindly : UninstallType.UninstallAfterException;
			}
			// Both text boxes are read even when EditBox is collapsed; for None the request
			// ignores them.
			return await Feedback.Send(uninstallType, EditBox.FeedBackContent.Text, EditBox.ContactWay.Text);
		}

		private async void BtnUninstall_OnClick(object sender, RoutedEventArgs e)
		{
			// Disabling first blocks a second click while feedback is awaited. Uninstall starts
			// only after the post completes.
			BtnUninstall.IsEnabled = false;
			await SendFeedbackAsync();
			OnStartUninstall();
		}

		private async void BtnCommitUninstall_OnClick(object sender, RoutedEventArgs e)
		{
			BtnCommitUninstall.IsEnabled = false;
			await SendFeedbackAsync();
			OnStartUninstall();
		}

		private void BtnUpdate_OnClick(object sender, RoutedEventArgs e)
		{
			BtnUpdate.IsEnabled = false;
			EventReporter.ReportEvent(EventIdCollection.SoftwareUninstallUpgrade);
			// Opens the product page through the shell, then raises Cancel so MainWindow closes.
			Process.Start("https://product.vendor.example/");
			OnCancel();
		}

		private void ChangeButtonVisibility(object sender)
		{
			// Less-functions and complex-operation share BtnCommitUninstall, exception shows
			// BtnUpdate, and uninstall-immediately shows BtnUninstall. The other buttons are
			// Hidden and keep their layout space.
			BtnCommitUninstall.Visibility = Equals(RBtnLessFunctions, sender) || Equals(RBtnComplexOperation, sender) ? Visibility.Visible : Visibility.Hidden;
			BtnUpdate.Visibility = Equals(RBtnException, sender) ? Visibility.Visible : Visibility.Hidden;
			BtnUninstall.Visibility = Equals(RBtnUninstallImmediately, sender) ? Visibility.Visible : Visibility.Hidden;
		}

		private void ChangeBanner(object sender)
		{
			// The edit box appears only for the two options that ask for details, with a hint
			// chosen per option. Otherwise Collapsed removes it from the layout.
			if (Equals(RBtnLessFunctions, sender) || Equals(RBtnComplexOperation, sender))
			{
				EditBox.Visibility = Visibility.Visible;
				TextBoxHelper.SetHintText(EditBox.FeedBackContent, Equals(RBtnLessFunctions, sender ) ?
					Lang.Get("Lang.Uninstall.Hint.WhatYouWant"):Lang.Get("Lang.Uninstall.Hint.ComplexOperation"));
			}
			else
			{
				EditBox.Visibility = Visibility.Collapsed;
			}

			UpdateBanner.Visibility = Equals(RBtnException, sender) ? Visibility.Visible : Visibility.Hidden;
			SaySorry.Visibility = Equals(RBtnUninstallImmediately, sender) ? Visibility.Visible : Visibility.Hidden;
		}

		private void ChangeInterfaceContent(object sender)
		{
			ChangeButtonVisibility(sender);
			ChangeBanner(sender);
		}

		//取消
		public event EventHandler Cancel;

		//开始卸载
		public event EventHandler StartUninstall;

		//取消按钮功能
		protected virtual void OnCancel()
		{
			// Invoking through ?. does nothing when no handler is attached.
			Cancel?.Invoke(this, EventArgs.Empty);
		}

		//开始卸载功能
		protected virtual void OnStartUninstall()
		{
			StartUninstall?.Invoke(this, EventArgs.Empty);
		}

        /// <summary>
        /// Each label inserts the product display name into a localized format string.
        /// </summary>
        public string UninstallImmediatelyLabel { get { return string.Format(Lang.Get("Lang.Uninstall.RBtn.UninstallImmediately"), CustomResourceManagerFactory.CustomInfo.DisplayText.ProductDisplayName); } }
		public string UninstallTipTitle { get { return string.Format(Lang.Get("Lang.Uninstall.TextBox.MakeSureToUninstall"), CustomResourceManagerFactory.CustomInfo.DisplayText.ProductDisplayName); } }
        /// <summary>
        /// A custom banner image is used when present; the packaged UpdateBanner.png is the
        /// fallback when it is null.
        /// </summary>
        public System.Windows.Media.ImageSource UpdateBannerImage { get { return CustomResourceManagerFactory.Resources.CustomImage.UninstallUpdateBanner ?? new BitmapImage(new Uri("pack://application:,,,/EasiNote.NsisHelper;component/Resources/UpdateBanner.png")); } }
	}
}
