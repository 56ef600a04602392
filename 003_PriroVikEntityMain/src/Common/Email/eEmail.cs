/*
 * Holds mail server settings and message content. The constructor sets every text to empty, the
 * port to 587 and SSL off, so the port is the only non-empty setting on a new instance.
 */
namespace PriroVik.EntityMain.Common.Email
{
    public class eEmail
    {
        public eEmail()
        {
            EmailServer = "";
            EmailAddress = "";
            EmailPassword = "";
            EmailUserName = "";
            MailContent = "";
            SMTPPort = 587;
            UseSSL = false;
        }

        public string EmailServer { get; set; }
        public string EmailAddress { get; set; }
        public string EmailUserName { get; set; }
        public string EmailPassword { get; set; }
        public int SMTPPort { get; set; }
        public bool UseSSL { get; set; }
        public string MailContent { get; set; }
    }
}
