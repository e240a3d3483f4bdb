using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;

namespace VALBEZA.Framework.Tools.Common
{
    public static class CheckOneInstnaceRun
    {
        /// <summary>
        /// Show command that restores a minimized window to its normal size and position.
        /// </summary>
        private const int SwShowNormal = 1;

        [DllImport("User32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Other copies are matched by process name. Returns the first one found other than this
        /// process, or null.
        /// </summary>
        public static Process RunningInstance()
        {
            Process current = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(current.ProcessName);

            //Loop through the running processes in with the same name
            foreach (Process process in processes)
            {
                //Ignore the current process
                if (process.Id != current.Id)
                {
                    //Make sure that the process is running from the exe file.
                    if (Assembly.GetExecutingAssembly().Location.Replace("/", "\\") == process.MainModule.FileName)

                    {
                        //Return the other process instance.
                        return process;
                    }
                }
            }
            //No other instance was found, return null.
            return null;
        }

        /// <summary>
        /// The window is restored first so that a minimized window is brought forward visibly.
        /// </summary>
        public static void HandleRunningInstance(Process instance)
        {
            ShowWindowAsync(instance.MainWindowHandle, SwShowNormal);
            SetForegroundWindow(instance.MainWindowHandle);
        }
    }

   
}
