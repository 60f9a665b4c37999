using Daltevia.GLOBAL;
using Prism.Commands;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Daltevia.Helpers
{
    class NetworkHelper
    {
        /// <summary>
        /// Binding port 0 lets the OS pick a free port, which is released at once, so it is free
        /// only at the moment of the check. Falls back to 5030 if binding fails.
        /// </summary>
        internal static int getFreePort()
        {
            int newPort = 5030;
            try
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                newPort = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
            }
            catch (Exception)
            {
                newPort = 5030; // should not happen in normal enviroments
            }
            return newPort;
        }
        internal static string getIPAddress()
        {
            IPHostEntry entry = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress address in entry.AddressList)
            {
                // IPv6 addresses are skipped.
                if (address.AddressFamily == AddressFamily.InterNetwork)
                {
                    var ip = address.ToString();
                    if (!ip.Equals("127.0.0.1"))
                    {
                        return ip;
                    }
                }
            }
            return "127.0.0.1";
        }
        //Special for pos windows devices without network login and space or to difficult for new users 
        internal static async Task OpenPortAsync()
        {
            // The program's path comes from the working directory, so this relies on the process
            // running from its own folder.
            var currentFolder = Directory.GetCurrentDirectory();
            var programexecute = string.Format("{0}\\{1}", currentFolder, "poble.exe");
            var line1 = string.Format("netsh advfirewall firewall add rule name=\"{0}\" dir=in action=allow program=\"{1}\" enable=yes", "poble", programexecute);
            // The second rule allows inbound TCP on the hub's port.
            var line2 = string.Format("\n netsh advfirewall firewall add rule name =\"posHub\" dir =in action = allow protocol = TCP localport = {0}", VARS.HUB_PORT);

            // The relative name resolves against the same working directory that Process.Start
            // uses below.
            await File.WriteAllLinesAsync("open.cmd", new[] { line1, line2 });

            var proc = new System.Diagnostics.Process();
            proc.StartInfo.FileName = "open.cmd";
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.UseShellExecute = true;
            // With UseShellExecute, "runas" raises the elevation prompt netsh needs. Start does
            // not wait for the script to finish.
            proc.StartInfo.Verb = "runas"; // Run as administrator
            proc.Start();
        }


        /// <summary>
        /// Writes the new name to the three registry values Windows reads it from. This needs write
        /// access to HKLM. It always returns true and lets exceptions propagate.
        /// </summary>
        internal static bool SetMachineName(string newName)
        {
            // Get the LocalMachine registry key
            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine;

            // Set "ActiveComputerName" key value
            string activeComputerNamePath = @"SYSTEM\CurrentControlSet\Control\ComputerName\ActiveComputerName";
            Microsoft.Win32.RegistryKey ActiveComputerNameKey = regKey.CreateSubKey(activeComputerNamePath);
            ActiveComputerNameKey.SetValue("ComputerName", newName);
            ActiveComputerNameKey.Close();

            // Set "ComputerName" key value
            string computerNamePath = @"SYSTEM\CurrentControlSet\Control\ComputerName\ComputerName";
            Microsoft.Win32.RegistryKey ComputerNameKey = regKey.CreateSubKey(computerNamePath);
            ComputerNameKey.SetValue("ComputerName", newName);
            ComputerNameKey.Close();

            // Set "Hostname" value
            string tcpipParametersPath = @"SYSTEM\CurrentControlSet\services\Tcpip\Parameters\";
            Microsoft.Win32.RegistryKey HostnameKey = regKey.CreateSubKey(tcpipParametersPath);
            HostnameKey.SetValue("Hostname", newName);
            HostnameKey.SetValue("NV Hostname", newName);
            HostnameKey.Close();

            return true;
        }
        
    }
}
