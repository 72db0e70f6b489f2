/*
 * Static helpers shared across the program: time and byte/string conversions, per-user and
 * machine-wide application-data folder paths, starting, finding and stopping processes and
 * windows, folder create/copy/delete, and small network and angle routines. Folder getters build
 * paths from Environment special folders with backslash separators. Several of them pass the path
 * through CheckFolderExist, so asking for the folder also creates it. BaseDirectory is derived
 * from the executing assembly's location and is where ConfUserViewTemplate finds its configs
 * folder. SimpleComboItem and its list type carry id and name pairs whose ToString gives the name.
 */
using System;
using System.Net.NetworkInformation;

using System.Net;
using System.Net.Sockets;

using System.Drawing.Imaging;

using System.Diagnostics;

using System.IO;

using System.Text;
using System.Threading;

using System.Xml.Serialization;

using System.Reflection;

using System.Text.RegularExpressions; // Regular Expression

using System.Linq;

using System.Collections.Generic;

namespace DorreBex
{
    public class Utils
    {
        /// <summary>
        /// Each field is zero-padded: four digits for the year and two for every other part, in
        /// year-month-day hour:minute:second order.
        /// </summary>
        public static string ConvertSystemTimeToString(SYSTEMTIME time)
        {
            string strTime = String.Format("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}:{5:00}", time.wYear, time.wMonth, time.wDay,
                        time.wHour, time.wMinute, time.wSecond);

            return strTime;
        }

        /// <summary>
        /// Same layout as ConvertSystemTimeToString, followed by a space and the milliseconds
        /// padded to three digits.
        /// </summary>
        public static string ConvertSystemTimeToStringExt(SYSTEMTIME time)
        {
            string strTime = String.Format("{0:0000}-{1:00}-{2:00} {3:00}:{4:00}:{5:00} {6:000}", time.wYear, time.wMonth, time.wDay,
                        time.wHour, time.wMinute, time.wSecond, time.wMilliseconds);

            return strTime;
        }

        /// <summary>
        /// Copies the fields of time as they stand, with no time-zone conversion; every DateTime
        /// field fits in a ushort.
        /// </summary>
        public static SYSTEMTIME ConvertDateTimeToSystemTime(DateTime time)
        {
            SYSTEMTIME tmCurrent;
            tmCurrent = new SYSTEMTIME();
            tmCurrent.wYear = (ushort)time.Year;
            tmCurrent.wMonth = (ushort)time.Month;
            tmCurrent.wDay = (ushort)time.Day;
            tmCurrent.wHour = (ushort)time.Hour;
            tmCurrent.wMinute = (ushort)time.Minute;
            tmCurrent.wSecond = (ushort)time.Second;
            tmCurrent.wMilliseconds = (ushort)time.Millisecond;
                
            return tmCurrent;
        }

        /// <summary>
        /// Decodes bytes up to the first zero byte, or the whole array if there is none, with the
        /// system default code page; e.g. bytes 65 66 0 67 give a two-character string.
        /// </summary>
        public static string ConvertByteArrayToString(byte[] array)
        {
            int len = 0;

            for (int xx = 0; xx < array.Length; xx++)
            {
                if (array[xx] == '\0') break;
                len++;
            }

            return Encoding.Default.GetString(array, 0, len);
        }

        /// <summary>
        /// Reverse of ConvertByteArrayToString, but no terminating zero byte is appended.
        /// </summary>
        public static byte[] ConvertStringToByteArray(string data)
        {
            return Encoding.Default.GetBytes(data);
        }

        /// <summary>
        /// Takes the assembly's CodeBase URI; UnescapeDataString turns escapes such as %20 back
        /// into characters before the folder part is cut off.
        /// </summary>
        public static string AssemblyDirectory
        {
            get
            {
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }

        /// <summary>
        /// Resolves to the per-user package folder, which is created on the way if absent.
        /// </summary>
        public static string ProgramDataDirectory(string surname=null)
        {
            Assembly assembly = Assembly.GetEntryAssembly();
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);

            return ProgramDataPackageWithSubNameDirectory("");
        }

        /// <summary>
        /// Per-user roaming application-data folder, a fixed company folder name and Temp, ending
        /// in a separator; created if absent.
        /// </summary>
        public static string ProgramDataBasicTempDirectory()
        {
           string tempfolder = String.Format("{0}\\{1}{2}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MelnoLio Inc", "\\Temp\\");

            CheckFolderExist(tempfolder);

            return tempfolder;
        }

