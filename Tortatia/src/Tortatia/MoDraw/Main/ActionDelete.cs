/*
 * Undoable removal of one object from the project's current room. DoAction hides an Item2D,
 * records whether the room held the object, removes it and redraws. Undo reverses each of these
 * steps from what DoAction stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using Foundation.Canvas;

using Utils.Core;

using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Main
{
    public class ActionDelete : UndoAction
    {
        /// <summary>
        /// Set only when a non-reference system that has references is deleted; Undo sets IsRef
        /// back to true on it.
        /// </summary>
        SystemRef OldRef;
        private readonly Object2D Item;
        /// <summary>
        /// True when the room held the item before removal, so Undo re-adds only an object that was
        /// actually removed.
        /// </summary>
        bool ToAdd;

        public ActionDelete(Object2D item)
        {
            Item = item;
        }

        public override bool DoAction()
        {
            // on supprime la refernce locale
            if (GenericService.IsObjectIsOrInherits(Item, typeof(SystemRef)))
                if (!((SystemRef)Item).IsRef && ((SystemRef)Item).References(false).Count > 0)
                {
                    // si on supprime un système et s'il contient une reference -> au suivant ...
                    OldRef = ((SystemRef)Item).References(false).First;
                    OldRef.IsRef = false;
                }
            Item2D item2d = Item as Item2D;
            if (item2d != null)
                item2d.IsVisible = false;

            // Must be read before the Remove below, or it would always be false.
            ToAdd = MoDrawMain.Instance.Project.CurrentRoom.Contains(Item);

            // ... et on le supprime proprement dit
            MoDrawMain.Instance.Project.CurrentRoom.Remove(Item);

            MoDrawMain.Instance.Redraw();             
            return true;
        }

        public override void Undo()
        {
            if (OldRef != null)
                OldRef.IsRef = true; // On remet la reference

            Item2D item2d = Item as Item2D;
            if (item2d != null)
                item2d.IsVisible = true;

            if (ToAdd)
                MoDrawMain.Instance.Project.CurrentRoom.Add(Item);
            MoDrawMain.Instance.Redraw();
        }
    }
}
