/*
 * Builds the freight request list, highest Id first, with each item converted against the current
 * request.
 */
using Foundation;
using Tortatia.MoDraw.Main;
using System.Collections.Generic;
using System.Linq;


namespace Tortatia.MoDraw
{
	public class FreightRequestsViewModel : NotifyObject
	{
		public string Title { get; set; }

		public List<FreightRequestViewModel> Requests { get; set; }

		private FreightRequestViewModel _selectedRequest;
		public FreightRequestViewModel SelectedRequest
		{
			get
			{
				return _selectedRequest;
			}

			set
			{
				_selectedRequest = value;
				NotifyProperties("SelectedRequest");
			}
		}

		public static FreightRequestsViewModel FromFreightRequests(IEnumerable<FreightRequest> requests, FreightRequest currentRequest)
		{
			var requestsVms = requests.OrderByDescending(x => x.Id).Select(r => FreightRequestViewModel.FromFreightRequest(r, currentRequest)).ToList();
			// The first valid and compatible item in that order gets " *" added to its title. The
			// initial selection is still the top item, or null for an empty list.
			var firstCompatibleRequest = requestsVms.FirstOrDefault(x => x.IsValid && x.IsCompatible);
			if (firstCompatibleRequest is null)
			{ }
			else
			{
				firstCompatibleRequest.Title += " *";
			}
			var viewModel = new FreightRequestsViewModel
			{
				Title = "Freight Requests",
				Requests = requestsVms,
				SelectedRequest = requestsVms.FirstOrDefault()
			};

			return viewModel;
		}
	}
}
