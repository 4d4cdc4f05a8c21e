/*
 * Holds the event key strings that MainWindow and Selector pass to EventReporter.ReportEvent for
 * start, direct or feedback uninstall, upgrade click and completion.
 */
namespace NsisHelper
{
	class EventIdCollection
	{
		public static readonly string SoftwareUninstallStart = "Software_Uninstall_Start";
		//点击卸载后开始卸载
		public static readonly string SoftwareUninstallComplete = "Software_Uninstall_Complete";
		//点击卸载后卸载完成
		public static readonly string SoftwareUninstallDirect = "Software_Uninstall_Direct";
		//点击直接卸载按钮
		public static readonly string SoftwareUninstallSubmint = "Software_Uninstall_Submint";
		//点击提交反馈并卸载按钮
		public static readonly string SoftwareUninstallUpgrade = "Software_Uninstall_Upgrade";//点击我要升级按钮
		
	}
}
