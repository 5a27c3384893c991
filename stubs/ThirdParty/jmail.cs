// Stand-in for Dimac w3 JMail's COM interop (jmail.Message / jmail.MessageClass), which can't be had.
// It hands the message on to System.Net.Mail: SmtpClient with the application's <system.net>
// <mailSettings><smtp> (the shop's web.config drops mail into a pickup folder); only when those
// settings deliver over the network does the server given to Send name the SMTP host.
// Mono 6.8's SmtpClient reads host, port and credentials from <smtp> but not deliveryMethod or
// pickupDirectoryLocation, so those two are applied here.
using System;
using System.Net;
using System.Net.Mail;
using System.Text;
namespace jmail
{
    public interface Message
    {
        string ContentType { get; set; } string Charset { get; set; } string Subject { get; set; } string Body { get; set; }
        string From { get; set; } string MailServerUserName { get; set; } string MailServerPassWord { get; set; }
        bool Logging { get; set; } byte Priority { get; set; }
        void AddRecipient(string email, string name, string pgpKey);
        bool Send(string mailServer, bool enqueue);
    }
    public class MessageClass : Message
    {
        readonly MailAddressCollection to = new MailAddressCollection();
        public string ContentType { get; set; } = "text/plain";
        public string Charset { get; set; } = "utf-8";
        public string Subject { get; set; } public string Body { get; set; } public string From { get; set; }
        public string MailServerUserName { get; set; } public string MailServerPassWord { get; set; }
        /// <summary>When on, a failed Send is written to the trace.</summary>
        public bool Logging { get; set; }
        /// <summary>1 highest .. 5 lowest, 3 normal.</summary>
        public byte Priority { get; set; } = 3;

        public void AddRecipient(string email, string name, string pgpKey) => to.Add(new MailAddress(email, name ?? ""));

        /// <summary>Sends the message; false if it could not be sent.</summary>
        public bool Send(string mailServer, bool enqueue)
        {
            try
            {
                var enc = Encoding.GetEncoding(string.IsNullOrEmpty(Charset) ? "utf-8" : Charset);
                using (var m = new MailMessage { From = new MailAddress(From), Subject = Subject ?? "", Body = Body ?? "",
                    SubjectEncoding = enc, BodyEncoding = enc,
                    IsBodyHtml = (ContentType ?? "").StartsWith("text/html", StringComparison.OrdinalIgnoreCase),
                    Priority = Priority < 3 ? MailPriority.High : Priority > 3 ? MailPriority.Low : MailPriority.Normal })
                {
                    foreach (var a in to) m.To.Add(a);
                    var client = new SmtpClient();
                    var cfg = (System.Web.Hosting.HostingEnvironment.IsHosted
                        ? System.Web.Configuration.WebConfigurationManager.GetSection("system.net/mailSettings/smtp")
                        : System.Configuration.ConfigurationManager.GetSection("system.net/mailSettings/smtp")) as System.Net.Configuration.SmtpSection;
                    if (cfg != null && cfg.DeliveryMethod != SmtpDeliveryMethod.Network)
                    {
                        client.DeliveryMethod = cfg.DeliveryMethod;
                        string dir = cfg.SpecifiedPickupDirectory.PickupDirectoryLocation;
                        if (!string.IsNullOrEmpty(dir) && dir.StartsWith("~") && System.Web.Hosting.HostingEnvironment.IsHosted) dir = System.Web.Hosting.HostingEnvironment.MapPath(dir);
                        client.PickupDirectoryLocation = dir;
                    }
                    if (client.DeliveryMethod == SmtpDeliveryMethod.Network)
                    {
                        if (!string.IsNullOrEmpty(mailServer)) client.Host = mailServer;
                        if (!string.IsNullOrEmpty(MailServerUserName)) client.Credentials = new NetworkCredential(MailServerUserName, MailServerPassWord);
                    }
                    client.Send(m);
                }
                return true;
            }
            catch (Exception e)
            {
                if (Logging) System.Diagnostics.Trace.WriteLine("jmail: " + e.Message);
                return false;
            }
        }
    }
}