        /// <summary>
        /// Same as ProgramDataBasicTempDirectory but ending in Cache.
        /// </summary>
        public static string ProgramDataBasicCacheDirectory()
        {
            string folder = String.Format("{0}\\{1}{2}", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MelnoLio Inc", "\\Cache\\");

            CheckFolderExist(folder);

            return folder;
        }
        
        public static string ProgramDataBasicDirectory()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        }

        public static string ProgramDataCommonBasicDirectory()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }
        /// <summary>
        /// Machine-wide configs folder under the Server subfolder; created if absent.
        /// </summary>
        public static string ProgramDataCommonServerConfigDirectory()
        {
            string folder = String.Format("{0}\\{1}", ProgramDataCommonServerDirectory("Server"), "\\configs\\");

            CheckFolderExist(folder);

            return folder;
        }
        /// <summary>
        /// Same, but under the folder that ProgramDataCommonServerDirectoryForProfessional builds.
        /// </summary>
        public static string ProgramDataCommonServerConfigDirectoryForProfessional()
        {
            string folder = String.Format("{0}\\{1}", ProgramDataCommonServerDirectoryForProfessional("Server"), "\\configs\\");

            CheckFolderExist(folder);

            return folder;
        }
        /// <summary>
        /// Configs folder under any named subfolder of the machine-wide product folder; created if
        /// absent.
        /// </summary>
        public static string ProgramDataCommonServerConfigDirectoryBySubName(string subname)
        {
            string folder = String.Format("{0}\\{1}", ProgramDataCommonServerDirectory(subname), "\\configs\\");

            CheckFolderExist(folder);

            return folder;
        }
        /// <summary>
        /// Builds CommonApplicationData, company folder, product folder and subname; this getter
        /// does not create the folder.
        /// </summary>
        public static string ProgramDataCommonServerDirectory(string subname = "Server")
        {
            Assembly assembly = Assembly.GetEntryAssembly();
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);

