// Stands in for the mail server the bench reporter sends to: an SMTP receiver on 127.0.0.1 (STARTTLS, self-made certificate) that keeps what it receives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace SmtpReceiver
{
    /// <summary>One mail as received: envelope, whether it came over TLS, and the message text.</summary>
    public class ReceivedMail
    {
        public string from;
        public List<string> to = new List<string>();
        public bool tls;
        public string data;
    }

    public class SmtpReceiver : IDisposable
    {
        readonly TcpListener listener;
        readonly X509Certificate2 cert;
        readonly X509Certificate2 trusted;
        public readonly List<ReceivedMail> mails = new List<ReceivedMail>();
        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>Listens on the port (0: a free one) of 127.0.0.1; unless told not to, trusts its own certificate for this user while it runs.</summary>
        public SmtpReceiver(bool trust = true, int port = 0)
        {
            using (var key = RSA.Create(2048))
            {
                var req = new CertificateRequest("CN=SmtpReceiver stand-in", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                var san = new SubjectAlternativeNameBuilder();
                san.AddIpAddress(IPAddress.Loopback);
                san.AddDnsName("localhost");
                req.CertificateExtensions.Add(san.Build());
                req.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
                req.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.DigitalSignature | X509KeyUsageFlags.KeyEncipherment, true));
                req.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(req.PublicKey, false));
                using (var c = req.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(1)))
                    cert = X509CertificateLoader.LoadPkcs12(c.Export(X509ContentType.Pfx), null);
            }
            if (trust) Trust(trusted = X509CertificateLoader.LoadCertificate(cert.RawData), true);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Task.Run(AcceptLoop);
        }

        async Task AcceptLoop()
        {
            while (true)
            {
                TcpClient c;
                try { c = await listener.AcceptTcpClientAsync(); } catch (Exception) { return; }
                _ = Task.Run(() => { using (c) { try { Serve(c.GetStream()); } catch (Exception) { } } });
            }
        }

        void Serve(Stream s)
        {
            bool tls = false;
            var r = new StreamReader(s, Encoding.ASCII);
            ReceivedMail mail = null;
            Action<string> say = line => { var b = Encoding.ASCII.GetBytes(line + "\r\n"); s.Write(b, 0, b.Length); s.Flush(); };
            say("220 localhost ESMTP receiver");
            string cmd;
            while ((cmd = r.ReadLine()) != null)
            {
                string verb = cmd.Split(' ')[0].ToUpperInvariant();
                if (verb == "EHLO") { say("250-localhost"); if (!tls) say("250-STARTTLS"); say("250 8BITMIME"); }
                else if (verb == "HELO" || verb == "NOOP") say("250 OK");
                else if (verb == "STARTTLS" && !tls)
                {
                    say("220 Ready to start TLS");
                    var ssl = new SslStream(s, false);
                    ssl.AuthenticateAsServer(cert, false, false);
                    s = ssl; r = new StreamReader(s, Encoding.ASCII); tls = true; mail = null;
                }
                else if (verb == "MAIL") { mail = new ReceivedMail { from = Address(cmd), tls = tls }; say("250 OK"); }
                else if (verb == "RCPT" && mail != null) { mail.to.Add(Address(cmd)); say("250 OK"); }
                else if (verb == "DATA" && mail != null && mail.to.Count > 0)
                {
                    say("354 End data with <CR><LF>.<CR><LF>");
                    var sb = new StringBuilder();
                    string line;
                    while ((line = r.ReadLine()) != null && line != ".") sb.Append(line.StartsWith(".") ? line.Substring(1) : line).Append("\r\n");
                    mail.data = sb.ToString();
                    lock (mails) mails.Add(mail);
                    mail = null;
                    say("250 OK queued");
                }
                else if (verb == "RSET") { mail = null; say("250 OK"); }
                else if (verb == "QUIT") { say("221 Bye"); return; }
                else say("502 Command not implemented");
            }
        }

        static string Address(string cmd)
        {
            int a = cmd.IndexOf('<'), b = cmd.IndexOf('>');
            return a >= 0 && b > a ? cmd.Substring(a + 1, b - a - 1) : cmd.Substring(cmd.IndexOf(':') + 1).Trim();
        }

        public void Dispose()
        {
            listener.Stop();
            if (trusted != null) Trust(trusted, false);
        }

        static void Trust(X509Certificate2 c, bool add)
        {
            using (var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                if (add) store.Add(c); else store.Remove(c);
            }
        }
    }
}
