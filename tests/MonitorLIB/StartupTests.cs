using System;
using System.IO;
using Microsoft.Win32;
using MonitorLIB;
using Xunit;

namespace Backend.Tests.MonitorLib
{
    public class StartupTests
    {
        private const string Run = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

        [Fact]
        public void UnRegister_RemovesTheRunValueAndTheShortcut()
        {
            // Startup.Register cannot run here: it creates the Windows Script Host shell by its
            // COM class id, and Mono has no COM.
            using (RegistryKey run = Registry.CurrentUser.CreateSubKey(Run))
                run.SetValue("rendaTo Monitor", "\"monitor.exe\"");
            string atalho = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), "rendaToMonitor.lnk");
            File.WriteAllText(atalho, "");

            Startup.UnRegister();
            using (RegistryKey run = Registry.CurrentUser.OpenSubKey(Run))
                Assert.Null(run.GetValue("rendaTo Monitor"));
            Assert.False(File.Exists(atalho));

            // Without the value and the shortcut, nothing is left to do and nothing fails.
            Startup.UnRegister();
        }
    }
}
