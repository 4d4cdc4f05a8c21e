using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Cvte.Windows.Localization;
using Xunit;

namespace NsisHelper.Tests
{
	public class LanguageFilesTests
	{
		/// <summary>
		/// Each key that the program's code asks Lang for has a text in the shipped file of the culture,
		/// read from the Locations folder beside the program as App.InitLanguage reads it.
		/// </summary>
		[Theory]
		[InlineData("en-US")]
		[InlineData("zh-CHS")]
		public void EachKeyTheCodeAsksFor_HasAText(string culture)
		{
			var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
			var source = new YamlLanguageSource(Path.Combine(baseDirectory, "Locations"));
			var keys = Directory.GetFiles(Path.Combine(baseDirectory, "..", "..", "..", "..", "src"), "*.cs", SearchOption.AllDirectories)
				.SelectMany(file => Regex.Matches(File.ReadAllText(file), "Lang\\.Get\\(\"([^\"]+)\"\\)").Cast<Match>())
				.Select(match => match.Groups[1].Value)
				.Distinct()
				.ToList();

			Assert.NotEmpty(keys);
			Assert.All(keys, key => Assert.False(string.IsNullOrEmpty(source.Get(new CultureInfo(culture), key)), key));
		}
	}
}
