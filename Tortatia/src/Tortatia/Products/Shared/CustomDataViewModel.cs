/*
 * Edits a CustomOption: a value plus an IsCustom flag, where clearing the flag snaps the value
 * back to the inherited parent value.
 */
using Foundation;
using Utils.Core;

namespace Tortatia.Products.Shared
{
	public class CustomDataViewModel<T>
	{
		public string Title { get => CurrentValue.Title; set => CurrentValue.Title = value; }
		public DataViewModel<bool> IsCustom { get; set; }
		public DataViewModel<T> CurrentValue { get; }
		public T DefaultValue { get; private set; }

		public CustomDataViewModel()
		{
			IsCustom = new DataViewModel<bool>();
			CurrentValue = new DataViewModel<T>();
			DefaultValue = default;
			IsCustom.ValueChanged += delegate
			{
				if (!(IsCustom.Value))
				{
					CurrentValue.Value = DefaultValue;
				}
			};
		}
		public void Load(CustomOption<T> option)
		{
			// Runs first so that a reset triggered by clearing the flag is then overwritten with
			// the option's stored value.
			IsCustom.Value = option.Custom;
			CurrentValue.Value = option.Value;
			DefaultValue = option.GetParentValue();
		}
		public void Save(CustomOption<T> option)
		{
			option.Custom = IsCustom.Value;
			option.Value = CurrentValue.Value;
		}
	}
}
