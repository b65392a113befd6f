/*
 * Launches an external executable with the host window's handle on its command line, then takes
 * the first child window of that host as the embedded window and keeps its handle in unityHWND.
 * Every later call uses that shared handle: activation messages, resizing to fill the host, and
 * shutdown. Execute must run first, because until then the handle is zero. TerminateUnityProcess
 * deactivates the window, asks the process to close, waits up to one second, then kills it.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace BendShape
{
    public class CUnityHelper
    {
        private IntPtr unityHWND = IntPtr.Zero;
        private const int WM_ACTIVATE = 0x0006;
        private readonly IntPtr WA_ACTIVE = new IntPtr(1);
        private readonly IntPtr WA_INACTIVE = new IntPtr(0);
        private Process process;

        [DllImport("User32.dll")]
        private static extern bool MoveWindow(IntPtr handle, int x, int y, int width, int height, bool redraw);

        internal delegate int WindowEnumProc(IntPtr hwnd, IntPtr lparam);

        [DllImport("user32.dll")]
        internal static extern bool EnumChildWindows(IntPtr hwnd, WindowEnumProc func, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public IntPtr GetWindowHandle()
        {
            return unityHWND;
        }

        public IntPtr Execute(IntPtr parentWindowHandle, string exec)
        {
            try
            {
                process = new Process();
                process.StartInfo.FileName = exec;
                // The host handle goes as a 32-bit number after "-parentHWND", followed by this
                // program's whole command line.
                process.StartInfo.Arguments = "-parentHWND " + parentWindowHandle.ToInt32() + " " + System.Environment.CommandLine;
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.CreateNoWindow = true;
                process.Start();
                // Blocks until the new process's message loop is idle, so its window exists before
                // the child windows are enumerated.
                process.WaitForInputIdle();

                // The callback returns 0, so enumeration stops after the first child window of the
                // host.
                EnumChildWindows(parentWindowHandle, Unity_WindowEnum, IntPtr.Zero);

                return unityHWND;
            }
            catch (Exception e)
            {
                // On failure unityHWND keeps whatever value it already had, while zero is
                // returned.
                MessageBox.Show(e.Message + ".\nCheck Unity Exec File in " + exec);
                return IntPtr.Zero;
            }
        }

        public void Activate()
        {
            SendMessage(unityHWND, WM_ACTIVATE, WA_ACTIVE, IntPtr.Zero);
        }

        public void Deactivate()
        {
            SendMessage(unityHWND, WM_ACTIVATE, WA_INACTIVE, IntPtr.Zero);
        }

        private int Unity_WindowEnum(IntPtr hwnd, IntPtr lparam)
        {
            unityHWND = hwnd;
            Activate();
            // Zero tells EnumChildWindows to stop, so only the first child is stored and
            // activated.
            return 0;
        }

        public void ContainerResize(int width, int height)
        {
            // Places the window at the host's top-left corner with the given size, then
            // reactivates it so it keeps input focus.
            MoveWindow(unityHWND, 0, 0, width, height, true);
            Activate();
        }

        public void TerminateUnityProcess()
        {
            try
            {
                Deactivate();

                if (process != null)
                {
                    process.CloseMainWindow();
                    process.WaitForExit(1000);

                    // Kill is repeated until HasExited reports the process gone.
                    while (!process.HasExited)
                    {
                        process.Kill();
                    }
                }
            }
            catch(Exception)
            {
            }
        }
    }
}
