/*
 * Rebuilds the current room's outline from a numeric template ID. CreateRoom dispatches on the ID
 * to one builder. Each builder clears the walls, doors, windows, columns and furniture, adds walls
 * through AddWall, sets Closed and Show, then calls Redraw and ZoomFitAll. Rectangle, LShaped and
 * UShaped are closed and receive one default Door. Bottom, Top, TRCorner, TLCorner and LTRAlcove
 * stay open with no door. Empty and Custom leave no walls. Unknown IDs only show a message and
 * leave the room untouched.
 */
using Foundation;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Tortatia.MoDraw.Main
{
    public class RoomTemplate
    {
        /// <summary>
        /// Template IDs run from 0 to 9 and are matched in the switch below. Any other value
        /// reaches CreateRoomUnknown.
        /// </summary>
        public const int Empty = 0;
        public const int Custom = 1;
        public const int Rectangle = 2;
        public const int LShaped = 3;
        public const int UShaped = 4;
        public const int TRCorner = 5;
        public const int TLCorner = 6;
        public const int LTRAlcove = 7;
        public const int Top = 8;
        public const int Bottom = 9;

        /// <summary>
        /// Each branch replaces the current room's contents rather than adding to them, so calling
        /// this discards whatever the room held.
        /// </summary>
        public static void CreateRoom(int TemplateID)
        {
            switch (TemplateID)
            {
                case Empty:
                    CreateRoomEmpty();
                    break;

                case Custom:
                    CreateRoomCustom();
                    break;

                case Rectangle:
                    CreateRoomRectangle();
                    break;

                case LShaped:
                    CreateRoomLShaped();
                    break;

                case UShaped:
                    CreateRoomUShaped();
                    break;

                case TRCorner:
                    CreateRoomTRCorner();
                    break;

                case LTRAlcove:
                    CreateRoomLTRAlcove();
                    break;

                case TLCorner:
                    CreateRoomTLCorner();
                    break;

                case Top:
                    CreateRoomTop();
                    break;

                case Bottom:
                    CreateRoomBottom();
                    break;

                default:
                    CreateRoomUnknown();
                    break;
            }
        }

        /// <summary>
        /// Leaves a single open wall with offset (400, 0).
        /// </summary>
        private static void CreateRoomBottom()
        {
            MoDrawMain.Instance.Project.CurrentRoom.Walls.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Closed = false;
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(400, 0);
            MoDrawMain.Instance.Project.CurrentRoom.Show = true;
            MoDrawMain.Instance.Project.CurrentRoom.Doors.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Windows.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Columns.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Furnitures.Clear();

            MoDrawMain.Instance.Redraw();
            MoDrawMain.Instance.ZoomFitAll();
        }

        /// <summary>
        /// Produces exactly the same state as CreateRoomEmpty, an open room with no walls and no
        /// contents. Only the order of the Clear calls differs.
        /// </summary>
        private static void CreateRoomCustom()
        {
            MoDrawMain.Instance.Project.CurrentRoom.Walls.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Closed = false;
            MoDrawMain.Instance.Project.CurrentRoom.Show = true;
            MoDrawMain.Instance.Project.CurrentRoom.Doors.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Columns.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Furnitures.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Windows.Clear();

            MoDrawMain.Instance.Redraw();
            MoDrawMain.Instance.ZoomFitAll();
        }

        /// <summary>
        /// An open, visible room with no walls, doors, windows, columns or furniture.
        /// </summary>
        private static void CreateRoomEmpty()
        {
            MoDrawMain.Instance.Project.CurrentRoom.Walls.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Closed = false;
            MoDrawMain.Instance.Project.CurrentRoom.Show = true;
            MoDrawMain.Instance.Project.CurrentRoom.Doors.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Furnitures.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Columns.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Windows.Clear();

            MoDrawMain.Instance.Redraw();
            MoDrawMain.Instance.ZoomFitAll();
        }

        /// <summary>
        /// Read as successive x, y offsets from (0,0), the six walls visit (400,0), (400,100),
        /// (100,100), (100,200), (0,200) and back to (0,0). That is a 400 by 200 box with a 300 by
        /// 100 corner cut away, and the offsets sum to (0,0), so the outline closes.
        /// </summary>
        private static void CreateRoomLShaped()
        {
            MoDrawMain.Instance.Project.CurrentRoom.Walls.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(400, 0);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(0, 100);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(-300, 0);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(0, 100);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(-100, 0);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(0, -200);
            // Closed is set only after all six walls are added, and the door list is cleared
            // before the single default Door is added, so exactly one door remains.
            MoDrawMain.Instance.Project.CurrentRoom.Closed = true;
            MoDrawMain.Instance.Project.CurrentRoom.Show = true;
            MoDrawMain.Instance.Project.CurrentRoom.Doors.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Windows.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Doors.Add(new Door());
            MoDrawMain.Instance.Project.CurrentRoom.Columns.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Furnitures.Clear();

            MoDrawMain.Instance.Redraw();
            MoDrawMain.Instance.ZoomFitAll();
        }

        /// <summary>
        /// Three walls, (0,200), (-400,0) and (0,-200). Taken as offsets, these are three sides of
        /// a 400 by 200 rectangle, with the side that would run (400,0) left out, so the room stays
        /// open.
        /// </summary>
        private static void CreateRoomLTRAlcove()
        {
            MoDrawMain.Instance.Project.CurrentRoom.Walls.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Closed = false;
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(0, 200);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(-400, 0);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(0, -200);
            MoDrawMain.Instance.Project.CurrentRoom.Show = true;
            MoDrawMain.Instance.Project.CurrentRoom.Doors.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Windows.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Columns.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Furnitures.Clear();

            MoDrawMain.Instance.Redraw();
            MoDrawMain.Instance.ZoomFitAll();
        }

        /// <summary>
        /// Taken as offsets, the four walls trace a 400 by 200 rectangle and sum to (0,0), so the
        /// outline returns to its start. It is then marked Closed and given one default Door.
        /// </summary>
        private static void CreateRoomRectangle()
        {
            MoDrawMain.Instance.Project.CurrentRoom.Walls.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(400, 0);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(0, 200);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(-400, 0);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(0, -200);
            MoDrawMain.Instance.Project.CurrentRoom.Closed = true;
            MoDrawMain.Instance.Project.CurrentRoom.Show = true;
            MoDrawMain.Instance.Project.CurrentRoom.Doors.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Windows.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Doors.Add(new Door());
            MoDrawMain.Instance.Project.CurrentRoom.Columns.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Furnitures.Clear();

            MoDrawMain.Instance.Redraw();
            MoDrawMain.Instance.ZoomFitAll();
        }

        /// <summary>
        /// Two walls, (-400,0) then (0,-200), forming an open corner.
        /// </summary>
        private static void CreateRoomTLCorner()
        {
            MoDrawMain.Instance.Project.CurrentRoom.Walls.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Closed = false;
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(-400, 0);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(0, -200);
            MoDrawMain.Instance.Project.CurrentRoom.Show = true;
            MoDrawMain.Instance.Project.CurrentRoom.Doors.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Windows.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Columns.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Furnitures.Clear();

            MoDrawMain.Instance.Redraw();
            MoDrawMain.Instance.ZoomFitAll();
        }

        /// <summary>
        /// Leaves a single open wall with offset (-400, 0), the reverse direction of the Bottom
        /// template.
        /// </summary>
        private static void CreateRoomTop()
        {
            MoDrawMain.Instance.Project.CurrentRoom.Walls.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Closed = false;
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(-400, 0);
            MoDrawMain.Instance.Project.CurrentRoom.Show = true;
            MoDrawMain.Instance.Project.CurrentRoom.Doors.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Windows.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Columns.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Furnitures.Clear();

            MoDrawMain.Instance.Redraw();
            MoDrawMain.Instance.ZoomFitAll();
        }

        /// <summary>
        /// Two walls, (0,200) then (-400,0), forming an open corner.
        /// </summary>
        private static void CreateRoomTRCorner()
        {
            MoDrawMain.Instance.Project.CurrentRoom.Walls.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Closed = false;
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(0, 200);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(-400, 0);
            MoDrawMain.Instance.Project.CurrentRoom.Show = true;
            MoDrawMain.Instance.Project.CurrentRoom.Doors.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Windows.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Columns.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Furnitures.Clear();

            MoDrawMain.Instance.Redraw();
            MoDrawMain.Instance.ZoomFitAll();
        }

        /// <summary>
        /// Reached for any ID outside 0 to 9. The room is left as it was.
        /// </summary>
        private static void CreateRoomUnknown()
        {
            MessageBox.Show(Globalization.GetText("Message.RoomUnknown"));
        }

        /// <summary>
        /// Read as offsets from (0,0), the eight walls visit (400,0), (400,200), (300,200),
        /// (300,100), (100,100), (100,200), (0,200) and back to (0,0). That is a 400 by 200 box
        /// with a 200 by 100 notch cut into the middle of the side opposite the first wall.
        /// </summary>
        private static void CreateRoomUShaped()
        {
            MoDrawMain.Instance.Project.CurrentRoom.Walls.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(400, 0);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(0, 200);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(-100, 0);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(0, -100);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(-200, 0);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(0, 100);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(-100, 0);
            MoDrawMain.Instance.Project.CurrentRoom.AddWall(0, -200);
            MoDrawMain.Instance.Project.CurrentRoom.Closed = true;
            MoDrawMain.Instance.Project.CurrentRoom.Show = true;
            MoDrawMain.Instance.Project.CurrentRoom.Doors.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Windows.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Doors.Add(new Door());
            MoDrawMain.Instance.Project.CurrentRoom.Columns.Clear();
            MoDrawMain.Instance.Project.CurrentRoom.Furnitures.Clear();

            MoDrawMain.Instance.Redraw();
            MoDrawMain.Instance.ZoomFitAll();
        }
    }
}
