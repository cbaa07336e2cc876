/*
 * Holds an item's binary payload as a Base64 string, decoding it to bytes or an image on demand
 * and encoding new bytes into it.
 */
using System;
using System.IO;

namespace Tortatia.MoDraw.Main
{
    public class ProjectContent
    {
        public string Content;
        public string Name;
        public string RoomName;

        public byte[] GetContent()
        {
            // Throws FormatException when Content is not valid Base64.
            return Convert.FromBase64String(Content);
        }

        public System.Drawing.Image GetImage()
        {
            return System.Drawing.Image.FromStream(new MemoryStream(GetContent()));
        }

        public void SetContent(byte[] data)
        {
            Content = Convert.ToBase64String(data);
        }
    }
}
