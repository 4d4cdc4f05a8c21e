/*
 * Hosts the uninstall flow: Selector's events either close the window or start uninstalling.
 * Starting slides the content grid, animates the progress bar with a timer and runs the given
 * uninstaller on a worker thread. While the uninstaller runs, the bar creeps toward a cap of 80.
 * Afterwards the cap becomes 100, and the worker waits until the timer reaches it before
 * completion is reported and the grid slides on. The timer and the worker share _progressbarValue
 * and _progressbarMaxValue.
 */
using Cvte.EasiNote.Customs;
using Cvte.EasiUI.Helper;
using Cvte.Net;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;


namespace NsisHelper
{
	/// <summary>
	/// MainWindow.xaml 的交互逻辑
	/// </summary>
	public partial class MainWindow : Window
	{
		private const double ProgressbarMaximun = 100d;
		private double _progressbarValue;
		private readonly string _filePath;
		private DispatcherTimer _timer;	//用于计时的DispatcherTimer，会每过若干毫秒调用OnTimer方法一次
		private double _progressbarMaxValue ;	//表示进度条停住时的值，在卸载开头是80，在执行完卸载操作后被设为100

		public MainWindow(string filePath)
		{
			InitializeComponent();
			_filePath = filePath;

			Selector.Cancel += (s, e) => { Close(); };
			FinishUninstall.Close += (s, e) => { Close(); };
	        Selector.StartUninstall += (s, e) => { StartUninstall(); };
			RootBorder.MouseLeftButtonDown += (s, e) => { DragMove(); };
			this.Loaded += (sender, args) => EventReporter.ReportEvent(EventIdCollection.SoftwareUninstallStart);

			UninstallProcess.ProgressBarUninstall.Maximum = ProgressbarMaximun;
			_progressbarMaxValue = 80;
			_progressbarValue = 0;
		}

		/// <summary>
		/// 主标题
		/// </summary>
		public string WindowTitle
		{
			get { return string.Format(Cvte.Windows.Localization.Lang.Get("Lang.Uninstall.Title"), CustomResourceManagerFactory.CustomInfo.DisplayText.ProductDisplayName); }
		}

		private void MinimizeButton_OnClick(object sender, RoutedEventArgs e)
		{
			WindowState = WindowState.Minimized;
		}

		private void CloseButton_OnClick(object sender, RoutedEventArgs e)
		{
			Close();
		}

		//计时器调用的方法：每使进度条的当前值向最大值靠临近1（即0.05秒接近1），如果进度条值已经达到当前最大值则无事发生
		private void OnTimer(object sender, EventArgs e)
		{
			if (_progressbarValue >= _progressbarMaxValue)
			{
				return;	//进度条的大小已经达到最大值，无事发生
			}
			// At 50 ms per tick the bar reaches the cap of 80 in about 4 seconds. At 10 ms the
			// last 20 steps take about 0.2 seconds.
			UninstallProcess.ProgressBarUninstall.Value = ++_progressbarValue;
		}

		//判断进度条当前值是否已经达到了当前设定的最大值
		private bool IsProgressBarFinish()
		{
			return _progressbarValue >= _progressbarMaxValue;
		}

		/// <summary>
		/// 进行卸载操作
		/// </summary>
		private async void StartUninstall()
		{
	        StoryboardProvider.StartTranslateX(UniformGrid, TimeSpan.FromMilliseconds(300), -600);

			_timer = new DispatcherTimer() { Interval = TimeSpan.FromMilliseconds(50) };
			_timer.Tick += OnTimer;//添加如果计时器响起会调用注册方法
			_timer.Start();//进度条开始移动
			var error = await Task.Run(() =>
			{
				// A missing or empty path returns no error, so the flow goes on to the completion
				// report without running anything.
				if (string.IsNullOrEmpty(_filePath) || !File.Exists(_filePath))
				{
					return null;
				}

				try
				{
					bool created;
					// Creates and disposes the named mutex, sleeping one second each round, until
					// this process is the one that created it. This waits while another holder
					// keeps that name open.
					do
					{
						var mutex = new Mutex(false, @"EasiNote5_Uninstaller", out created);
						mutex.Dispose();
						Thread.Sleep(1000);
					}
					while (!created);

					// /S is passed as the uninstaller's argument. WaitForExit gives up after 20
					// seconds, and the flow continues either way.
					using (var process = new Process { StartInfo = new ProcessStartInfo(_filePath, "/S") })
					{
						process.Start();
						process.WaitForExit(20000);
					}
				}
				catch (Exception ex)
				{
					return ex;
				}

				Thread.Sleep(3000);//等3秒是确保直到卸载完成才让进度条走到最后
				_timer.Interval = TimeSpan.FromMilliseconds(10);//设置进度条的移动速度：0.01秒接近1
				_progressbarMaxValue = ProgressbarMaximun;
				// Polls once a second from the worker thread until the timer's ticks reach 100.
				while (!IsProgressBarFinish())
				{
					Thread.Sleep(1000);
				}
				return null;
			});

			// The uninstaller did not run: show why and close, without reporting completion.
			if (error != null)
			{
				_timer.Stop();
				MessageBox.Show(this, error.Message, WindowTitle, MessageBoxButton.OK, MessageBoxImage.Error);
				Close();
				return;
			}

			EventReporter.ReportEvent(EventIdCollection.SoftwareUninstallComplete);
			StoryboardProvider.StartTranslateX(UniformGrid, TimeSpan.FromMilliseconds(300), -1200);//UniformGrid内部输出进度会消失
		}
	}
}
