/*
 * Sends log lines to a syslog server over UDP and falls back to a local file when the server
 * cannot be reached. FormatLog builds a line with a priority prefix computed from facility and
 * level. WriteLog takes the server IP and port from application Settings and pings the server. If
 * the ping fails, it appends the line to SysErrors.txt; if it succeeds, it first replays and
 * deletes any buffered lines, then sends the new one. That file is the only state shared between
 * calls, so lines buffered while the server was down are resent on a later successful call.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.IO;
using System.Text;
using QuaneVia.Properties;

namespace QuaneVia
{
    /// <summary>
    /// Classe com as definições do log
    /// </summary>
    public static class LogSW
    {
        #region Constantes
        /// <summary>
        /// Folder for the fallback file; it is created on demand before each write.
        /// </summary>
        public const string LogPath = @"C:\out\SysLog\";
        #endregion

        #region Enumeradores
        /// <summary>
        /// Members are numbered by declaration order, from Kernel 0 and Cron 9 through Local0 10 to
        /// Local7 17. FormatLog multiplies this number by 8.
        /// </summary>
        public enum Facility
        {
            /// <summary>
            /// kernel messages
            /// </summary>
            Kernel,
            /// <summary>
            /// user-level messages
            /// </summary>
            User,
            /// <summary>
            /// mail system
            /// </summary>
            Mail,
            /// <summary>
            /// system daemons
            /// </summary>
            Daemon,
            /// <summary>
            /// security/authorization messages (note 1)
            /// </summary>
            Auth,
            /// <summary>
            /// messages generated internally by syslogd
            /// </summary>
            Syslog,
            /// <summary>
            /// line printer subsystem
            /// </summary>
            Lpr,
            /// <summary>
            /// network news subsystem
            /// </summary>
            News,
            /// <summary>
            /// UUCP subsystem
            /// </summary>
            UUCP,
            /// <summary>
            /// clock daemon (note 2)
            /// </summary>
            Cron,
            /// <summary>
            /// local use 0 (local0)
            /// </summary>
            Local0,
            /// <summary>
            /// local use 1 (local1)
            /// </summary>
            Local1,
            /// <summary>
            /// local use 2 (local2)
            /// </summary>
            Local2,
            /// <summary>
            /// local use 3 (local3)
            /// </summary>
            Local3,
            /// <summary>
            /// local use 4 (local4)
            /// </summary>
            Local4,
            /// <summary>
            /// local use 5 (local5)
            /// </summary>
            Local5,
            /// <summary>
            /// local use 6 (local6)
            /// </summary>
            Local6,
            /// <summary>
            /// local use 7 (local7)
            /// </summary>
            Local7
        }
        /// <summary>
        /// Levels run from 0 (Emergency) to 7 (Debug) by declaration order, so they fit below the
        /// facility multiple of 8.
        /// </summary>
        public enum Level
        {
            /// <summary>
            /// Emergency: system is unusable
            /// </summary>
            Emergency,
            /// <summary>
            /// Alert: action must be taken immediately
            /// </summary>
            Alert,
            /// <summary>
            /// Critical: critical conditions
            /// </summary>
            Critical,
            /// <summary>
            /// Error: error conditions
            /// </summary>
            Error,
            /// <summary>
            /// Warning: warning conditions
            /// </summary>
            Warning,
            /// <summary>
            /// Notice: normal but significant condition
            /// </summary>
            Notice,
            /// <summary>
            /// Informational: informational messages
            /// </summary>
            Information,
            /// <summary>
            /// Debug: debug-level messages
            /// </summary>
            Debug
        }
        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Formata o texto a ser enviado para o servidor
        /// </summary>
        /// <param name="message">Mensagem de Log</param>
        /// <returns>string formatada</returns>
        public static string FormatLog(string message, string SysTag, string IP, Facility facility, Level level)
        {
            // The priority is facility * 8 + level. For example, User (1) with Error (3) gives 11,
            // so the line reads "<11>IP SysTag message".
            int prioridade = ((int)facility * 8) + (int)level;
            return string.Format("<{0}>{1} {2} {3}", prioridade, IP, SysTag, message);
        }
        /// <summary>
        /// Escreve o texto no log
        /// </summary>        
        public static void WriteLog(string str)
        {
            // The same file serves both as the buffer for ping failures and as the fallback when
            // an error occurs.
            string arquivo = LogPath + "SysErrors.txt";

            try//Envia LOG ao servidor
            {
                // A malformed IP setting makes Parse throw, which lands in the outer catch and
                // writes the line to the file together with the exception message.
                IPEndPoint ep = new IPEndPoint(IPAddress.Parse(Settings.Default.SysLogIP), Settings.Default.SysLogPort);

                // Verifica se o servidor de log responde ao ping.
                Ping pingSender = new Ping();

                // The ping decides the path: a reply with any status other than Success buffers
                // the line locally instead of sending it.
                PingReply reply = pingSender.Send(IPAddress.Parse(Settings.Default.SysLogIP));
                pingSender.Dispose();

                if (reply != null && reply.Status != IPStatus.Success)
                {
                    if (!Directory.Exists(LogPath))
                        Directory.CreateDirectory(LogPath);

                    // Append mode keeps earlier buffered lines. The "; PING Fail;" suffix stays in
                    // the line when it is replayed later.
                    using (StreamWriter SW = new StreamWriter(arquivo, true))
                    {
                        SW.WriteLine(str + "; PING Fail;");
                    }
                }
                else
                {
                    //Verifica se existe o arquivo temporário de log, envia as linha pendente e exclui o arquivo
                    if (File.Exists(arquivo))
                    {
                        try
                        {
                            // Binds the configured port locally for the replay. If binding or
                            // sending fails, the catch leaves the file in place, so all of its
                            // lines, including any already sent, are sent again on a later call.
                            using (UdpClient udpTMP = new UdpClient(Settings.Default.SysLogPort))
                            {
                                string[] linhasLog = File.ReadAllLines(arquivo);
                                foreach (string linha in linhasLog)
                                {
                                    // Each replayed line gets " Sync:" plus the current local time
                                    // in dd/MM/yyyy HH:mm:ss format.
                                    byte[] strDadosTMP = System.Text.Encoding.UTF8.GetBytes(linha + " Sync:" + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                                    udpTMP.Send(strDadosTMP, strDadosTMP.Length, ep);
                                }
                                // The file is deleted only after every line has been sent.
                                File.Delete(arquivo);
                            }
                        }
                        catch
                        {
                            //igonra erro ao tentar usar porta que já está sendo usada;                      
                        }

                    }

                    //Envia a linha pedente.
                    using (UdpClient udp = new UdpClient(514))
                    {
                        // The new line is sent as UTF-8 after the replay, so the server receives
                        // the older lines first.
                        byte[] strDados = Encoding.UTF8.GetBytes(str);
                        udp.Send(strDados, strDados.Length, ep);
                    }
                }
            }
            catch (Exception exp)
            {
                // Any failure, whether in the ping, the settings or the send, ends here, and the
                // line is appended to the file with the exception message.
                if (!Directory.Exists(LogPath))
                    Directory.CreateDirectory(LogPath);

                //Caso o programa não consiga concluir o LOG, grava em arquivo na máquina
                using (StreamWriter SW = new StreamWriter(arquivo, true))
                {
                    SW.WriteLine(str + ";" + exp.Message + ";");
                }
            }
        }
        #endregion
    }
}
