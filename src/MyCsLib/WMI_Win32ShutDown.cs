/*
 * Ends the Windows session through WMI. It builds the Win32Shutdown parameters once and invokes
 * that method on each Win32_OperatingSystem instance that the class returns.
 */
using System.Management;

namespace MyCsLib
{
    /// <summary>
    /// WMI の Win32_OperatingSystem.Win32Shutdown でセッションを終了する
    /// </summary>
    public static class WMI_Win32ShutDown
    {
        /// <summary>
        /// flags: 0 ログオフ, 1 シャットダウン, 2 リブート, 8 電源オフ（強制終了は +4）
        /// </summary>
        public static void DoExitWindows(int flags)
        {
            ManagementClass mc = new ManagementClass("Win32_OperatingSystem");
            // Ending a session needs the shutdown privilege.
            mc.Scope.Options.EnablePrivileges = true;

            ManagementBaseObject inParams = mc.GetMethodParameters("Win32Shutdown");
            // Passed unchanged, so a forced reboot is 2 + 4 = 6.
            inParams["Flags"] = flags;
            inParams["Reserved"] = 0;

            foreach (ManagementObject mo in mc.GetInstances())
            {
                mo.InvokeMethod("Win32Shutdown", inParams, null);
            }
        }
    }
}
