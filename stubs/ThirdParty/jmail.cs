// Stand-in for a third-party component that no registry serves (see README).
using System;
using System.Data;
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
        public string ContentType { get; set; } public string Charset { get; set; } public string Subject { get; set; } public string Body { get; set; }
        public string From { get; set; } public string MailServerUserName { get; set; } public string MailServerPassWord { get; set; }
        public bool Logging { get; set; } public byte Priority { get; set; }
        public void AddRecipient(string email, string name, string pgpKey) { }
        public bool Send(string mailServer, bool enqueue) => false;
    }
}
