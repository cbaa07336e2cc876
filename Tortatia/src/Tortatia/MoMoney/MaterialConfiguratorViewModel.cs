/*
 * Backs a dialog that shows a material's product and description and lets the user edit its
 * height, length and depth. Initialize must run first: it stores the material, copies its values,
 * flags which dimensions apply, then raises change notifications. Accept writes the edited
 * dimensions back onto that same material and closes the window with true. Cancel closes with
 * false and leaves the material untouched.
 */
using Tortatia.MoMoney.Products;
using Foundation;
using Foundation.Windows;

namespace Tortatia.MoMoney
{
	public class MaterialConfiguratorViewModel : NotifyObject
	{
		private AbstractMaterial _Material;

		public string Title { get; }

		public string ProductLabel { get; }
		public string DescriptionLabel { get; }
		public string HeightLabel { get; }
		public string LengthLabel { get; }
		public string DepthLabel { get; }
		public string OkLabel { get; }
		public string CancelLabel { get; }

		public string Product { get; private set; }
		public string Description { get; private set; }
		public bool HasHeight { get; private set; }
		public bool HasLength { get; private set; }
		public bool HasDepth { get; private set; }

		public float Height { get; set; }
		public float Length { get; set; }
		public float Depth { get; set; }

		public DelegateCommand AcceptCommand { get; }
		public DelegateCommand CancelCommand { get; }

		public MaterialConfiguratorViewModel()
		{
			Title = Globalization.GetText("Material Configurator");

			ProductLabel = Globalization.GetText("Product :");
			DescriptionLabel = Globalization.GetText("Description :");
			HeightLabel = Globalization.GetText("Height :");
			LengthLabel = Globalization.GetText("Length :");
			DepthLabel = Globalization.GetText("Depth :");

			OkLabel = Globalization.GetText("OK");
			CancelLabel = Globalization.GetText("Cancel");

			AcceptCommand = new DelegateCommand(Accept);
			CancelCommand = new DelegateCommand(Cancel);
		}

		/// <summary>
		/// Height, Length and Depth are copied even when the matching Has flag is false, so Accept
		/// writes those values back unchanged.
		/// </summary>
		public void Initialize(AbstractMaterial material)
		{
			_Material = material;
			Product = material.Format;
			Description = GetDescription(material);
			HasHeight = material.HasH;
			HasLength = material.HasL;
			HasDepth = material.HasP;
			Height = material.H;
			Length = material.L;
			Depth = material.P;
			NotifyAll();
		}

		/// <summary>
		/// French documents use DescriptionEN when DescriptionFR is empty; every other culture
		/// shows DescriptionEN.
		/// </summary>
		private static string GetDescription(AbstractMaterial material)
		{
			string description;
			if (Globalization.GetDocumentCulture() == "fr")
			{
				description = string.IsNullOrEmpty(material.DescriptionFR) ? material.DescriptionEN : material.DescriptionFR;
			}
			else
			{
				description = material.DescriptionEN;
			}
			return description;
		}

		private void Accept()
		{
			_Material.H = Height;
			_Material.L = Length;
			_Material.P = Depth;
			UIService.CloseWindow(this, true);
		}

		private void Cancel()
		{
			UIService.CloseWindow(this, false);
		}
	}
}
