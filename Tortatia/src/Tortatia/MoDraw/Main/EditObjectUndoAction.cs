/*
 * Undoable edit of a single canvas object, recorded by serializing the object before and after an
 * edit supplied by the caller. The constructor snapshots the object with MoDrawSerializer and, for
 * a SystemRef, stores the references returned by References(true). DoAction then runs the edit and
 * takes the after snapshots only if the edit reports a change. Undo and Redo restore the matching
 * snapshot, add or remove reference objects in the room, rebind the project, reinitialize systems
 * and redraw.
 */
using System;
using System.Linq;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public class EditObjectUndoAction : UndoAction
    {
        /// <summary>
        /// This is the edit itself: it changes Item and returns true only when something actually
        /// changed.
        /// </summary>
        private readonly Func<bool> Predicate;
        /// <summary>
        /// Captured at construction, so Undo and Redo add and remove references in the room that
        /// was current when the edit started, even if another room is shown later.
        /// </summary>
        private readonly Room Room;
        private readonly Foundation.Canvas.Object2D Item;
        private readonly byte[] BeforeData;
        private byte[] AfterData;
        /// <summary>
        /// Both arrays start empty so they are never null, including when DoAction returns before
        /// taking the after snapshot.
        /// </summary>
        private SystemRef[] BeforeOthers = Array.Empty<SystemRef>();
        private SystemRef[] AfterOthers = Array.Empty<SystemRef>();

        public EditObjectUndoAction(Foundation.Canvas.Object2D item, Func<bool> predicate)
        {
            Predicate = predicate;
            Room = MoDrawMain.Instance.Project.CurrentRoom;
            Item = item;
            BeforeOthers = GetOtherSystems(Item);
            // The before snapshot is taken here, before DoAction runs the edit, so it reflects the
            // object's original state.
            BeforeData = MoDrawSerializer.Instance.Backup(Item);
        }

        public static void Do(Foundation.Canvas.Object2D item, Func<bool> predicate)
        {
            UndoRedoService.Instance.DoAction(new EditObjectUndoAction(item, predicate));
        }

        public override bool DoAction()
        {
            if (Predicate == null) {
                return false;
            }

            // On a false result, AfterData and AfterOthers stay unset and the action reports no
            // change.
            var changed = Predicate();
            if (!changed) {
                return false;
            }

            // Systems are reinitialized before the references are read, so AfterOthers reflects
            // the state the edit produced.
            MoDrawMain.Instance.Project.InitializeSystems();
            AfterOthers = GetOtherSystems(Item);

            AfterData = MoDrawSerializer.Instance.Backup(Item);

            Foundation.Canvas.CanvasEnvironment.Redraw();
            Foundation.Canvas.CanvasEnvironment.Redraw();

            return true;
        }

        public override void Redo()
        {
            // Item is restored first, because RedoOthers reads the restored SystemTortatia from
            // it.
            MoDrawSerializer.Instance.Restore(Item, AfterData);
            RedoOthers();
            MoDrawMain.Instance.RebindProject();
            MoDrawMain.Instance.Project.InitializeSystems();

            Foundation.Canvas.CanvasEnvironment.Redraw();
            Foundation.Canvas.CanvasEnvironment.Redraw();
        }

        private void RedoOthers()
        {
            if (!(Item is SystemRef systemRef)) {
                return;
            }

            UpdateOthers(systemRef);

            // Example: with BeforeOthers {A, B} and AfterOthers {B, C}, redo adds C to the room
            // and removes A. UndoOthers does the reverse.
            var added = AfterOthers.Except(BeforeOthers).ToArray();
            var removed = BeforeOthers.Except(AfterOthers).ToArray();

            foreach (var other in added) {
                Room.Add(other);
            }

            foreach (var other in removed) {
                Room.Remove(other);
            }
        }

        public override void Undo()
        {
            MoDrawSerializer.Instance.Restore(Item, BeforeData);
            UndoOthers();
            MoDrawMain.Instance.RebindProject();
            MoDrawMain.Instance.Project.InitializeSystems();

            Foundation.Canvas.CanvasEnvironment.Redraw();
            Foundation.Canvas.CanvasEnvironment.Redraw();
        }

        private void UndoOthers()
        {
            if (!(Item is SystemRef systemRef)) {
                return;
            }

            // Every reference from either snapshot is pointed at the restored item's system and
            // reset before the room is changed.
            UpdateOthers(systemRef);

            var added = BeforeOthers.Except(AfterOthers).ToArray();
            var removed = AfterOthers.Except(BeforeOthers).ToArray();

            foreach (var other in added) {
                other.SystemTortatia = systemRef.SystemTortatia;
                Room.Add(other);
            }

            foreach (var other in removed) {
                Room.Remove(other);
            }
        }

        private void UpdateOthers(SystemRef systemRef)
        {
            var system = systemRef.SystemTortatia;
            foreach (var other in BeforeOthers.Concat(AfterOthers)) {
                other.SystemTortatia = system;
                other.ResetReference();
            }
        }

        /// <summary>
        /// Returns the references of a SystemRef. Any other object gets an empty array, so editing
        /// it touches no references.
        /// </summary>
        private SystemRef[] GetOtherSystems(Foundation.Canvas.Object2D item)
        {
            if (Item is SystemRef systemRef) {
                return systemRef.References(true).ToArray();
            }

            return Array.Empty<SystemRef>();
        }
    }
}
