// Stand-in for an outside library: the usage-statistics event reporter. The statistics service can't be had,
// so each event is written at once as one line through System.Diagnostics.Trace.
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Cvte.Net.WebServices.EventReport
{
	public interface IEventCommonPropertiesProvider
	{
		IDictionary<string, object> BuildCommonProperties();

		IDictionary<string, object> FilterCommonProperties(IDictionary<string, object> commonProperties);
	}

	public class EventReporter
	{
		private readonly string _appKey;
		private readonly IEventCommonPropertiesProvider _provider;

		public EventReporter(string appKey, IEventCommonPropertiesProvider provider)
		{
			_appKey = appKey;
			_provider = provider;
		}

		/// <summary>
		/// Writes "event &lt;app key&gt; &lt;event key&gt;" and the filtered common properties as key=value pairs.
		/// </summary>
		public void ReportEventImmediately(string eventKey)
		{
			var properties = _provider.FilterCommonProperties(_provider.BuildCommonProperties());
			Trace.WriteLine($"event {_appKey} {eventKey} " + string.Join(" ", properties.Select(p => $"{p.Key}={p.Value}")));
		}
	}
}
