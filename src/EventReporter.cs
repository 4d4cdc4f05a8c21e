/*
 * Wraps one library event reporter, built once in the static constructor from the configured key
 * and a provider of fixed common properties, and sends each event immediately. Every event carries
 * the same two common properties, because FilterCommonProperties passes them through unchanged.
 */
using System;
using System.Collections.Generic;
using Cvte.Net;
using Cvte.Net.WebServices.EventReport;
using Cvte.EasiNote.Customs;

namespace NsisHelper
{
	/// <summary>
	/// 事件上报工具
	/// </summary>
	static class EventReporter
	{
		private static readonly Cvte.Net.WebServices.EventReport.EventReporter TheEventReporter;
		static EventReporter()
		{
			 TheEventReporter = new Cvte.Net.WebServices.EventReport.EventReporter(CustomResourceManagerFactory.CustomInfo.KeyConfig.FridayKey, new EmptyCommonPropertiesProvider());
		}

		/// <summary>
		/// 发送
		/// </summary>
		public static void ReportEvent(string eventKey)
		{
			TheEventReporter.ReportEventImmediately(eventKey);
		}

		private class EmptyCommonPropertiesProvider : IEventCommonPropertiesProvider
		{
			/// <summary>
			/// The same dictionary instance is returned by every BuildCommonProperties call, with
			/// ordinal key comparison.
			/// </summary>
			readonly IDictionary<string, object> CommonProperties = new Dictionary<string, object>(StringComparer.Ordinal) { { "$tid", "00000000-0000-0000-0000-000000000000" }, { "$is_user", "0" } };
			public IDictionary<string, object> BuildCommonProperties()
			{
				return CommonProperties;
			}

			public IDictionary<string, object> FilterCommonProperties(IDictionary<string, object> commonProperties)
			{
				return commonProperties;
			}
		}
	}
}
