/*
 * Appends an exception report to a per-day text file under the user's roaming application data
 * folder, then prunes old files from that folder. Every exception is swallowed, so logging never
 * throws to the caller.
 */
using System;
using System.IO;

namespace MonitorCNG
{
    public static class LogNG
    {
        public enum LogType
        {
            GeneralError,
            CertificateError
        }

        /// <summary>
        /// Entries of one type from the same day accumulate in one file, named like
        /// Genexp-dd-MM-yyyy.txt.
        /// </summary>
        public static void Logar(Exception exp, LogType type = LogType.GeneralError)
        {
            try
            {
                //%AppData%\rendaTo Logs

                string logFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "rendaTo Logs");

                if (!Directory.Exists(logFolder))
                    Directory.CreateDirectory(logFolder);

                string log = @"[{0}]: {1}";
                log = string.Format(log, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"), exp.ToString());

                // The leading and trailing newlines leave a blank line between consecutive
                // entries.
                log = Environment.NewLine + log + Environment.NewLine;

                string filename = "";

                switch (type)
                {
                    case LogType.GeneralError:
                        filename = "Genexp-" + DateTime.Now.ToString("dd-MM-yyyy") + ".txt";
                        break;

                    case LogType.CertificateError:
                        filename = "Certexp-" + DateTime.Now.ToString("dd-MM-yyyy") + ".txt";
                        break;
                }

                File.AppendAllText(Path.Combine(logFolder, filename), log);

                // Pruning runs after every write and scans the whole folder, including the file
                // just written.
                DeleteOldLogs(logFolder);
            }
            catch (Exception)
            {
            }
        }

        private static void DeleteOldLogs(string logFolder)
        {
            try
            {
                string[] files = Directory.GetFiles(logFolder);

                if (files != null && files.Length > 0)
                {
                    foreach(string filePath in files)
                    {
                        // The per-file catch keeps one locked or vanished file from stopping the
                        // rest.
                        try
                        {
                            FileInfo fi = new FileInfo(filePath);

                            // TimeSpan.Days truncates, so a file last written 47 hours ago gives 1
                            // and stays, while one written 48 hours ago gives 2 and is deleted.
                            if (DateTime.Now.Subtract(fi.LastWriteTime).Days > 1)
                            {
                                fi.Delete();
                            }
                        }
                        catch {}
                    }
                }
            }
            catch {}
        }
    }
}
