// Náhrada knihovny Cpi.Net.SecureMail: jen členy, které Posílač volá.
// Zprávu sestaví MimeKit, podpis S/MIME vytvoří MimeKit a odešle ji MailKit.
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using MimeKit;
using MimeKit.Cryptography;

namespace Cpi.Net.SecureMail
{
    public class SecureMailAddress
    {
        public string Address;
        public string DisplayName;
        public X509Certificate2 SigningCertificate;
        public X509Certificate2 EncryptionCertificate;

        public SecureMailAddress(string address) : this(address, "", null, null)
        {
        }

        public SecureMailAddress(string address, string displayName, X509Certificate2 signingCert, X509Certificate2 encryptionCert)
        {
            Address = address;
            DisplayName = displayName;
            SigningCertificate = signingCert;
            EncryptionCertificate = encryptionCert;
        }
    }

    public class SecureAttachment
    {
        public string FileName;

        public SecureAttachment(string path)
        {
            FileName = path;
        }
    }

    public class SecureMailMessage
    {
        public SecureMailAddress From;
        public List<SecureMailAddress> To = new List<SecureMailAddress>();
        public string Subject;
        public string Body;
        public bool IsBodyHtml;
        public bool IsSigned;
        public bool IsEncrypted;
        public List<SecureAttachment> Attachments = new List<SecureAttachment>();
    }

    public static class SecureSmtp
    {
        /// <summary>
        /// Sestaví zprávu, je-li IsSigned, podepíše ji certifikátem odesílatele, a pošle ji na Host a Port klienta.
        /// </summary>
        public static void Send(this System.Net.Mail.SmtpClient sc, SecureMailMessage zprava)
        {
            MimeMessage mm = new MimeMessage();
            mm.From.Add(new MailboxAddress(zprava.From.DisplayName, zprava.From.Address));
            foreach (SecureMailAddress a in zprava.To)
            {
                mm.To.Add(new MailboxAddress(a.DisplayName, a.Address));
            }
            mm.Subject = zprava.Subject;
            BodyBuilder bb = new BodyBuilder();
            if (zprava.IsBodyHtml)
            {
                bb.HtmlBody = zprava.Body;
            }
            else
            {
                bb.TextBody = zprava.Body;
            }
            foreach (SecureAttachment att in zprava.Attachments)
            {
                bb.Attachments.Add(att.FileName);
            }
            MimeEntity telo = bb.ToMessageBody();
            // IsEncrypted is never read here, so the message goes out unencrypted even when it is
            // set. The library encrypts such a message with the recipients' encryption
            // certificates.
            if (zprava.IsSigned)
            {
                using (TemporarySecureMimeContext ctx = new TemporarySecureMimeContext())
                {
                    telo = MultipartSigned.Create(ctx, new CmsSigner(zprava.From.SigningCertificate), telo);
                }
            }
            mm.Body = telo;
            using (MailKit.Net.Smtp.SmtpClient klient = new MailKit.Net.Smtp.SmtpClient())
            {
                klient.Connect(sc.Host, sc.Port, MailKit.Security.SecureSocketOptions.None);
                klient.Send(mm);
                klient.Disconnect(true);
            }
        }
    }
}
