// Stand-in for an outside library: the localization one. Lang looks a key up in its sources for the current
// culture, then the default one; YamlLanguageSource reads "<culture name>.yaml" files with YamlDotNet.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using YamlDotNet.Serialization;

namespace Cvte.Windows.Localization
{
	public interface ILanguageSource
	{
		/// <summary>
		/// The culture's text of the key, or null where the source has none.
		/// </summary>
		string Get(CultureInfo culture, string key);
	}

	public class YamlLanguageSource : ILanguageSource
	{
		private readonly string _folder;
		private readonly Dictionary<string, Dictionary<string, string>> _texts = new Dictionary<string, Dictionary<string, string>>();

		public YamlLanguageSource(string folder)
		{
			_folder = folder;
		}

		public string Get(CultureInfo culture, string key)
		{
			if (!_texts.TryGetValue(culture.Name, out var texts))
			{
				var file = Path.Combine(_folder, culture.Name + ".yaml");
				texts = (File.Exists(file) ? new Deserializer().Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : null)
					?? new Dictionary<string, string>();
				_texts[culture.Name] = texts;
			}
			return texts.TryGetValue(key, out var text) ? text : null;
		}
	}

	public class LanguageKeyNotFoundEventArgs : EventArgs
	{
		public LanguageKeyNotFoundEventArgs(string key)
		{
			Key = key;
		}

		public string Key { get; }
	}

	public delegate string LanguageKeyNotFoundEventHandler(object sender, LanguageKeyNotFoundEventArgs args);

	public static class Lang
	{
		public static List<ILanguageSource> Sources { get; } = new List<ILanguageSource>();

		public static CultureInfo Default { get; set; }

		public static CultureInfo Current { get; set; }

		public static event LanguageKeyNotFoundEventHandler DefaultLanguageKeyNotFound;

		/// <summary>
		/// The Current culture's text, else the Default's, else what DefaultLanguageKeyNotFound returns.
		/// </summary>
		public static string Get(string key)
		{
			return Find(Current, key) ?? Find(Default, key) ?? DefaultLanguageKeyNotFound?.Invoke(null, new LanguageKeyNotFoundEventArgs(key));
		}

		private static string Find(CultureInfo culture, string key)
		{
			if (culture == null)
			{
				return null;
			}
			foreach (var source in Sources)
			{
				var text = source.Get(culture, key);
				if (text != null)
				{
					return text;
				}
			}
			return null;
		}
	}
}
