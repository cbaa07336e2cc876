/*
 * Holds one freight quote request: the flags, dates, people, carrier quote, money and destination
 * address fields that the helper fills and matches on. Plain property setters raise no change
 * events. Only the address methods do: they overwrite the five address fields from the configured
 * default, from the project, or with empty strings, and then raise PropertyChanged for each of the
 * five so that bound views refresh.
 */
using System;
using System.ComponentModel;

using Tortatia.MoMoney;
using Tortatia.MoClient;

namespace Tortatia.MoDraw.Main
{
    public class FreightRequest : INotifyPropertyChanged
    {
        public bool? Tailgate { get; set; }
        public bool? ResidentialAddress { get; set; }
        public bool? SpecialDelivery { get; set; }
        public bool? SecuredAccess { get; set; }
        public bool Completed { get; set; }
        public string CompletedBy { get; set; }
        public bool Cancelled { get; set; }
        public bool? SmallTruck { get; set; }
        public bool? OutsideOfficeHours { get; set; }
        public DateTime? QuoteDate { get; set; }
        /// <summary>
        /// FreightRequestHelper.ValidRequest treats a null expiration as never expiring; otherwise
        /// the request stays valid until this moment, compared to the full time and not just the
        /// date.
        /// </summary>
        public DateTime? ExpirationDate { get; set; }
        public DateTime? CreationDate { get; set; }
        /// <summary>
        /// When several stored requests are compatible, FreightRequestHelper takes the one with the
        /// highest Id as the current one.
        /// </summary>
        public int Id { get; set; }
        public string Carrier { get; set; }
        public string CarrierQuoteId { get; set; }
        public string CustomerNotes { get; set; }
        public string Project { get; set; }
        public string MoDrawUser { get; set; }
        public string RequestedBy { get; set; }
        public string RequestedByFullName { get; set; }
        public string RequestedByEmail { get; set; }
        public string Country { get; set; }
        public string Contact { get; set; }
        public string Address { get; set; }
        public string InternalNotes { get; set; }
        public string NotesToCustomer { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        /// <summary>
        /// ListPrice and Weight are used for matching: two requests count as compatible only when
        /// each differs by at most 0.005.
        /// </summary>
        public double CarrierQuoteAmount { get; set; }
        public double Weight { get; set; }
        public double FreightCharge { get; set; }
        public double ListPrice { get; set; }
        public string OpportunityId { get; set; }
        public string CurrencyCode { get; set; }
        public string CarrierQuoteCurrencyCode { get; set; }

        /// <summary>
        /// Raised only through OnPropertyChanged, and in this class only by the address methods.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Chooses how to fill the address from DefaultOptions.FreightAddress.DefaultSource. Custom
        /// clears the fields so the user can type them, and a source not listed here leaves the
        /// address unchanged with no events raised.
        /// </summary>
        public void UseDefaultSourceAddress(Project project)
        {
            switch (DefaultOptions.FreightAddress.DefaultSource)
            {
                case DefaultOptions.FreightAddress.AddressSource.Opportunity:
                    UseOpportunityAddress(project);
                    break;
                case DefaultOptions.FreightAddress.AddressSource.MoDraw:
                    UseDefaultAddress();
                    break;
                case DefaultOptions.FreightAddress.AddressSource.Custom:
                    ResetAddress();
                    break;
            }
        }

        /// <summary>
        /// Sets the fields to empty strings rather than null, then notifies.
        /// </summary>
        public void ResetAddress()
        {
            Address = "";
            Zip = "";
            City = "";
            State = "";
            Country = "";

            NotifyAddressChanged();
        }

        /// <summary>
        /// Copies the five fields from DefaultOptions.FreightAddress as they stand at call time;
        /// later option changes do not follow.
        /// </summary>
        public void UseDefaultAddress()
        {
            Address = DefaultOptions.FreightAddress.Address;
            Zip = DefaultOptions.FreightAddress.Zip;
            City = DefaultOptions.FreightAddress.City;
            State = DefaultOptions.FreightAddress.State;
            Country = DefaultOptions.FreightAddress.Country;
            
            NotifyAddressChanged();
        }

        /// <summary>
        /// The state is looked up from the project's country and state codes, and State becomes
        /// null when no match is found. Country is the description of the country found for the
        /// project's country code.
        /// </summary>
        public void UseOpportunityAddress(Project project)
        {
            var state = ProvinceState.FromCountryState(project.Country, project.State);
            Address = project.Address;
            City = project.City;
            Zip = project.ZIP;
            State = state?.Description;
            Country = Tortatia.MoMoney.Country.FromCode(project.Country).Description;

            NotifyAddressChanged();
        }

        /// <summary>
        /// Raises one event per address field, with Address, City, Zip, State and Country in turn,
        /// after all five have already been assigned.
        /// </summary>
        private void NotifyAddressChanged()
        {
            OnPropertyChanged(nameof(Address));
            OnPropertyChanged(nameof(City));
            OnPropertyChanged(nameof(Zip));
            OnPropertyChanged(nameof(State));
            OnPropertyChanged(nameof(Country));
        }

        /// <summary>
        /// A null name is passed as is; by the usual data-binding convention that means all
        /// properties changed.
        /// </summary>
        protected void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
