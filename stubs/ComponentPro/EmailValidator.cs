// Stand-in for the ComponentPro e-mail validator library, which no package registry serves. It has
// only the members that Manager.EmailCleaner calls. Validate checks the address's form, resolves
// its domain with System.Net.Dns and asks that host, on SmtpPort, whether it takes mail for the
// address (HELO, MAIL FROM:<>, RCPT TO:<address>, QUIT), as mail does for a domain with no MX record.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace ComponentPro.Net
{
    public enum ValidationLevel
    {
        InvalidFormat,
        Format,
        Strong,
        Domain,
        Mailbox,
        Failed
    }

    public class EmailValidator
    {
        private const int TIMEOUT_MS = 5000;

        public int SmtpPort = 25;

        /// <summary>
        /// Safe to call from several threads at once: it keeps no state between calls.
        /// </summary>
        public ValidationLevel Validate(string address)
        {
            string[] parts = address.Split('@');
            if (parts.Length != 2 || parts[0].Length == 0 || parts[1].Length == 0 || address.Any(char.IsWhiteSpace))
                return ValidationLevel.InvalidFormat;

            IPAddress[] hosts;
            try
            {
                hosts = Dns.GetHostAddresses(parts[1]);
            }
            catch (SocketException)
            {
                return ValidationLevel.Failed;
            }
            if (hosts.Length == 0) return ValidationLevel.Failed;

            IPAddress host = hosts.FirstOrDefault(h => h.AddressFamily == AddressFamily.InterNetwork) ?? hosts[0];
            using (TcpClient client = new TcpClient(host.AddressFamily))
            {
                try
                {
                    if (!client.ConnectAsync(host, SmtpPort).Wait(TIMEOUT_MS)) return ValidationLevel.Domain;
                }
                catch (Exception e) when (e is AggregateException || e is SocketException)
                {
                    return ValidationLevel.Domain;
                }

                NetworkStream stream = client.GetStream();
                stream.ReadTimeout = TIMEOUT_MS;
                stream.WriteTimeout = TIMEOUT_MS;
                StreamReader reader = new StreamReader(stream);
                StreamWriter writer = new StreamWriter(stream) { NewLine = "\r\n", AutoFlush = true };
                try
                {
                    if (Reply(reader) != '2') return ValidationLevel.Domain;
                    foreach (string command in new[] { "HELO " + Dns.GetHostName(), "MAIL FROM:<>" })
                    {
                        writer.WriteLine(command);
                        if (Reply(reader) != '2') return ValidationLevel.Domain;
                    }
                    writer.WriteLine("RCPT TO:<" + address + ">");
                    char answer = Reply(reader);
                    writer.WriteLine("QUIT");
                    if (answer == '2') return ValidationLevel.Mailbox;
                    if (answer == '5') return ValidationLevel.Failed;
                    return ValidationLevel.Domain;
                }
                catch (IOException)
                {
                    return ValidationLevel.Domain;
                }
            }
        }

        /// <summary>
        /// Reads one reply, all its lines, and returns the first digit of its code.
        /// </summary>
        private static char Reply(StreamReader reader)
        {
            string line;
            do
            {
                line = reader.ReadLine();
                if (line == null || line.Length < 3) return '0';
            } while (line.Length > 3 && line[3] == '-');
            return line[0];
        }
    }
}
