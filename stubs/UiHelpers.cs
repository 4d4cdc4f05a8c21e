// Stand-in for an outside library: the UI helpers (animations and text-box hints). Only the called members.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Cvte.EasiUI.Helper
{
	public static class StoryboardProvider
	{
		/// <summary>
		/// Animates the element's TranslateTransform X to x over the duration, giving it one where it has none.
		/// </summary>
		public static void StartTranslateX(UIElement element, TimeSpan duration, double x)
		{
			if (!(element.RenderTransform is TranslateTransform transform))
			{
				element.RenderTransform = transform = new TranslateTransform();
			}
			transform.BeginAnimation(TranslateTransform.XProperty, new DoubleAnimation(x, new Duration(duration)));
		}
	}

	public static class TextBoxHelper
	{
		/// <summary>
		/// A hint text attached to a text box, to be shown while the box is empty.
		/// </summary>
		public static readonly DependencyProperty HintTextProperty =
			DependencyProperty.RegisterAttached("HintText", typeof(string), typeof(TextBoxHelper));

		public static void SetHintText(TextBox textBox, string text)
		{
			textBox.SetValue(HintTextProperty, text);
		}
	}
}
