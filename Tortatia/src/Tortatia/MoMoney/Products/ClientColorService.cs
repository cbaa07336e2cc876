/*
 * Implements IColorService by forwarding each color-list, list-item and color request unchanged to
 * the shared MoClientProxy instance.
 */
using Tortatia.MoClient;
using Tortatia.MoMoney.Products;


namespace Tortatia.MoMoney.Products {
	public class ClientColorService : IColorService {
		public MoProductDB.ColorListDTO[] GetColorLists() => MoClientProxy.Instance.GetColorLists();
		public MoProductDB.ColorListItemDTO[] GetColorListItems() => MoClientProxy.Instance.GetColorListItems();
		public MoProductDB.ColorDTO[] GetColors() => MoClientProxy.Instance.GetColors();
	}
}
