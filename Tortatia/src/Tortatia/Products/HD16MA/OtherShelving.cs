/*
 * Registers the shelving choice titled No Racking Included. Carriage matches its Id to add three
 * generic plates per trolley.
 */
using Foundation;
using MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.Products.HD16MA
{
	public class OtherShelving : AbstractShelving
	{
		public const string Id = "HD16MAOtherShelving";
		public const string Title = "No Racking Included";

		public override string GetName()
		{
			return Id;
		}

		public static void Initialize()
		{
			RegisterShelving(Id, new OtherShelving());
		}
	}
}
