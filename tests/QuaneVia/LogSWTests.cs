/*
 * Checks LogSW: the layout of a syslog line, delivery over UDP to the configured server, and the
 * write to a local file when sending fails. Both WriteLog tests lock on the same object, so one
 * test holding port 514 never diverts the other's line.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using QuaneVia;
using Xunit;

namespace Backend.Tests.QuaneVia
{
    public class LogSWTests
    {
        private const string ArquivoLocal = @"C:\out\SysLog\SysErrors.txt";

        [Fact]
        public void FormatLog_PriorityIsFacilityTimesEightPlusLevel()
        {
            // The priority in angle brackets comes first, then the host address, the program name
            // and the text, separated by single spaces.
            Assert.Equal("<83>10.0.0.5 MonitorCNG falhou", LogSW.FormatLog("falhou", "MonitorCNG", "10.0.0.5", LogSW.Facility.Local0, LogSW.Level.Error));
        }

        [Fact]
        public void WriteLog_SendsToTheSyslogServer()
        {
            StandIn.Garantir();
            // A new Guid per run keeps lines left in the file by earlier runs from matching.
            string linha = LogSW.FormatLog("enviado " + Guid.NewGuid(), "Backend", "127.0.0.1", LogSW.Facility.User, LogSW.Level.Information);
            lock (typeof(LogSWTests))
                LogSW.WriteLog(linha);
            string syslog = StandIn.Esperar("syslog.txt");
            // Polls up to 100 times, 100 ms apart, so delivery may take about ten seconds.
            for (int i = 0; i < 100 && !File.ReadAllText(syslog).Contains(linha); i++)
                Thread.Sleep(100);
            Assert.Contains(linha + Environment.NewLine, File.ReadAllText(syslog));
        }

        [Fact]
        public void WriteLog_FallsBackToTheLocalFile()
        {
            StandIn.Garantir();
            string linha = "local " + Guid.NewGuid();
            lock (typeof(LogSWTests))
            {
                // With the local port 514 it sends from taken, the line goes to the local file.
                using (Socket porta514 = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
                {
                    // With address reuse off, this bind holds the port alone, so LogSW cannot send
                    // from it and writes the line locally.
                    porta514.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, false);
                    porta514.Bind(new IPEndPoint(IPAddress.Any, 514));
                    LogSW.WriteLog(linha);
                }
                string conteudo = File.ReadAllText(ArquivoLocal);
                // Deleted so the next run finds no old lines.
                File.Delete(ArquivoLocal);
                // In the local file each line is followed by a semicolon.
                Assert.Contains(linha + ";", conteudo);
            }
        }
    }
}
