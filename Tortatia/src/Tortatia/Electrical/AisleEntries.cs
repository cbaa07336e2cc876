/*
 * Builds an ordered list of aisle entries, each pairing two neighbouring rows of a mobile system,
 * and gives every entry the total aisle width of the run it belongs to. Configure empties the list
 * and the camera list and pairs consecutive carriages. If the outermost carriage at either end is
 * mobile, it adds an entry against an EmptyRow on that side. It then groups entries into runs that
 * end at a non-mobile right side and sums the Aisle widths in each run. The steps must run in that
 * order, because the end entries read the first and last paired entries and the width pass needs
 * the final order.
 */
using Tortatia.Mobile;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Electrical
{
    public class AisleEntries:List<AisleEntry>
    {
        public MobileSystem MobileSystem { get; set; }
        public List<Camera> Cameras { get; set; }

        public AisleEntries(MobileSystem system)
        {
            MobileSystem = system;
            // The entries are built right away from the rows the system holds now, so rows added
            // or changed later are not reflected until Configure is called again.
            Configure();
        }
        public void Configure()
        {
            // Reset also replaces Cameras with an empty list, so any cameras held before a
            // reconfigure are dropped.
            Reset();
            ConfigureBasicAisleEntries();
            ConfigureLeftAisleEntry();
            ConfigureRightAisleEntry();
            ConfigureAisles();
        }
        public List<Camera> GetCameras(Row row)
        {
            return Cameras.Where(camera => camera.Row == row).ToList();
        }
        public List<Camera> GetCameras(int id)
        {
            return Cameras.Where(camera => camera.CameraID == id).ToList();
        }
        public List<Carriage> GetMasterCarriages()
        {
            return MobileSystem.GetMobileCarriages().Where(carriage => carriage.IsMaster).ToList();
        }
        public Camera GetOtherCamera(Camera camera)
        {
            // Returns the first camera on the same row that is not this one, or null when the row
            // has only this camera.
            return GetCameras(camera.Row).FirstOrDefault(otherCam => otherCam != camera);
        }
        private void ConfigureAisles()
        {
            // A run starts at the first row of the system; the end entries' EmptyRow sides are not
            // in Rows, and GetAisleWidthBetween maps them to the ends of the list.
            Row firstRow = MobileSystem.Rows.FirstOrDefault();
            List<AisleEntry> entries = new List<AisleEntry>();

            foreach (AisleEntry entry in this)
            {
                entries.Add(entry);

                // A right side that is a fixed carriage or an EmptyRow closes the run. For rows
                // [F1, A40, M1, M2, A30, F2] the entries (F1,M1), (M1,M2) and (M2,F2) form one run
                // closed at F2, and all three get 40 + 30 = 70.
                if (IsMobileCarriage(entry.Right) == false)
                {
                    SetAisleWidth(entries, firstRow, entry.Right);
                    entries.Clear();
                    firstRow = entry.Right;
                }
            }

            // Closes a run still open after the last entry, measuring to the last row;
            // SetAisleWidth ignores an empty run.
            SetAisleWidth(entries, firstRow, MobileSystem.Rows.LastOrDefault());
        }
        private void ConfigureBasicAisleEntries()
        {
            List<Carriage> carriages = MobileSystem.GetCarriages();
            // Fewer than two carriages give no entries; aisles are skipped by GetCarriages, so
            // carriages on either side of an aisle are paired.
            for (int i = 0; i < carriages.Count - 1; i++)
            {
                AisleEntry aisleEntry = new AisleEntry()
                {
                    Left = carriages[i],
                    Right = carriages[i + 1],
                };
                Add(aisleEntry);
            }
        }
        private void ConfigureLeftAisleEntry()
        {
            // ElementAtOrDefault returns null on an empty list, so no end entry is added when
            // there are no pairs.
            Carriage carriage = this.ElementAtOrDefault(0)?.Left as Carriage;
            if (carriage == null)
                return;

            if (carriage.IsMobile == false)
                return;

            AisleEntry entry = new AisleEntry()
            {
                Left = new EmptyRow(),
                Right = carriage,
            };
            // Inserting at index 0 keeps the entries in left-to-right order.
            Insert(0, entry);
        }
        private void ConfigureRightAisleEntry()
        {
            Carriage carriage = this.ElementAtOrDefault(Count - 1)?.Right as Carriage;
            if (carriage == null)
                return;

            if (carriage.IsMobile == false)
                return;

            AisleEntry entry = new AisleEntry()
            {
                Left = carriage,
                Right = new EmptyRow(),
            };
            Add(entry);
        }
        private double GetAisleWidthBetween(Row firstRow, Row secondRow)
        {
            List<Row> rows = MobileSystem.Rows;
            int firstIndex = rows.IndexOf(firstRow);
            int secondIndex = rows.IndexOf(secondRow);
            // A row not found in Rows, such as an EmptyRow, gives -1. The first side then falls
            // back to 0 and the second to Count, so the range runs to that end of the list.
            // firstRow must not come after secondRow, or GetRange throws.
            firstIndex = firstIndex == -1 ? 0 : firstIndex;
            secondIndex = secondIndex == -1 ? rows.Count : secondIndex;

            // The range excludes secondRow itself and sums only Aisle rows inside it.
            return rows.GetRange(firstIndex, secondIndex - firstIndex).OfType<Aisle>().Sum(aisle => aisle.Width);
        }

        private static bool IsMobileCarriage(Row row)
        {
            return row is Carriage carriage && carriage.IsMobile;
        }
        private void Reset()
        {
            Clear();
            Cameras = new List<Camera>();
        }
        private void SetAisleWidth(IEnumerable<AisleEntry> entries, Row firstRow, Row secondRow)
        {
            if (entries.Any() == false)
                return;

            double totalWidth = GetAisleWidthBetween(firstRow, secondRow);

            foreach (AisleEntry entry in entries)
            {
                entry.AisleWidth = totalWidth;
            }
        }
    }
}
