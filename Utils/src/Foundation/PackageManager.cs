/*
 * Holds one shared registry of packages by name and reads their contents as bytes, streams, UTF-8
 * strings or images. A content name that begins with its package name, followed by a slash, can be
 * resolved from the content name alone. Images are decoded once and cached by content name. Clear
 * empties the packages but not that cache, so images already loaded stay available.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Foundation
{
    public class PackageManager
    {
        public static readonly PackageManager Instance = new PackageManager();
        private readonly Dictionary<string, Image> Images = new Dictionary<string, Image>();
        private readonly Dictionary<string, Package> Packages = new Dictionary<string, Package>();

        public void Add(Package package)
        {
            Packages.Add(package.GetName(), package);
        }

        public void Clear()
        {
            Packages.Clear();
        }

        public byte[] GetContent(string packageName, string contentName)
        {
            return GetPackage(packageName)?.GetContent(contentName);
        }

        public Stream GetContentStream(string packageName, string contentName)
        {
            var data = GetContent(packageName, contentName);
            if (data == null)
                return null;
            return new MemoryStream(data);
        }

        public string GetContentString(string packageName, string contentName)
        {
            return GetPackage(packageName).GetUTF8Content(contentName);
        }

        public string GetContentString(string contentName)
        {
            if (contentName == null) return null;
            // The text before the first slash names the package: "Pkg/Images/a.png" is looked up
            // in package "Pkg" under the full name; a name without a slash makes IndexOf return
            // -1, and Substring then throws.
            var packageName = contentName.Substring(0, contentName.IndexOf("/"));
            return GetContentString(packageName, contentName);
        }

        public Image GetImage(string contentName)
        {
            // A null name loads a fixed placeholder image instead.
            if (contentName == null)
                return GetImage("Tortatia/Resources/Unknown.png");
            var packageName = contentName.Substring(0, contentName.IndexOf("/"));
            return GetImage(packageName, contentName);
        }

        public Image GetImage(string packageName, string contentName)
        {
            // The cache key ignores the package, so two packages holding the same content name
            // share one cached image.
            if (Images.ContainsKey(contentName))
                return Images[contentName];
            var stream = Instance.GetContentStream(packageName, contentName);
            // Missing content gives null and nothing is cached, so a later call tries again.
            if(stream == null) return null;
            // The stream is left open, as Image.FromStream requires for the life of the image.
            var image = Image.FromStream(stream);
            Images.Add(contentName, image);
            return Images[contentName];
        }

        public Package GetPackage(string packageName)
        {
            if (Packages.ContainsKey(packageName))
                return Packages[packageName];
            return null;
        }
    }
}
