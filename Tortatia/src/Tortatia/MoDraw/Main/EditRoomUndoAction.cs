/*
 * Undoable change to a room that tracks only the room's name. The constructor stores the name
 * before the caller's edit, and DoAction runs the edit and stores the new name only when the edit
 * reports a change. Undo and Redo write the stored name back and rebuild the room list in the main
 * form.
 */
using System;
using System.Windows.Forms;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class EditRoomUndoAction : UndoAction
    {
        private readonly Func<bool> Predicate;
        private State Before = new State();
        private State After = new State();
        private readonly Room Room;

        public static void Do(Room room, Func<bool> predicate)
        {
            UndoRedoService.Instance.DoAction(new EditRoomUndoAction(room, predicate));
        }

        /// <summary>
        /// The constructor is private, so Do is the only way in, and every instance is handed
        /// straight to UndoRedoService.
        /// </summary>
        private EditRoomUndoAction(Room room, Func<bool> predicate)
        {
            Predicate = predicate;
            Room = room;
            SaveState(Before);
        }

        private void LoadState(State state)
        {
            Room.Name = state.RoomName;
        }

        private void SaveState(State state)
        {
            state.RoomName = Room.Name;
        }

        public override bool DoAction()
        {
            if (Predicate == null) {
                return false;
            }
            // The predicate performs the rename and returns whether anything changed. On false,
            // After keeps a null name.
            var changed = Predicate();
            if (!changed) {
                return false;
            }
            SaveState(After);
            return true;
        }

        public override void Redo()
        {
            LoadState(After);
            MoDrawMain.Instance.FormMain.InitializeUIRooms();
        }

        public override void Undo()
        {
            LoadState(Before);
            MoDrawMain.Instance.FormMain.InitializeUIRooms();
        }

        class State
        {
            public string RoomName;
        }
    }
}
