/*
 * Describes a user-facing message with a severity, a title and flags for popup display and
 * printing, and maps the severity to a 16x16 icon from the resources, returned as an Image or as
 * PNG bytes.
 */
using System.IO;
using Tortatia.MoDraw;

namespace MoDraw
{
	public class Message
	{
		public bool Popup { get; set; } //show as a popup when added
		public bool Printing { get; set; } //include in the printed reports

		public enum TypeEnum
		{
			Note,
			Important,
			Warning,
			Error
		}

		public TypeEnum Type { get; set; }
		public string Title { get; set; }

		//Constructors

		public Message()
		{
			// Printing defaults to true in this and the two-argument constructor; only the
			// three-argument constructor can turn it off.
			Printing = true;
		}

		public Message(TypeEnum type, string title)
		{
			Type = type;
			Title = title;
			Printing = true;
		}

		public Message(TypeEnum type, string title, bool printing)
		{
			Type = type;
			Title = title;
			Printing = printing;
		}

		public string GetTypeDescription()
		{
			return Type.ToString();
		}

        public byte[] GetImageBytes()
        {
            var stream = new System.IO.MemoryStream();
            GetImage().Save(stream, System.Drawing.Imaging.ImageFormat.Png);

            return stream.GetBuffer();
        }

	    public System.Drawing.Image GetImage()
	    {
	        return GetImage(Type);
	    }

		public static System.Drawing.Image GetImage(TypeEnum type)
        {
            switch (type)
            {
                case TypeEnum.Warning:
                    return MoDrawResources.Icons_16x16_Warning;
                case TypeEnum.Error:
                    return MoDrawResources.Icons_16x16_Error;
                case TypeEnum.Note:
                    return MoDrawResources.Icons_16x16_Note;
            }
            // Important has no case above, so it gets the Note icon, as does any other value
            // without a case.
            return MoDrawResources.Icons_16x16_Note;
        }
    }
}
