/*
 * A composite canvas object whose children are rebuilt by OnInitSubObjects at the start of every
 * Draw, drawn inside the group's transform, and hit tested from last to first. One child at a time
 * is tracked as the selected one. Selection lookup and property dialogs are forwarded down to that
 * child, so nested groups resolve to the deepest selected object. Children get this group as
 * Parent when added, which lets their point conversions include the group's transform.
 */
using System;
using System.Collections.Generic;
using Foundation.Drawing3D;
using Utils.Core;
using Object = System.Object;

namespace Foundation.Canvas
{
    public class GroupObject2D : Object2D
    {
        /// <summary>
        /// The child chosen by the last successful child hit test or SelectObject call; null means
        /// the group itself is the selection target.
        /// </summary>
        protected Object2D SubObject;

        #region Overrides of Object2D

        /// <summary>
        /// Emptied and refilled on each Draw, so hit tests and Attach see the children produced by
        /// the most recent draw.
        /// </summary>
        protected Utils.Core.GenericCollection<Object2D> SubObjects = new Utils.Core.GenericCollection<Object2D>();

        public override bool IsSelected
        {
            set
            {
                base.IsSelected = value;
                // Deselecting the group clears every child's flag as well; selecting it leaves the
                // children untouched.
                if (!value)
                {
                    foreach (var Object2D in SubObjects)
                    {
                        Object2D.IsSelected = false;
                    }
                }
            }

            get
            {
                return base.IsSelected;
            }


        }

        public override bool Attach(LinkedPoint Point, float X, float Y)
        {
            foreach (var Object2D in SubObjects)
            {
                if (Object2D.Attach(Point, X, Y))
                {
                    return true;
                }
            }
            // No child took the point, so it is reset to a free point at the given coordinates and
            // false is returned.
            Point.Create(X, Y);
            return false;
        }

        public override void Draw(IGraphics2D G)
        {
            // Children are recreated before anything is drawn; children added anywhere other than
            // OnInitSubObjects are dropped here.
            SubObjects.Clear();
            OnInitSubObjects();
            G.Save();
            base.Draw(G);
            if (IsVisible)
            {
                // Children draw under the group's matrix; each child's own Draw then applies its
                // own matrix on top.
                G.Save();
                G.MultipleMatrix(Matrix);
                foreach (var Object2D in SubObjects)
                {
                    Object2D.Draw(G);
                }
                DrawSelected(G, 0, 0);
                G.Restore();
            }
            G.Restore();
        }

        #endregion

        public System.Drawing.RectangleF GetBounds()
        {
            // Measures the group by drawing it into a bounds-collecting surface, which also
            // rebuilds the children.
            var Drawer = new BoundsGraphics2D(true);
            Draw(Drawer);
            return Drawer.GetBounds();
        }

        public override Object2D GetSelectedObject()
        {
            if (SubObject != null)
            {
                // Recurses, so a selected child that is itself a group hands back its own selected
                // child.
                return SubObject.GetSelectedObject();
            }
            return this;
        }

        public override bool HitTest(float X, float Y, System.Windows.Forms.MouseButtons Buttons)
        {
            if (HitTestSubObjects(X, Y, Buttons))
            {
                return true;
            }

            // No child was hit, so the previous child selection is dropped before the group tests
            // its own rectangle.
            UnSelect();

            return base.HitTest(X, Y, Buttons);
        }

        public void SelectObject(Object2D Object2D)
        {

            // Re-selecting the current child only reasserts its flag; passing null when nothing is
            // selected does nothing.
            if (SubObject == Object2D)
            {
                if (SubObject != null)
                {
                    SubObject.IsSelected = true;
                }
return;
            }

            if (SubObject != null)
            {
                SubObject.IsSelected = false;
            }

            SubObject = Object2D;
            if (SubObject != null)
            {
                SubObject.IsSelected = true;
            }
        }

        public void SetSubObjectInvisible()
        {
            if (SubObject != null)
            {
                SubObject.IsVisible = false;
            }
        }

        public override System.Windows.Forms.DialogResult ShowProperties()
        {
            if (SubObject != null)
            {
                return SubObject.ShowProperties();
            }
            else
            {
                return base.ShowProperties();
            }
        }
        #region Private

        protected void AddObject(Object2D anObject)
        {
            if (anObject != null)
            {
                // Setting Parent makes the child's GetMatrix, GetPoint and GetAbsolutePoint
                // include this group's transform.
                anObject.Parent = this;
                SubObjects.Add(anObject);
            }
        }

        protected void AddObjects(IEnumerable<Object2D> Objs)
        {
            foreach (var Obj in Objs)
            {
                AddObject(Obj);
            }
        }

        protected bool HitTestSubObjects(float X, float Y, System.Windows.Forms.MouseButtons Buttons)
        {
            var ReverseSubObjects = new Utils.Core.GenericCollection<Object2D>();
            ReverseSubObjects.AddRange(SubObjects);
            // Reversed so the child drawn last, which lies on top, gets the first chance at the
            // hit.
            ReverseSubObjects.Reverse();
            foreach (var Object2D in ReverseSubObjects)
            {
                if (Object2D.HitTest(X, Y, Buttons))
                {
                    SelectObject(Object2D);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Override point where subclasses add their children with AddObject or AddObjects; it runs
        /// once per Draw.
        /// </summary>
        protected virtual void OnInitSubObjects()
        {
        }
        protected void UnSelect()
        {
            if (SubObject != null)
            {
                SubObject.IsSelected = false;
                SubObject = null;
            }
        }

        #endregion
    }
}
