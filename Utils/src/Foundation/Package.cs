/*
 * Keeps named binary contents under a package name, storing text as UTF-8 and images as encoded
 * bytes. Content names are unique within a package, and adding a name twice throws
 * ArgumentException from the dictionary. PackageManager indexes packages by GetName.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Foundation
{
    public class Package
    {
        private readonly string Name;
        private readonly Dictionary<string, Content> Contents = new Dictionary<string, Content>();

        public Package(string name)
        {
            Name = name;
        }

        public void AddContent(string name, byte[] data)
        {
            Contents.Add(name, new Content(name, data));
        }

        public void AddContent(string name, string text)
        {
            Contents.Add(name, new Content(name, Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>
        /// The bitmap is written as PNG, and the memory stream's buffer is stored.
        /// </summary>
        public void AddContent(string name, Bitmap bitmap)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                bitmap.Save(memory, ImageFormat.Png);
                memory.Close();
                Contents.Add(name, new Content(name, memory.GetBuffer()));
            }
        }

        public void AddContent(string name, Icon icon)
        {
            using (MemoryStream memory = new MemoryStream())
            {
                icon.Save(memory);
                memory.Close();
                Contents.Add(name, new Content(name, memory.GetBuffer()));
            }
        }

        /// <summary>
        /// A missing name gives null here, whereas GetUTF8Content throws KeyNotFoundException.
        /// </summary>
        public byte[] GetContent(string contentName)
        {
            if (Contents.ContainsKey(contentName))
                return Contents[contentName].Data;
            return null;
        }

        public string GetName()
        {
            return Name;
        }

        public string GetUTF8Content(string contentName)
        {
            return Encoding.UTF8.GetString(Contents[contentName].Data);
        }
    }
}
