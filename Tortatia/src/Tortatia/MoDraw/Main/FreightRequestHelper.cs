/*
 * Builds new freight requests from a project and finds the stored ones that belong to it.
 * CreateRequest copies the project's identity, totals and address, and records both the connected
 * user and the current user. The lookups fetch the current user's requests through
 * MoClientProxy.GetFreightRequests2. GetAllRequests keeps those with the same user and project
 * name. GetCurrentFreightRequest also drops cancelled or expired ones, requires list price and
 * weight within 0.005, and returns the newest by Id, or null.
 */
using Tortatia.Utilities;
using System;
using System.Linq;
using System.Collections.Generic;

using Tortatia.MoClient;
using Tortatia.MoMoney;

namespace Tortatia.MoDraw.Main
{
    public class FreightRequestHelper
    {
        /// <summary>
        /// CreationDate is today's date at midnight. RequestedBy fields come from the connected
        /// user, while MoDrawUser comes from the current user; the matching methods compare
        /// MoDrawUser.
        /// </summary>
        public static FreightRequest CreateRequest(Project project)
        {
            var state = ProvinceState.FromCountryState(project.Country, project.State);

            return new FreightRequest
            {
                OpportunityId = project.AutoID,
                CreationDate = Utils.Core.Clock.Now.Date,
                RequestedBy = MoClientProxy.Instance.ConnectedUser.User,
                RequestedByFullName = MoClientProxy.Instance.ConnectedUser.Fullname,
                RequestedByEmail = MoClientProxy.Instance.ConnectedUser.EMail,
                MoDrawUser = MoClientProxy.Instance.CurrentUser.User,
                Project = project.Name,
                ListPrice = project.BOM.TotalListPrice,
                Weight = project.BOM.Materials.TotalWeight(),
                CurrencyCode = project.GetCurrency(),

                // addresses
                Address = project.Address,
                City = project.City,
                Zip = project.ZIP,
                State = state?.Description,
                Country = MoMoney.Country.FromCode(project.Country).Description
            };
        }

        /// <summary>
        /// Example: when stored requests 3 and 7 are both valid and compatible, 7 is returned. If
        /// none qualify, FirstOrDefault gives null.
        /// </summary>
        public static FreightRequest GetCurrentFreightRequest(FreightRequest request)
        {
            var userRequests = GetValidRequestsForCurrentUser();

            return userRequests.Where(x => CompatibleRequest(request, x))
                .OrderByDescending(x => x.Id)
                .FirstOrDefault();
        }

        /// <summary>
        /// Applies no validity check, so cancelled and expired requests are included as well.
        /// </summary>
        public static FreightRequest[] GetAllRequests(FreightRequest request)
        {
            var user = MoClientProxy.Instance.CurrentUser.User;
            var userRequests = MoClientProxy.Instance.GetFreightRequests2(user);

            return userRequests.Where(x => SameProject(request, x)).ToArray();
        }

        /// <summary>
        /// Completed requests still count as valid; only cancellation or a past expiration excludes
        /// one.
        /// </summary>
        private static bool ValidRequest(FreightRequest request)
        {
            if(request.Cancelled)
            {
                return false;
            }

            if (request.ExpirationDate == null)
            {
                return true;
            }

            return request.ExpirationDate >= Utils.Core.Clock.Now;
        }

        private static IEnumerable<FreightRequest> GetValidRequestsForCurrentUser()
        {
            var user = MoClientProxy.Instance.CurrentUser.User;
            return MoClientProxy.Instance.GetFreightRequests2(user)
                .Where(x => ValidRequest(x));
        }

        /// <summary>
        /// String comparison with != is ordinal and case-sensitive, so project names differing only
        /// in case do not match.
        /// </summary>
        private static bool SameProject(FreightRequest a, FreightRequest b)
        {
            if(b.MoDrawUser != a.MoDrawUser)
            {
                return false;
            }

            if(b.Project != a.Project)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The tolerance is absolute. For example, list prices of 100.00 and 100.004 are
        /// compatible, while 100.00 and 100.01 are not; weight works the same way.
        /// </summary>
        public static bool CompatibleRequest(FreightRequest a, FreightRequest b)
        {
            if (b.MoDrawUser != a.MoDrawUser)
            {
                return false;
            }

            if (b.Project != a.Project)
            {
                return false;
            }

            if(Math.Abs(b.ListPrice - a.ListPrice) > 0.005)
            {
                return false;
            }

            if (Math.Abs(b.Weight - a.Weight) > 0.005)
            {
                return false;
            }

            return true;
        }
    }
}
