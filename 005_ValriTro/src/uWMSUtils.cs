/*
 * Wraps native calls from the Windows CE libraries coredll.dll and toolhelp.dll. They find a
 * running program by its module path through a process snapshot and terminate it, start a program,
 * read free disk space, and give the updater's own folder and executable name. Failed native calls
 * raise Win32Exception, while a process that is not found only yields false.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace ValriTro
{
    public static class uWMSUtils
    {
        #region const
        /// <summary>
        /// Character length of the inline name buffer in PROCESSENTRY.
        /// </summary>
        private const int MAX_PATH = 260;
        private const int TH32CS_SNAPPROCESS = 0x00000002;
        /// <summary>
        /// Combined with TH32CS_SNAPPROCESS in FindProcessPID to snapshot processes without their
        /// heap lists.
        /// </summary>
        private const int TH32CS_SNAPNOHEAPS = 0x40000000;
        private const int INVALID_HANDLE_VALUE = -1;
        private const int PROCESS_TERMINATE = 0x0001;
        #endregion

        #region dll imports
        [DllImport("toolhelp.dll", SetLastError = true)]
        private static extern IntPtr CreateToolhelp32Snapshot(uint flags, uint processID);
        [DllImport("toolhelp.dll")]
        private static extern int CloseToolhelp32Snapshot(IntPtr snapshot);
        [DllImport("toolhelp.dll")]
        private static extern int Process32First(IntPtr snapshot, ref PROCESSENTRY processEntry);
        [DllImport("toolhelp.dll")]
        private static extern int Process32Next(IntPtr snapshot, ref PROCESSENTRY processEntry);
        [DllImport("coredll.dll", SetLastError = true)]
        private static extern int GetModuleFileName(IntPtr hModule, System.Text.StringBuilder lpFilename, int nSize);
        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool TerminateProcess(IntPtr hProcess, uint ExitCode);
        [DllImport("coredll.dll", SetLastError = true)]
        private static extern IntPtr OpenProcess(int flags, bool fInherit, int PID);
        [DllImport("coredll.dll")]
        private static extern bool CloseHandle(IntPtr handle);
        [DllImport("coredll.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool GetDiskFreeSpaceEx(string lpDirectoryName,
                              out ulong lpFreeBytesAvailable,
                              out ulong lpTotalNumberOfBytes,
                              out ulong lpTotalNumberOfFreeBytes);
        #endregion

        #region Another functions

        /// <summary>
        /// Returns false when no running process has that module path; a process that exists but
        /// cannot be opened or terminated makes KillProccess throw instead.
        /// </summary>
        public static bool FindAndKillProccess(string fullpath)
        {
            IntPtr pid = FindProcessPID(fullpath);
            if (pid == System.IntPtr.Zero) return false;
            KillProccess(pid);
            return true;
        }

        #endregion

        #region Process functions
        internal static void KillProccess(IntPtr pid)
        {
            // Requests terminate access only; a zero handle means the open failed, and the last
            // Win32 error is raised.
            IntPtr hProcess = OpenProcess(PROCESS_TERMINATE, false, (int)pid);
            if (hProcess == IntPtr.Zero)
                throw new Win32Exception(Marshal.GetLastWin32Error(), "OpenProcess failed.");

            try
            {
                if (!TerminateProcess(hProcess, 0))
                    throw new Win32Exception(Marshal.GetLastWin32Error(), "TerminateProcess failed.");
            }
            finally
            {
                CloseHandle(hProcess);
            }
        }

        public static IntPtr FindProcessPID(string fullpath)
        {
            // Both sides of the comparison are lowercased, so the path match ignores case.
            fullpath = fullpath.ToLower();
            IntPtr snapshot = CreateToolhelp32Snapshot(TH32CS_SNAPPROCESS | TH32CS_SNAPNOHEAPS, 0);
            if ((int)snapshot == INVALID_HANDLE_VALUE)
                throw new Win32Exception(Marshal.GetLastWin32Error(), "CreateToolhelp32Snapshot failed.");

            try
            {
                PROCESSENTRY pe = new PROCESSENTRY();
                // dwSize must hold the structure's marshalled size before Process32First fills the
                // entry.
                pe.dwSize = (uint)Marshal.SizeOf(pe);

                StringBuilder modName = new StringBuilder(1024);
                int ret = Process32First(snapshot, ref pe);
                // Enumeration continues only while the call returns exactly 1.
                while (ret == 1)
                {
                    // The process ID is wrapped in the value passed to GetModuleFileName. That
                    // same value is returned on a match, and KillProccess passes it to OpenProcess
                    // as the PID.
                    IntPtr hModule = new IntPtr((int)pe.th32ProcessID);
                    GetModuleFileName(hModule, modName, modName.Capacity);
                    if (modName.ToString().ToLower() == fullpath)
                        return hModule;

                    ret = Process32Next(snapshot, ref pe);
                }
            }
            finally
            {
                // Also runs on the match return, so the snapshot is closed on every path.
                CloseToolhelp32Snapshot(snapshot);
            }

            return System.IntPtr.Zero;
        }

        /// <summary>
        /// Launches the file without waiting for it, disposes the Process object, and returns false
        /// instead of throwing on any failure.
        /// </summary>
        public static bool StartProccess(string fullpath)
        {
            try
            {
                Process pr = new Process();
                pr.StartInfo.FileName = fullpath;
                pr.Start();
                pr.Dispose();
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region PROCESSENTRY
        /// <summary>
        /// Managed mirror of the native process entry. The sequential layout and field order must
        /// match the native structure, and szExeFile is marshalled as an inline buffer of MAX_PATH
        /// characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct PROCESSENTRY
        {
            public uint dwSize;
            public uint cntUsage;
            public uint th32ProcessID;
            public uint th32DefaultHeapID;
            public uint th32ModuleID;
            public uint cntThreads;
            public uint th32ParentProcessID;
            public int pcPriClassBase;
            public uint dwFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
            public string szExeFile;
            public uint th32MemoryBase;
            public uint th32AccessKey;
        }
        #endregion

        #region Storage space functions
        public static Int64 GetFreeSpace(string folderName)
        {
            // Makes sure the directory ends with a backslash; for example, \Storage becomes
            // \Storage\.
            if (!folderName.EndsWith("\\"))
            {
                folderName += "\\";
            }

            ulong freeBytesAvailable;
            ulong totalNumberOfBytes;
            ulong totalNumberOfFreeBytes;

            if (GetDiskFreeSpaceEx(folderName,
                                    out freeBytesAvailable,
                                    out totalNumberOfBytes,
                                    out totalNumberOfFreeBytes))
            {
                // Returns the bytes available to the caller, not the total free bytes; a failed
                // call gives 0.
                return (Int64)freeBytesAvailable;
            }
            else
            {
                return 0;
            }
        }
        #endregion

        #region Self info
        public static String GetSelfName()
        {
            // Assembly name plus .exe; for example, an assembly named Upd gives Upd.exe, which
            // DoUpdate compares with the updated file names.
            return Assembly.GetExecutingAssembly().GetName().Name + Constants.c_ExeExt;
        }
        public static String GetLocalFolder()
        {
            // CodeBase is a URI, so it is turned into a local path before its directory is taken;
            // the appended separator lets callers concatenate file names.
            return Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath) + Path.DirectorySeparatorChar;
        }
        #endregion
    }
}
