/*
 * Reports total physical memory and the processor name. On Windows NT, memory comes from
 * GlobalMemoryStatusEx; on other platforms it comes from /proc/meminfo. The processor name is
 * looked up in the registry first on every platform, and /proc/cpuinfo is read only when the
 * registry gives no string. Both /proc lookups go through FindLine, which returns the first line
 * that starts with a given prefix, or null when the file is absent.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace GalraVex
{
    public class SystemInfoUtil
    {
        [StructLayout(LayoutKind.Sequential)]
        private class MEMORYSTATUSEX
        {
            /// <summary>
            /// GlobalMemoryStatusEx requires dwLength to hold the structure's size before the call,
            /// so it is set when the object is created.
            /// </summary>
            public uint dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX));
            public uint dwMemoryLoad;
            public ulong ullTotalPhys, ullAvailPhys, ullTotalPageFile, ullAvailPageFile, ullTotalVirtual, ullAvailVirtual, ullAvailExtendedVirtual;
        }

        [DllImport("kernel32.dll")]
        private static extern bool GlobalMemoryStatusEx([In, Out] MEMORYSTATUSEX buffer);

        /// <summary>
        /// Bytes of physical memory: from kernel32 on Windows, from /proc/meminfo elsewhere; 0
        /// when neither tells.
        /// </summary>
        public static ulong GetTotalPhysicalMemory()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                MEMORYSTATUSEX ms = new MEMORYSTATUSEX();
                return GlobalMemoryStatusEx(ms) ? ms.ullTotalPhys : 0;
            }
            string line = FindLine("/proc/meminfo", "MemTotal");
            if (line == null) return 0;
            // "MemTotal:       16318480 kB"
            string[] parts = line.Split(new char[] { ' ', ':' }, StringSplitOptions.RemoveEmptyEntries);
            // parts[0] is "MemTotal" and parts[1] the number, taken as kB without checking the
            // unit: 16318480 gives 16710123520 bytes.
            return ulong.Parse(parts[1]) * 1024;
        }

        /// <summary>
        /// The processor's name: from the registry on Windows, from /proc/cpuinfo elsewhere.
        /// </summary>
        public static string GetProcessorName()
        {
            string name = Registry.GetValue(@"HKEY_LOCAL_MACHINE\HARDWARE\DESCRIPTION\System\CentralProcessor\0", "ProcessorNameString", null) as string;
            if (name == null)
            {
                string line = FindLine("/proc/cpuinfo", "model name");
                // Everything after the first ':' is kept, so "model name\t: X" gives " X", which
                // is trimmed on return.
                if (line != null) name = line.Substring(line.IndexOf(':') + 1);
            }
            return name == null ? "Unknown" : name.Trim();
        }

        private static string FindLine(string file, string start)
        {
            if (!File.Exists(file)) return null;
            foreach (string line in File.ReadAllLines(file))
            {
                // Only the first matching line is returned, which in /proc/cpuinfo is the entry of
                // the first processor listed.
                if (line.StartsWith(start)) return line;
            }
            return null;
        }
    }
}
