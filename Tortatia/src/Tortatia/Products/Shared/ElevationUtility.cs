/*
 * Keeps the list of elevation contexts for a system and which one is current. Initialize fills the
 * list from the overridable GetAvailableContexts, and subclasses pick the default.
 */
using System.Collections.Generic;

namespace Tortatia.Products.Shared
{
	public class ElevationUtility
	{
		public List<ElevationContext> Contexts = new List<ElevationContext>();
		public ElevationContext CurrentContext;

		public virtual List<ElevationContext> GetAvailableContexts(CoreSystem system,bool selected) {
			return new List<ElevationContext>();
		}

		/// <summary>
		/// Returns -1 when the current context is null or not listed; matching goes by Equals,
		/// which compares names.
		/// </summary>
		public int GetCurrentContextIndex() {
			return Contexts.IndexOf(CurrentContext);
		}

		public Section GetCurrentSection() {
			if (CurrentContext != null)
			{
				return CurrentContext.Section;
			}
			return null;
		}

		public void Initialize(CoreSystem system) {
			Contexts.Clear();
			foreach (var context in GetAvailableContexts(system,false))
			{
				Contexts.Add(context);
			}
		}

		public virtual void SetDefaultContext() {
		}

		/// <summary>
		/// An empty list or an out-of-range index leaves the current context unchanged.
		/// </summary>
		public void SetElevationContext(int Index) {
			if (Contexts.Count == 0) {
				return;
			}
			if (Index >= 0 & Index < Contexts.Count) {
				CurrentContext = Contexts[Index];
			}
		}

		/// <summary>
		/// Accepts any context, even one not in Contexts.
		/// </summary>
		public void SetElevationContext(ElevationContext ElevationContext) {
			CurrentContext = ElevationContext;
		}

		public virtual GroupShelf GetCurrentGroupShelf() {
			return GetCurrentSection()?.GetGroupShelf();
		}

		/// <summary>
		/// Adds only when no context with an equal name is present.
		/// </summary>
		protected void AddContext(List<ElevationContext> contexts, ElevationContext context)
		{
			if (!HasContext(contexts, context))
			{
				contexts.Add(context);
			}
		}
		private bool HasContext(List<ElevationContext> contexts, ElevationContext elevationContext)
		{
			foreach (var context in contexts) {
				if (elevationContext.Equals(context)) {
					return true;
				}
			}
			return false;
		}
	}
}
