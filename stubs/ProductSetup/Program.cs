// Stand-in for the product's own installer, which can't be had here. The setup runs it as
// "ProductSetup.exe /D=C:\SILENT\<access code>"; it installs nothing and only records the install
// as the installer does: an InstallationDate value under the product's registry key, the key that
// the ProductRegKey setting names and CommonHelper.IsTechGenieInstalled reads.
using System;
using Microsoft.Win32;

namespace ProductSetup
{
    public class Program
    {
        private const string ProductRegKey = @"SOFTWARE\selriTec\TechGenie";

        public static int Main(string[] args)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ProductRegKey))
            {
                key.SetValue("InstallationDate", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            }
            Console.WriteLine("Installed with " + string.Join(" ", args));
            return 0;
        }
    }
}