            return string.Format("{0}\\{1}\\{2}\\{3}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MelnoLio Inc", "VMS Lite", subname);
        }
        public static string ProgramDataCommonServerDirectoryForProfessional(string subname = "Server")
        {
            Assembly assembly = Assembly.GetEntryAssembly();
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);

            return string.Format("{0}\\{1}\\{2}\\{3}", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MelnoLio Inc", "VMS Professional", subname);
        }
        /// <summary>
        /// Per-user company folder, created if absent; ProgramDataPackageDirectory builds on it.
        /// </summary>
        public static string ProgramDataCompanyDirectory()
        {
            string folder = String.Format("{0}\\{1}", ProgramDataBasicDirectory(), "MelnoLio Inc");
            CheckFolderExist(folder);

            return folder;
        }

        /// <summary>
        /// Company folder plus the product subfolder; both are created if absent, since
        /// ProgramDataCompanyDirectory runs first.
        /// </summary>
        public static string ProgramDataPackageDirectory()
        {
            Assembly assembly = Assembly.GetEntryAssembly();
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);

            string folder = String.Format("{0}\\{1}", ProgramDataCompanyDirectory(), "VMS Lite" );
            CheckFolderExist(folder);

            return folder;
        }

        public static string ProgramDataPackageWithSubNameDirectory(string surname=null)
        {
            string subname = "";
            if (subname.Length > 0)
            {
                string folder = String.Format("{0}\\{1}", ProgramDataPackageDirectory(), subname);
                CheckFolderExist(folder);
                return folder;
            }
            return ProgramDataPackageDirectory();
        }

        public static string BaseDirectory
        {
            get
            {
                // Returns the parent of the assembly folder, e.g. C:\App\bin gives C:\App and
                // /app/out/bin gives /app/out.
                string assemblyPath = AssemblyDirectory;
                // If the assembly path holds no separator, LastIndexOfAny returns -1 and Substring
                // throws.
                int LastSlash = assemblyPath.LastIndexOfAny(new char[] { '\\', '/' });

                string strResult;

                strResult = assemblyPath.Substring(0, LastSlash);

                return strResult;
            }
        }

        /// <summary>
        /// Ensures the per-user company and package folders, then the snapshot, configs, avi, logs
        /// and download subfolders; folders that already exist are left as they are.
        /// </summary>
        public static void CraeteBasicDirectories()
        {
           CheckFolderExist(ProgramDataCompanyDirectory());
            CheckFolderExist(ProgramDataPackageDirectory());

            ProgramDataDirectory();

            CheckFolderExist(ProgramDataDirectory() + "\\snapshot\\");
            CheckFolderExist(ProgramDataDirectory() + "\\configs\\");
            CheckFolderExist(ProgramDataDirectory() + "\\avi\\");
            CheckFolderExist(ProgramDataDirectory() + "\\logs\\");
            CheckFolderExist(ProgramDataDirectory() + "\\download\\");
           
        }

        /// <summary>
        /// Only builds the path; CraeteBasicDirectories is what creates the logs folder.
        /// </summary>
        public static string GetLogFolder()
        {
            string logfolder = ProgramDataDirectory() + "\\logs\\";

            return logfolder;
        }

        /// <summary>
        /// Opens a web address in the desktop's browser: through the shell on Windows, through
        /// xdg-open elsewhere, where Mono's Process.Start takes an address for a file name.
        /// </summary>
        public static Process StartUrl(string url)
        {
            return Path.DirectorySeparatorChar == '\\' ? Process.Start(url) : Process.Start("xdg-open", "\"" + url + "\"");
        }

        /// <summary>
        /// Returns false when the file is missing, when Process.Start returns null or when it
        /// throws; it does not wait for the started process.
        /// </summary>
        public static bool StartProcess(string ProcessName, string Argument="")
        {
            try
            {
                if (File.Exists(ProcessName) == false)
                {
                    return false;
                }

                // Backslashes become the platform separator so the same stored path works where
                // the separator is a slash.
                Process proc = Process.Start(ProcessName.Replace('\\', Path.DirectorySeparatorChar), Argument);

                if (proc == null)
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("StartProcess : {0}", e.Message);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Like StartProcess; with WaitFlag it blocks until the process exits and returns its exit
        /// code, otherwise exitcode stays 0.
        /// </summary>
        public static bool StartProcessEx(string ProcessName, string Argument, bool WaitFlag, out int exitcode)
        {
            exitcode = 0;

            try
            {
                if (File.Exists(ProcessName) == false)
                {
                    return false;
                }

                Process proc = Process.Start(ProcessName.Replace('\\', Path.DirectorySeparatorChar), Argument);

                if (proc == null) return false;

                if (WaitFlag == true)
                {
                    proc.WaitForExit();
                    Console.WriteLine(proc.ExitCode);
                    exitcode = proc.ExitCode;
                    proc.Close();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("StartProcess : {0}", e.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Kills every process with that name, given without extension; an exception from Kill is
        /// not caught here.
        /// </summary>
        public static void KillProcess(string ProcessName)
        {
            Process[] Killclient = Process.GetProcessesByName(ProcessName);

            Console.WriteLine("ClientHost Length = {0}", Killclient.Length);

            for (int xx = 0; xx < Killclient.Length; xx++)
            {
                Killclient[xx].Kill();
            }
        }

        /// <summary>
        /// True when every bit of value is set in original, e.g. 6 within 7 is true and 6 within 5
        /// is false; value 0 is always true.
        /// </summary>
        public static bool IsBitwiseValue(int original, int value)
        {
            return (original & value) == value;
        }

        /// <summary>
        /// Local part of letters, digits, underscore, hyphen and dot; domain as dotted labels or a
        /// bracketed dotted number prefix; ending in 2 to 4 letters or 1 to 3 digits.
        /// </summary>
        public static bool IsEmail(string strEmail)
        {
            Regex regex = new Regex(@"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
            return regex.IsMatch(strEmail);
        }


        /// <summary>
        /// Empties the folder but keeps it; files or subfolders that fail to delete are skipped
        /// without a report.
        /// </summary>
        public static void EmptyFolder(string foldername)
        {
            if (Directory.Exists(foldername) == false) return;

            DirectoryInfo directory = new DirectoryInfo(foldername);
            foreach (FileInfo file in directory.GetFiles())
            {
                try
                {
                    file.Delete();
                }
                catch
                {
                }
            }

            foreach (DirectoryInfo subDirectory in directory.GetDirectories())
            {
                try
                {
                    subDirectory.Delete(true);
                }
                catch
                {
                }
            }
        }



        /// <summary>
        /// e.g. {1, 2, 3} gives "1,2,3"; null or empty gives an empty string.
        /// </summary>
        public static string ConvertIntArrayToString(int[] array)
        {
            if (array == null || array.Length == 0) return "";

            string strResult = "";
            for (int xx = 0; xx < array.Length; xx++)
            {
                if (strResult.Length > 0) strResult += ",";

                strResult += array[xx].ToString();
            }

            return strResult;
        }

        /// <summary>
        /// Inverse of ConvertIntArrayToString: "1,,3" gives {1, 0, 3}, null or empty input gives
        /// null, and a non-numeric piece throws FormatException.
        /// </summary>
        public static int[] ConvertStringToIntArray(string arrayStringValue)
        {
            if (arrayStringValue == null || arrayStringValue.Length == 0) return null;
            string[] arraystring = arrayStringValue.Split(',');

            if (arraystring == null || arraystring.Length == 0) return null;

            int[] arrayintvalue = new int[arraystring.Length];

            for (int xx = 0; xx < arraystring.Length; xx++)
            {
                if (arraystring[xx] == "") arrayintvalue[xx] = 0;
                else arrayintvalue[xx] = Convert.ToInt32(arraystring[xx]);
            }

            return arrayintvalue;
        }

        /// <summary>
        /// First IPv4 address in the DNS entry for this machine's host name, or an empty string if
        /// there is none.
        /// </summary>
        public static string LocalIPAddress()
        {
            string localIP = "";

            IPHostEntry host;

            host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    localIP = ip.ToString();
                    break;
                }
            }

            return localIP;
        }

        // process명을 찾아야 한다.

        public static IntPtr FindWindowHandle(string processname, string executefile, string path, string argument = "", int findtype=0)
        {
            // Looks for the window, and if none is found and executefile is not empty, starts path
            // plus executefile once, waits one second and looks again. findtype 0 matches by
            // process name, any other value by exact window title. Returns zero when the window is
            // still missing or the start fails.
            IntPtr hWnd = IntPtr.Zero;
            int count = 0;
            while (true)
            {

                if (findtype == 0)
                {
                    if (Process.GetProcessesByName(processname).Length != 0)
                    {
                        // Uses the main window of the first process with that name.
                        hWnd = Process.GetProcessesByName(processname)[0].MainWindowHandle;
                    }
                    // Mono gives no MainWindowHandle and finds by name only the programs it started
                    // itself: take the topmost window of the program processname.exe.
                    StringBuilder module = new StringBuilder(260);
                    IntPtr h = IntPtr.Zero;
                    // Walks top-level windows in z-order until one whose module file name, without
                    // extension, equals processname.
                    while (hWnd == IntPtr.Zero)
                    {
                        h = Win32API.FindWindowEx(IntPtr.Zero, h, null, null);
                        if (h == IntPtr.Zero) break;

                        if (Win32API.GetWindowModuleFileName(h, module, 260) > 0 && Path.GetFileNameWithoutExtension(module.ToString()) == processname)
                        {
                            hWnd = h;
                        }
                    }
                }
                else
                {
                    hWnd = Win32API.FindWindow(null, processname);
                }

                if (hWnd != IntPtr.Zero) break;

                // Stops after the second lookup: count allows only one start attempt.
                if (count > 0 || executefile.Length <= 0) break;

                if (StartProcess(path + executefile, argument) == false) return IntPtr.Zero;

                count++;

                Thread.Sleep(1000);
            }

            return hWnd;
        }

        /// <summary>
        /// Same result as CheckFolderExist, but the message of any exception is handed back through
        /// error.
        /// </summary>
        public static bool CheckFolderExistEx(string strFolder, bool bCreate, out string error)
        {
            error = "";
            try
            {
                if (!Directory.Exists(strFolder))
                {
                    if (bCreate)
                    {
                        Directory.CreateDirectory(strFolder);

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }

            return false;
        }


        /// <summary>
        /// True if the folder exists or was created; false if it is absent and bCreate is false, or
        /// if an exception occurs.
        /// </summary>
        public static bool CheckFolderExist(string strFolder, bool bCreate=true)
        {
            try
            {
                if (!Directory.Exists(strFolder))
                {
                    if (bCreate)
                    {
                        Directory.CreateDirectory(strFolder);

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Deletes the folder with all its contents first, so a true result means a new empty
        /// folder; with bCreate false it returns false after deleting.
        /// </summary>
        public static bool CheckFolderExistWithDeleteFirst(string strFolder, bool bCreate = true)
        {
            try
            {
                
                if ( Directory.Exists(strFolder) )
                {
                    Directory.Delete(strFolder, true);
                }

                if (!Directory.Exists(strFolder))
                {
                    if (bCreate)
                    {
                        Directory.CreateDirectory(strFolder);

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch
            {

            }

            return false;
        }


        /// <summary>
        /// Returns true also when the folder was already absent; false only if the delete throws.
        /// </summary>
        public static bool DeleteFolder(string strFolder)
        {
            try
            {
                if (Directory.Exists(strFolder))
                {
                    Directory.Delete(strFolder, true);
                }

                return true;
            }
            catch
            {

            }

            return false;
        }


        public static void ExitProgram(string TargetName)
        {
            // Matches by exact window title; does nothing when no window has it.
            IntPtr hWnd = Win32API.FindWindow(null, TargetName);

            if (hWnd == IntPtr.Zero) return;

            try
            {
                // Posts WM_USER_REQUESTEXIT to the first top-level window with exactly that title.
                // Returns without waiting for the message to be handled.
                Win32API.PostMessage(hWnd, LibShareMemory.WM_USER_REQUESTEXIT, 0, 0);

            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        /// <summary>
        /// Copies without overwrite, so files already present in the target are kept.
        /// </summary>
        public static void Copy(string sourceDirectory, string targetDirectory)
        {
            DirectoryInfo diSource = new DirectoryInfo(sourceDirectory);
            DirectoryInfo diTarget = new DirectoryInfo(targetDirectory);

            CopyAll(diSource, diTarget, false);
        }

        public static void CopyAll(DirectoryInfo source, DirectoryInfo target, bool overwrite = false)
        {
            // Check if the target directory exists, if not, create it.
            if (Directory.Exists(target.FullName) == false)
            {
                Directory.CreateDirectory(target.FullName);
            }

            // Copy each file into it's new directory.
            foreach (FileInfo fi in source.GetFiles())
            {

                try
                {
                   
                    Console.WriteLine(@"Copying {0}\{1}", target.FullName, fi.Name);
                    fi.CopyTo(Path.Combine(target.FullName, fi.Name), overwrite);
                }
                catch (Exception)
                {
                    // Files that cannot be copied (e.g. already existing) are skipped.
                }
                
            }

            // Copy each subdirectory using recursion.
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                // CreateSubdirectory does not fail on an existing folder, so copying merges into a
                // target tree that already exists.
                DirectoryInfo nextTargetSubDir =
                    target.CreateSubdirectory(diSourceSubDir.Name);
                CopyAll(diSourceSubDir, nextTargetSubDir, overwrite);
            }
        }

        /// <summary>
        /// Returns the text after the last backslash, e.g. "C:\a\b" gives "b"; without a backslash
        /// LastIndexOf gives -1 and the whole string is returned.
        /// </summary>
        public static string ExtractDirectoryName(string path)
        {
            int LastSlash = path.LastIndexOf("\\");

            string strResult;

            strResult = path.Substring(LastSlash + 1);

            return strResult;
        }

        /// <summary>
        /// e.g. Math.PI radians gives 180 degrees.
        /// </summary>
        public static double RadiansToDegrees(double radians)
        {
            return (radians * (180 / Math.PI));
        }


        /// <summary>
        /// e.g. 90 degrees gives Math.PI / 2 radians.
        /// </summary>
        public static double DegreesToRadians(double degrees)
        {
            return (degrees / (180 / Math.PI));
        }

        public static void WriteExceptionLog(string modulename, string filename, string functionname, string exceptionmessage)
        {
            Console.WriteLine("[EXCEPTION] {0}/{1}/{2} : {3}", modulename, filename, functionname, exceptionmessage);
        }

        /// <summary>
        /// Directory.EnumerateFileSystemEntries throws if path does not exist.
        /// </summary>
        public static bool IsDirectoryEmpty(string path)
        {
            return !Directory.EnumerateFileSystemEntries(path).Any();
        }

        /// <summary>
        /// GetProcessById throws ArgumentException for an id that is not running, which becomes
        /// false here.
        /// </summary>
        public static bool IsProcessRunning(int processid)
        {
            try
            {
                Process.GetProcessById(processid);
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Clamps value to the range, e.g. (15, 0, 10) gives 10 and (-3, 0, 10) gives 0; min is
        /// checked before max.
        /// </summary>
        public static int CheckValidRange(int value, int min, int max)
        {
            if (value < min) return min;
            else if (value > max) return max;
            return value;
        }

        /// <summary>
        /// Runs ipconfig /all, splits its output into adapter sections and takes the physical
        /// address of the first section that contains ipAddress. Returns false only when ipconfig
        /// cannot be run; when no section matches, it still returns true with macAddress null.
        /// </summary>
        public static bool GetMacAddressAndHostNameByIp(string ipAddress, out string macAddress, out string hostName)
        {
            macAddress = "";
            hostName = "";
            string ipConfigtOut;
            try
            {
                var process = new Process
                {
                    StartInfo =
                    {
                        UseShellExecute = false,
                        RedirectStandardOutput = true,
                        CreateNoWindow = true,
                        FileName = "ipconfig",
                        Arguments = "/all"
                    }
                };
                process.Start();
                ipConfigtOut = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
            catch
            {
                return false;
            }

            // Each match is a header line ending in a colon and a blank line, followed by content
            // up to the next blank line or the end of the output; x allows spacing in the pattern,
            // i ignores case and s lets the dot match line breaks.
            const string splitter = 
               @"(?xis) 
(?<Header>
     (\r|\n) [^\r]+ :  \r\n\r\n
)
(?<content>
    .+? (?= ( (\r\n\r\n)|($)) )
)";
            var matches = new List<Match>();


            foreach (Match match in Regex.Matches(ipConfigtOut, splitter))
                matches.Add(match);


                var mac = matches
                    .Select(m =>
                        new
                        {
                            containsIp = m.Value.Contains(ipAddress),
                            containsPhysicalAddress = Regex.Match(m.Value, @"(?ix)Physical \s Address").Success,
                            content = m.Value
                        }
                    )
                    .Where(x => x.containsIp && x.containsPhysicalAddress)
                    .Select(m => Regex.Match(m.content, @"(?ix)  Physical \s address [^:]+ : \s* (?<Mac>[^\s]+)").Groups["Mac"].Value)
                    .FirstOrDefault()
                ;

            macAddress = mac;
            // This is the local machine's host name, not a lookup of ipAddress.
            hostName = Dns.GetHostName();
            return true;
        }
        /// <summary>
        /// Collects the IPv4 addresses of every interface that is up and returns how many were
        /// found; ipaddresses is a new list on each call.
        /// </summary>
        public static int GetLocalNetworks(out List<string> ipaddresses)
        {
            ipaddresses = new List<string>();

            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                // Filters for network intefarces that are active.
                if (adapter.OperationalStatus == OperationalStatus.Up)
                {
                    // Filter for IPv4 addresses
                    foreach (UnicastIPAddressInformation ipInfo in adapter.GetIPProperties().UnicastAddresses)
                    {
                        if (ipInfo.Address.AddressFamily == AddressFamily.InterNetwork)
                        {

                            ipaddresses.Add(ipInfo.Address.ToString());
                        }
                    }
                }
            }
            return ipaddresses.Count();
        }

        public static DateTime UnixTimeStampToDateTime(double unixTimeStamp)
        {
            // Unix timestamp is milliseconds past epoch
            System.DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
            // The result is converted to local time, e.g. 1000 gives one second past the epoch as
            // local time.
            dtDateTime = dtDateTime.AddMilliseconds(unixTimeStamp).ToLocalTime();
            return dtDateTime;

        }
    }

    /// <summary>
    /// Item for list controls: ToString shows name, and value1 to value3 or tag carry extra data
    /// depending on which constructor was used.
    /// </summary>
    public class SimpleComboItem
    {
        public int id = 0;
        public string name = "";
        public int value1 = 0;
        public int value2 = 0;
        public int value3 = 0;
        public object tag = null;

        public SimpleComboItem(int id, string name, int value1, int value2, int value3)
        {
            this.id = id;
            this.name = name;
            this.value1 = value1;
            this.value2 = value2;
            this.value3 = value3;
        }
        /// <summary>
        /// value1 to value3 stay 0 with this constructor.
        /// </summary>
        public SimpleComboItem(int id, string name, object tag=null)
        {
            this.id = id;
            this.name = name;
            this.tag = tag;
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Read-only properties over the id and name fields, for code that reads members as
        /// properties.
        /// </summary>
        public int ID { get { return id; } }
        public string Name { get { return name; } }

    }

    /// <summary>
    /// Named list of SimpleComboItem with no members of its own.
    /// </summary>
    public class SimpleComboItemList : List<SimpleComboItem>
    {
        public SimpleComboItemList()
        {

        }
    }
}
