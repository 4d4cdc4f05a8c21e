// Stand-in for an outside library: the product's customisation (display texts, keys, images, feature switches).
// Each value is read from the program's appSettings (App.config) under the member's own name.
using System;
using System.Configuration;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Cvte.EasiNote.Customs
{
	public static class CustomResourceManagerFactory
	{
		public static class CustomInfo
		{
			public static class DisplayText
			{
				public static string ProductDisplayName { get { return ConfigurationManager.AppSettings["ProductDisplayName"]; } }
			}

			public static class KeyConfig
			{
				public static string FridayKey { get { return ConfigurationManager.AppSettings["FridayKey"]; } }
			}
		}

		public static class Resources
		{
			public static class CustomImage
			{
				/// <summary>
				/// The custom banner's URI from the settings; null where none is set.
				/// </summary>
				public static ImageSource UninstallUpdateBanner
				{
					get
					{
						var uri = ConfigurationManager.AppSettings["UninstallUpdateBanner"];
						return string.IsNullOrEmpty(uri) ? null : new BitmapImage(new Uri(uri, UriKind.RelativeOrAbsolute));
					}
				}
			}
		}
	}
}

namespace Cvte.EasiNote.Customs.FeatureControllers
{
	public static class FeatureEntryControllerFactory
	{
		public static class OperationsFeatureEntryController
		{
			public static bool IsEnglishUninstallView { get { return bool.TryParse(ConfigurationManager.AppSettings["IsEnglishUninstallView"], out var value) && value; } }
		}
	}
}
