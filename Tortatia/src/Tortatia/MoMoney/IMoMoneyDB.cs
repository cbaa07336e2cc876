/*
 * Data-access contract for users, dealers, friends, role permissions, sessions, parameters,
 * countries and states, discounts, install times and stored quotes. It also covers credential
 * checks with a secret key. Its quote update members repeat the update-quote members of
 * IMoClientNew signature for signature, and GetUserInfos, GetRolePermissions and GetMoDrawQuotes
 * also match their client counterparts. GetFriendsDescriptions differs: it takes a user and
 * returns an IList rather than an array.
 */
using Tortatia.MoClient;
using System;
using System.Collections.Generic;

namespace Tortatia.MoMoney
{
  public interface IMoMoneyDB
  {
    IList<MoMoneyDB.UserDTO> GetAllUsers();

    IList<string> GetDealers();

    UserInfos GetUserInfos(string user);

    UserDescription GetUserDescription(string user);

    string GetUserPrefix(string User);

    string GetUserGroup(string User);

    IList<string> GetFriendsDealers(string user);

    IList<UserDescription> GetFriendsDescriptions(string user);

    string[] GetRolePermissions(string roleName);

    /// <summary>
    /// Removes a session identified by both the user and a uuid string.
    /// </summary>
    void DeleteSession(string user, string uuid);

    /// <summary>
    /// Returns a named numeric parameter as a float.
    /// </summary>
    float GetParameter(string Name);

    Country[] GetCountries();

    ProvinceState[] GetStates();

    DiscountInfo[] GetDiscountInfos();

    /// <summary>
    /// Takes a code and a value and returns an install time as a float.
    /// </summary>
    float GetInstallTime(string Code, float Value);

    MySqlQuote[] GetMoDrawQuotes(string[] quoteIds);

    bool ValidateMoDrawCredentials(string user, string password, string secretKey);

    // MoDraw Quotes modifications
    bool UpdateQuoteTechUser(string quoteName, string technician);

    bool UpdateQuoteTechHours(string quoteName, double hours);

    bool UpdateQuoteStatus(string quoteName, string status);

    bool UpdateQuoteErrorCount(string quoteName, int errorsCount);

    bool UpdateQuoteErrors(string quoteName, string errors);

    bool UpdateQuoteProductType(string quoteName, string productType);

    bool UpdateQuoteModifiedBOM(string quoteName, bool? modifiedBOM);

    bool UpdateQuoteProductList(string quoteName, string products);

    bool UpdateQuoteProductLineList(string quoteName, string productLines);

    bool UpdateQuoteNoteOrderEntry(string quoteName, string note);

    bool UpdateQuoteNoteCSR(string quoteName, string note);

    bool UpdateQuoteSentOrderEntry(string quoteName, bool value);

    bool UpdateQuoteTechPostValid(string quoteName, bool valid, string byTech, DateTime? dateTime);
  }
}
