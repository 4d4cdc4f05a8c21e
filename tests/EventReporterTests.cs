/*
 * Reporting the uninstall-start event is expected to write one trace line holding the FridayKey
 * setting, the event id and the common properties. The test catches that line by attaching a
 * string-backed listener to the process-wide Trace output for the length of the call.
 */
using System.Configuration;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace NsisHelper.Tests
{
	public class EventReporterTests
	{
		[Fact]
		public void ReportEvent_DeliversTheKeyWithTheStatisticsKeyAndCommonProperties()
		{
			var statisticsKey = ConfigurationManager.AppSettings["FridayKey"];
			Assert.False(string.IsNullOrEmpty(statisticsKey));
			var written = new StringWriter();
			var listener = new TextWriterTraceListener(written);
			Trace.Listeners.Add(listener);
			try
			{
				EventReporter.ReportEvent(EventIdCollection.SoftwareUninstallStart);
			}
			finally
			{
				Trace.Listeners.Remove(listener);
				listener.Flush();
			}

			var line = written.ToString();
			Assert.Contains($" {statisticsKey} {EventIdCollection.SoftwareUninstallStart} ", line);
			Assert.Contains("$tid=00000000-0000-0000-0000-000000000000", line);
			Assert.Contains("$is_user=0", line);
		}
	}
}
