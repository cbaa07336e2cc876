/*
 * Holds an email's address fields, text and attachments. Each added file or byte array becomes a
 * named attachment appended after the earlier ones.
 */
using System.Collections.Generic;
using System.IO;

namespace Tortatia.MoClient
{
    public class EmailAttachment
    {
        public byte[] Content;
        public string Filename;
    }

    public class EmailMessage
    {
        public string BCC;
        public string CC;
        public string Message;
        public string Subject;

        public string TO;

        public EmailAttachment[] Attachments = new EmailAttachment[0];

        /// <summary>
        /// The whole file is read into memory, and read errors from File.ReadAllBytes reach the
        /// caller. The name given becomes the attachment's filename, whatever the path.
        /// </summary>
        public void AddFile(string name, string filename)
        {
            AddContent(name, File.ReadAllBytes(filename));
        }

        public void AddContent(string name, byte[] content)
        {
            var att = new EmailAttachment
            {
                Filename = name,
                Content = content
            };

            // The array is copied into a list and rebuilt, so each call swaps Attachments for a
            // new array one longer, in the order added.
            var list = new List<EmailAttachment>(Attachments) {att};
            Attachments = list.ToArray();
        }
    }
}
