/*
 * Lets the user reorder a ListBox by dragging its items, changing the ItemsSource list directly. A
 * left press records the start point. Once the mouse passes the system drag distance, the item's
 * data object becomes the drag payload. While it hovers over other items, each DragOver moves it
 * in the list at once, so the drop only finishes the move. Reordering needs an ItemsSource that
 * implements IList.
 */
using System.Collections;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Microsoft.Xaml.Behaviors;
using System;
using System.Windows.Controls.Primitives;

namespace Tortatia.MoDraw.Wpf.Controls {
   public class DragReorderBehaviour :Behavior<ListBox> {
      protected override void OnAttached() {
         AssociatedObject.AllowDrop = true;
         AssociatedObject.PreviewMouseLeftButtonDown += PreviewMouseLeftButtonDown;
         AssociatedObject.PreviewMouseMove += PreviewMouseMove;
         AssociatedObject.DragOver += DragOver;
         AssociatedObject.Drop += Drop;
      }
      protected override void OnDetaching() {
         AssociatedObject.PreviewMouseLeftButtonDown -= PreviewMouseLeftButtonDown;
         AssociatedObject.PreviewMouseMove -= PreviewMouseMove;
         AssociatedObject.DragOver -= DragOver;
         AssociatedObject.Drop -= Drop;
      }

      private Point _StartPoint;
      /// <summary>
      /// Non-null only while a drag started by this ListBox is running; DragOver and MoveOver use
      /// it to ignore drags from elsewhere.
      /// </summary>
      private object _DraggedItem;

      private void PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
         _StartPoint = e.GetPosition(AssociatedObject);
         _DraggedItem = null;
      }

      private void PreviewMouseMove(object sender, MouseEventArgs e) {
         if(e.LeftButton != MouseButtonState.Pressed) return;
         // A drag is already running, so further moves must not start a second one.
         if(_DraggedItem != null) return;
         var p = e.GetPosition(AssociatedObject);
         if(Math.Abs(p.X - _StartPoint.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(p.Y - _StartPoint.Y) < SystemParameters.MinimumVerticalDragDistance) return;
         // Presses on toggle buttons inside an item keep their normal click instead of starting a
         // drag.
         if(IsInside<ToggleButton>(e.OriginalSource)) return;
         var item = GetItem(e.OriginalSource);
         if(item == null) return;
         _DraggedItem = item.DataContext;
         try {
            // DoDragDrop blocks until the drag ends, so the finally clears the payload even if the
            // drag fails.
            DragDrop.DoDragDrop(AssociatedObject, _DraggedItem, DragDropEffects.Move);
         } finally {
            _DraggedItem = null;
         }
      }

      private void DragOver(object sender, DragEventArgs e) {
         e.Effects = _DraggedItem == null ? DragDropEffects.None : DragDropEffects.Move;
         e.Handled = true;
         MoveOver(e.OriginalSource);
      }

      private void Drop(object sender, DragEventArgs e) {
         MoveOver(e.OriginalSource);
         e.Handled = true;
         _DraggedItem = null;
      }

      /// <summary>
      /// Dragging A over C in [A, B, C] gives from 0 and to 2; after RemoveAt(0) the list is [B,
      /// C], and Insert(2) makes it [B, C, A].
      /// </summary>
      private void MoveOver(object source) {
         if(!(AssociatedObject.ItemsSource is IList desthList)) return;
         if(_DraggedItem == null) return;
         var item = GetItem(source);
         if(item == null) return;
         var from = desthList.IndexOf(_DraggedItem);
         var to = desthList.IndexOf(item.DataContext);
         if(from < 0 || to < 0 || from == to) return;
         desthList.RemoveAt(from);
         desthList.Insert(to, _DraggedItem);
         // Keeps the moved item selected, so it stays highlighted as it moves.
         AssociatedObject.SelectedItem = _DraggedItem;
      }

      private static ListBoxItem GetItem(object source) {
         return GetAncestor<ListBoxItem>(source);
      }
      private static bool IsInside<T>(object source) where T : DependencyObject {
         return GetAncestor<T>(source) != null;
      }
      /// <summary>
      /// Climbs from the hit element to the first ancestor of type T. Visual parents are used for
      /// visuals, and logical parents for content elements such as text runs, which have no visual
      /// parent. Returns null if none is found.
      /// </summary>
      private static T GetAncestor<T>(object source) where T : DependencyObject {
         var visual = source as DependencyObject;
         while(visual != null && !(visual is T)) {
            visual = visual is Visual || visual is Visual3D ? VisualTreeHelper.GetParent(visual) : LogicalTreeHelper.GetParent(visual);
         }
         return visual as T;
      }
   }
}
