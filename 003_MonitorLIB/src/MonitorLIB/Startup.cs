using System;
using System.IO;
using Microsoft.Win32;
using IWshRuntimeLibrary;

namespace MonitorLIB
{
    /// <summary>
    /// Classe estática que define os métodos para registrar e unregistrar o executável na inicialização do Windows
    /// </summary>
    public static class Startup
    {
        /// <summary>
        /// Utiliza a classe <see cref="Registry"/> e WshShell para registrar a aplicação na inicialização
        /// </summary>
        /// <param name="ExecutablePath">Caminho completo do executável</param>
        /// <param name="StartupPath">Caminho da pasta que contém o executável</param>
        public static void Register(string ExecutablePath, string StartupPath)
        {
            try
            {
                // OpenSubKey returns null if the Run key is missing, so the next line throws and
                // the catch skips the registry entry; the shortcut step still runs.
                using (RegistryKey oKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
                    // The path is wrapped in double quotes so a path containing spaces still
                    // launches as one command; the value name must match the one UnRegister deletes.
                    oKey.SetValue("rendaTo Monitor", '"' + ExecutablePath + '"');
            }
            catch (Exception e)
            {
            }
            // Kept as a separate try so a registry failure never prevents the shortcut, and each
            // of the two start mechanisms can succeed alone.
            try
            {
                string shortcutPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);

                Type t = Type.GetTypeFromCLSID(new Guid("72C24DD5-D70A-438B-8A42-98424B88AFB8")); //Windows Script Host Shell Object
                // Created late-bound through dynamic, so CreateShortcut is resolved at run time
                // and its result is cast to the local interface.
                dynamic shell = Activator.CreateInstance(t);
                // This file name must stay equal to the one UnRegister checks and deletes.
                string shortcutName = shortcutPath + "\\rendaToMonitor" + ".lnk";
                IWshShortcut oShortcut = (IWshShortcut)shell.CreateShortcut(shortcutName);
                oShortcut.Description = "Atalho para a inicialização do monitor de assinaturas da Garnetix. Se excluído, o monitor não será inicializado junto com o sistema operacional.";
                oShortcut.WorkingDirectory = StartupPath;
                oShortcut.TargetPath = ExecutablePath;
                oShortcut.Save();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Utiliza a classe <see cref="Registry"/> e <see cref="File"/> para remover o registro do executável junto à inicialização do Windows
        /// </summary>
        public static void UnRegister()
        {
            try
            {
                using (RegistryKey oKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
                    // DeleteValue throws when the value is absent; the catch makes repeated calls
                    // harmless.
                    oKey.DeleteValue("rendaTo Monitor");
            }
            catch (Exception e)
            {
            }
            try
            {
                string shortcutPath = Environment.GetFolderPath(Environment.SpecialFolder.Startup);
                // The shortcut is removed only if present, so unregistering twice does nothing on
                // the second call.
                if (File.Exists(Path.Combine(shortcutPath, "rendaToMonitor.lnk")))
                {
                    File.Delete(Path.Combine(shortcutPath, "rendaToMonitor.lnk"));
                }
            }
            catch (Exception e)
            {
            }
        }
    }
}
