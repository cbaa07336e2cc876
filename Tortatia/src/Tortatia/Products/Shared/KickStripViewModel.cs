/*
 * View model for editing a kick strip: a yes/no toggle plus a height of 1.5 or 3 that shows only
 * while the toggle is on. Load copies an option in and Save writes both values back.
 */
using Foundation;
using Utils.Data;

namespace Tortatia.Products.Shared
{
	public class KickStripViewModel
	{
		public DataViewModel<bool> Exists { get; } = new DataViewModel<bool> { Title = Globalization.SysString("Kick Strip") };
		public DataViewModel<float> Height { get; } = new DataViewModel<float> { Title = Globalization.SysString("Kick Strip Height") };

		public KickStripViewModel()
		{
			Height.SetChoices(ChoiceHelper.GetMeasures(new[] { 1.5f, 3f }));

			Exists.ValueChanged += UpdateVisibility;

			// Runs once so the initial visibility matches the default toggle value before any
			// change event fires.
			UpdateVisibility();
		}

		public void Load(KickStripOption option)
		{
			Exists.Value = option.Exists;
			Height.Value = option.Height;

			// Visibility is refreshed explicitly after loading rather than left to the change
			// event alone.
			UpdateVisibility();
		}

		public void Save(KickStripOption option)
		{
			option.Exists = Exists.Value;
			option.Height = Height.Value;
		}

		private void UpdateVisibility()
		{
			if (Exists.Value)
			{
				Height.Visible = true;
			}
			else
			{
				// The hidden state is set as null, not false.
				Height.Visible = null;
			}
		}
	}

}
