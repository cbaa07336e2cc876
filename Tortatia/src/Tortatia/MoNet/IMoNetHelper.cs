/*
 * Declares the MoNet operations callers use: activation and sign-in with user and password,
 * reading and posting opportunities by id, two ways of saving a MoDrawQuote, and a reset.
 */
using System.Collections.Generic;

namespace Tortatia.MoNet
{
    /// <summary>
    /// Sign-in through MoNet (activation key per login) and the MoNet opportunities and quotes.
    /// </summary>
    public interface IMoNetHelper
    {
        MoNetAccount Account { get; }

        /// <summary>
        /// Reports success as a bool, unlike LoginWithMoDraw, which returns nothing.
        /// </summary>
        bool ActivateMoDraw(string user, string password, string computerId);

        IEnumerable<Opportunity> GetOpportunities();

        Opportunity GetOpportunity(string opportunityId);

        bool Initialize(string monetLogin);

        void LoginWithMoDraw(string user, string password);

        void PostOpportunity(string opportunityId, object item);

        void PostOpportunityAsMoNetApi(string opportunityId, object item);

        void Reset();

        void SaveQuote(MoDrawQuote quote);

        void SaveQuote2(MoDrawQuote quote);
    }
}
