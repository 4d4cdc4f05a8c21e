/*
 * Starts the WPF app only when at least one command-line argument is given. It loads YAML language
 * texts from the Locations folder beside the executable and picks English or Chinese by the
 * English-uninstall feature flag. It then opens MainWindow with the first argument as the path to
 * run. Language setup comes before the window because MainWindow and its controls read their texts
 * through Lang.Get.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using Cvte.Net;
using Cvte.Windows.Localization;
using Cvte.EasiNote;
using Cvte.EasiNote.Customs;
using Cvte.EasiNote.Customs.FeatureControllers;
using System.Globalization;

namespace NsisHelper
{
	/// <summary>
	/// App.xaml 的交互逻辑
	/// </summary>
	public partial class App : Application
	{
		private static void InitLanguage()
		{
			// Locations文件夹的绝对路径
			string languageDir = System.IO.Path.Combine(AppDomain.CurrentDomain.SetupInformation.ApplicationBase, "Locations");
			// 实例化语言源
			ILanguageSource yamlLanguageSource = new YamlLanguageSource(languageDir);
			// 添加语言源
			Cvte.Windows.Localization.Lang.Sources.Add(yamlLanguageSource);
			// 设置默认语言
			bool isUSVersion = FeatureEntryControllerFactory.OperationsFeatureEntryController.IsEnglishUninstallView;
			// English view sets both default and current culture to en-US; otherwise both are
			// zh-CHS.
			Cvte.Windows.Localization.Lang.Default = isUSVersion ? new CultureInfo("en-US") : new CultureInfo("zh-CHS");
			Cvte.Windows.Localization.Lang.Current = isUSVersion ? new CultureInfo("en-US") : new CultureInfo("zh-CHS");
			// When a key is not found, the requested key itself is returned as the text.
			Lang.DefaultLanguageKeyNotFound += (sender, args) =>
			{
				return args.Key;
			};
		}

		protected override void OnStartup(StartupEventArgs e)
		{
			if (!e.Args.Any())
			{
				// Environment.Exit ends the process here with code 0, so nothing below runs when
				// there are no arguments.
				Environment.Exit(0);//没有参数则直接退出
			}
			InitLanguage();
			base.OnStartup(e);
			// Show
			MainWindow view = new MainWindow(e.Args.First());
			view.Show();
		}
	}
}
