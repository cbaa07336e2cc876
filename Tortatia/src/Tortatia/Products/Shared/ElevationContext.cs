using DrawingNET;
using Foundation.Canvas;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace Tortatia.Products.Shared
{
	/// <summary>
	/// One selectable elevation view; two contexts are equal when their names are equal.
	/// </summary>
	public abstract class ElevationContext : INotifyPropertyChanged
	{
		public bool HasLeft;
		public bool IsZone;
		public string Name;
		public PointF Origin;
		public Section Section;
		public bool SectionLeft;

		public abstract Drawing CreateISODrawing();
		public abstract void DrawElevation(IGraphics2D G);
		public abstract string GetName();
		public abstract bool HasDoubleFace();
		public abstract bool IsDoubleFace();
		public abstract void Select();

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		public string DisplayName {
			get {
				return GetName();
			}
		}

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="obj">An object to compare with this object.</param>
		public override bool Equals(object obj)
		{
			var ElevationContext = obj as ElevationContext;

			if(ElevationContext is null) {
				return false;
			}

			// Equality uses only GetName, yet GetHashCode is per reference, so equal contexts can
			// still land in different hash buckets.
			return GetName() == ElevationContext.GetName();
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public virtual CoreSystem GetSystem() {
			// Throws when Section is null; subclasses without a section override this method.
			return Section.GetSystem();
		}
		public virtual string GetUUID() {
			return Section?.GetUUID();
		}

		public void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Any context that is not SectionLeft counts as the right side.
		/// </summary>
		public GroupShelf.Side GetSide() {
			if (SectionLeft)
			{
				return GroupShelf.Side.Left;
			}
			return GroupShelf.Side.Right;
		}
	}
}
