/*
 * Holds the text and page numbers for a drawing's title block; the viewer fills it before each
 * draw and hands it on to be rendered.
 */
using System;

using Utils.Core;
using Utils.AddIns;
using Tortatia.MoClient;
using Foundation;

namespace Tortatia.MoDraw.Main
{
    public class TitleBlockInfos : BaseObject
    {
        public String Address;
        public String Client;
        public String Comment;
        public int CurrentPage;
        public String Dealer;
        public String DealerShip;
        public String ExpirationDate;
        public String ModifiedDate;
        public int PageCount;
        public String Project;
        public String Revision;
        public String Room;
        public String Title;

        public TitleBlockInfos()
        {
            // Only Room starts as an empty string; the other string fields stay null until they
            // are set.
            Room = "";
        }
    }
}
