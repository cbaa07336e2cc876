/*
 * Turns a FreightRequest into display text and flags for one entry of a freight request list.
 * FromFreightRequest decides validity from the cancelled, expiration and completed fields and
 * picks a status note. It asks FreightRequestHelper whether the request is compatible with the
 * current one, and formats dates and amounts as strings. The properties are plain auto-properties
 * filled once by the factory and raise no change notifications.
 */
using Foundation;
using Tortatia.MoDraw.Main;
using System;
using Utils.Core;


namespace Tortatia.MoDraw
{
	public class FreightRequestViewModel : NotifyObject
	{
		#region Properties

		public string Title { get; set; }

		public string Status { get; set; }

		public int Id { get; set; }

		public string OpportunityId { get; set; }

		public string Project { get; set; }

		public string Carrier { get; set; }

		public string CarrierQuoteId { get; set; }

		public string CreationDate { get; set; }

		public string QuoteDate { get; set; }

		public string ExpirationDate { get; set; }

		public string Address { get; set; }

		public string City { get; set; }

		public string State { get; set; }

		public string Zip { get; set; }

		public string Country { get; set; }

		public string Contact { get; set; }

		public string ListPrice { get; set; }

		public string FreightCharge { get; set; }

		public string Weight { get; set; }

		public string CurrencyCode { get; set; }

		public bool? Tailgate { get; set; }

		public bool? SmallTruck { get; set; }

		public bool? OutsideOfficeHours { get; set; }

		public bool? ResidentialAddress { get; set; }

		public bool? SpecialDelivery { get; set; }

		public bool? SecuredAccess { get; set; }

		public bool Completed { get; set; }

		public bool Cancelled { get; set; }

		public string CustomerNotes { get; set; }

		public string InternalNotes { get; set; }

		public bool IsValid { get; set; }

		public string ValidityNote { get; set; }

		public bool IsCompatible { get; set; }

		public string CompatibilityNote { get; set; }
		#endregion

		public static FreightRequestViewModel FromFreightRequest(FreightRequest request, FreightRequest currentRequest)
		{
			// Validity
			var isValid = !request.Cancelled && (request.ExpirationDate is null || request.ExpirationDate >= Clock.Now) && request.Completed;
			string validityNote;
			// The notes are tested in priority order. A request that is both cancelled and expired
			// reads "Invalid - Cancelled", and an expired, unfinished one reads "Invalid -
			// Expired".
			if (request.Cancelled)
			{
				validityNote = "Invalid - Cancelled";
			}
			else if (request.ExpirationDate.HasValue && request.ExpirationDate < Clock.Now)
			{
				validityNote = "Invalid - Expired";
			}
			else if (request.Completed.Equals(false))
			{
				validityNote = "Pending - Not completed yet";
			}
			else
			{
				validityNote = "Valid";
			}

			// Compatibility
			bool isCompatible = FreightRequestHelper.CompatibleRequest(currentRequest, request);

			// Missing dates become null, and present ones become yyyy-MM-dd text. In "#,0.00 $"
			// the dollar sign is literal text, so 1234.5 shows as "1,234.50 $" under a culture
			// that groups with commas. Status and ValidityNote carry the same note.
			return new FreightRequestViewModel
			{
				Title = $"Freight Request #{request.Id}",
				Status = validityNote,
				Id = request.Id,
				OpportunityId = request.OpportunityId,
				Project = request.Project,
				Carrier = request.Carrier,
				CarrierQuoteId = request.CarrierQuoteId,
				CreationDate = request.CreationDate?.ToString("yyyy-MM-dd"),
				QuoteDate = request.QuoteDate?.ToString("yyyy-MM-dd"),
				ExpirationDate = request.ExpirationDate?.ToString("yyyy-MM-dd"),
				Address = request.Address,
				City = request.City,
				State = request.State,
				Zip = request.Zip,
				Country = request.Country,
				Contact = request.Contact,
				ListPrice = request.ListPrice.ToString("#,0.00 $"),
				FreightCharge = request.FreightCharge.ToString("#,0.00 $"),
				Weight = request.Weight.ToString("#,0.00"),
				CurrencyCode = request.CurrencyCode,
				Tailgate = request.Tailgate,
				SmallTruck = request.SmallTruck,
				OutsideOfficeHours = request.OutsideOfficeHours,
				ResidentialAddress = request.ResidentialAddress,
				SpecialDelivery = request.SpecialDelivery,
				SecuredAccess = request.SecuredAccess,
				Completed = request.Completed,
				Cancelled = request.Cancelled,
				CustomerNotes = request.CustomerNotes,
				InternalNotes = request.InternalNotes,
				IsValid = isValid,
				ValidityNote = validityNote,
				IsCompatible = isCompatible,
				CompatibilityNote = isCompatible ? "Compatible" : "Not Compatible",
			};
		}
	}
}
