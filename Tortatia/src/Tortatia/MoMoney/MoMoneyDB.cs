/*
 * Reads user accounts, access grants, reference tables and quote records from MySQL through
 * Dapper. It writes back session deletions, activation timestamps and quote fields. Every query
 * opens its own connection from CreateConnection and disposes it when done, so no connection or
 * cached data is shared between calls and each call sees the current table contents. Visibility
 * between users is worked out in memory: all users and the requesting user's access rows are
 * loaded, then CanAccessEx judges each other user. Credential checks run in a fixed order and
 * report failure by throwing HttpException, not by returning false.
 */
using Dapper;
using Foundation.WebServices;
using MySqlConnector;
using Tortatia.MoClient;
using Tortatia.Products;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utils.Core;
using System.Xml.Serialization;
using System.Text;

namespace Tortatia.MoMoney
{
	/// <summary>
	/// The class has no instance fields; each member works only from fresh queries or static
	/// services, so one instance can serve every caller.
	/// </summary>
	public class MoMoneyDB : IMoMoneyDB
	{
		/// <summary>
		/// Shared instance exposed through the interface; the constructor is public, so other
		/// instances can still be created and behave the same.
		/// </summary>
		public static readonly IMoMoneyDB Instance = new MoMoneyDB();

		public MoMoneyDB()
		{
		}

		/// <summary>
		/// Builds a new, unopened connection from the "mousers" connection string on each call;
		/// Dapper opens it for the query and the caller's using block disposes it.
		/// </summary>
		protected IDbConnection CreateConnection()
		{
			return new MySqlConnection(Config.AllConfigs.GetConnectionString("mousers"));
		}

		/// <summary>
		/// Deletes only the row matching both the user name and the UUID; when no row matches,
		/// nothing happens and no error is raised.
		/// </summary>
		public void DeleteSession(string user, string uuid)
		{
			using (var connection = CreateConnection())
			{
				connection.Execute("DELETE FROM mousers.sessions WHERE UserName = @User AND UUID = @UUID", new { User = user, UUID = uuid });
			}
		}

		public Country[] GetCountries()
		{
			using (var connection = CreateConnection())
			{
				var countries = connection.Query<Country>("SELECT * FROM mousers.countries").ToArray();
				return countries;
			}
		}

		/// <summary>
		/// Every user name in the users table, with no access filtering, in the order the query
		/// returns them.
		/// </summary>
		public IList<string> GetDealers()
		{
			var dealers = GetAllUsers().Select(x => x.UserName).ToList();
			return dealers;
		}

		/// <summary>
		/// Description is aliased to Title so Dapper fills DiscountInfo.Title from that column.
		/// </summary>
		public DiscountInfo[] GetDiscountInfos()
		{
			using (var connection = CreateConnection())
			{
				var discounts = connection.Query<DiscountInfo>("SELECT Code, Currency, Description AS Title FROM mousers.discounts").ToArray();
				return discounts;
			}
		}

		/// <summary>
		/// Returns the user names the given user may see. For a user in group "A" with one access
		/// row granting group "B", the result holds every user of groups A and B, plus any user
		/// named in that user's OtherUser entries. An administrator gets every user, and the user
		/// appears in their own list through the same-group rule.
		/// </summary>
		public IList<string> GetFriendsDealers(string user)
		{
			List<string> friends = new List<string>();
			List<string> dealers = new List<string>();
			var dtoAllUsers = GetAllUsers();
			var accesses = GetAccessForUser(user);
			var dtoUser = GetUser(dtoAllUsers, user);

			dealers.AddRange(dtoAllUsers.Select(x => x.UserName));

			foreach (var otherUser in dtoAllUsers)
			{
				if (CanAccessEx(dtoUser, otherUser, accesses))
				{
					friends.Add(otherUser.UserName);
				}
			}

			return friends;
		}

		/// <summary>
		/// Lowercases both names to match case-insensitively; returns null when no user matches.
		/// </summary>
		private static UserDTO GetUser(IList<UserDTO> dtoAllUsers, string user)
		{
			return dtoAllUsers.FirstOrDefault(x => x.UserName.ToLower() == user.ToLower());
		}

		/// <summary>
		/// Applies the same visibility rule as GetFriendsDealers, but copies each visible user into
		/// a UserDescription, with Group mapped to Dealership and Name to FullName.
		/// </summary>
		public IList<UserDescription> GetFriendsDescriptions(string user)
		{
			var results = new List<UserDescription>();

			var dtoAllUsers = GetAllUsers();
			var accesses = GetAccessForUser(user);
			var dtoUser = GetUser(dtoAllUsers, user);

			foreach (var otherUser in dtoAllUsers)
			{
				if (CanAccessEx(dtoUser, otherUser, accesses))
				{
					var friend = new UserDescription
					{
						UserName = otherUser.UserName,
						Dealership = otherUser.Group,
						EMail = otherUser.EMail,
						FullName = otherUser.Name,
						Active = otherUser.Activated,
					};

					results.Add(friend);
				}
			}

			return results;
		}

		/// <summary>
		/// Loads the whole access table and filters it in memory by lowercased name, so grants
		/// stored under "Bob" also apply to "bob".
		/// </summary>
		private List<AccessDTO> GetAccessForUser(string user)
		{
			return GetAllAccess().Where(x => x.User.ToLower() == user.ToLower()).ToList();
		}

		/// <summary>
		/// Passes straight through to Products.Factory, which Initialize sets up.
		/// </summary>
		public float GetInstallTime(string Code, float Value)
		{
			return Products.Factory.GetInstallTime(Code, Value);
		}

		public float GetParameter(string Name)
		{
			return Products.Factory.GetParameter(Name);
		}

		public ProvinceState[] GetStates()
		{
			using (var connection = CreateConnection())
			{
				var provinceStates = connection.Query<ProvinceState>("SELECT * FROM mousers.states").ToArray();
				return provinceStates;
			}
		}

		private UserDTO GetUserDTO(string user)
		{
			using (var connection = CreateConnection())
			{
				var dtoUser = connection.QueryFirstOrDefault<UserDTO>("SELECT * FROM mousers.users WHERE UserName = @UserName", new { UserName = user });
				return dtoUser;
			}
		}

		/// <summary>
		/// Returns null for an unknown user, whereas GetUserInfos returns an empty object in that
		/// case.
		/// </summary>
		public UserDescription GetUserDescription(string user)
		{
			var dtoUser = GetUserDTO(user);
			if (dtoUser == null)
			{
				return null;
			}

			var description = new UserDescription
			{
				UserName = dtoUser.UserName,
				Dealership = dtoUser.Group,
				EMail = dtoUser.EMail,
				FullName = dtoUser.Name,
				Active = dtoUser.Activated,
			};

			return description;
		}

		/// <summary>
		/// An unknown user and a user with a null group both yield an empty string, so callers
		/// never receive null.
		/// </summary>
		public string GetUserGroup(string user)
		{
			var dtoUser = GetUserDTO(user);
			return dtoUser?.Group ?? "";
		}

		public IList<UserDTO> GetAllUsers()
		{
			using (var connection = CreateConnection())
			{
				var users = connection.Query<UserDTO>("SELECT * FROM mousers.users").ToList();
				return users;
			}
		}

		public IList<AccessDTO> GetAllAccess()
		{
			using (var connection = CreateConnection())
			{
				var accesses = connection.Query<AccessDTO>("SELECT * FROM mousers.access").ToList();
				return accesses;
			}
		}

		/// <summary>
		/// Makes two round trips when the user exists: one for the user row and one for the
		/// permission list.
		/// </summary>
		public UserInfos GetUserInfos(string user)
		{
			return GetUserInfos(GetUserDTO(user));
		}

		/// <summary>
		/// A null DTO yields a UserInfos with every field at its default rather than null.
		/// Permissions is the only field not copied from the DTO; it comes from a separate query.
		/// </summary>
		public UserInfos GetUserInfos(UserDTO dtoUser)
		{
			var user = new UserInfos();
			if (dtoUser == null)
			{
				return user;
			}

			user.User = dtoUser.UserName;
			user.Group = dtoUser.Group;
			user.Country = dtoUser.Country;
			user.State = dtoUser.State;
			user.Features = dtoUser.Features;
			user.Permissions = GetUserPermissions(dtoUser.UserName);
			user.DiscountLevel = dtoUser.DiscountGroup;
			user.EMail = dtoUser.EMail;
			user.Fullname = dtoUser.Name;
			user.Administrator = dtoUser.IsAdmin;
			user.AccessAllCountries = dtoUser.AccessCountries;
			user.UnlimitedCarriageLength = dtoUser.UnlimitedCarriageLength;
			user.GSA = dtoUser.GSA;
			user.MoDraw = dtoUser.MoDraw;
			user.MoManager = dtoUser.MoManager;
			user.MoPricing = dtoUser.MoPricing;
			user.MoFreight = dtoUser.MoFreight;

			return user;
		}

		/// <summary>
		/// Joins the permission rows with commas: rows "read" and "write" give "read,write", and no
		/// rows give an empty string.
		/// </summary>
		private string GetUserPermissions(string userName)
		{
			using (var connection = CreateConnection())
			{
				var sqlCommand = "SELECT permission FROM mousers.view_permissions where user = @User";
				var permissions = connection.Query<string>(sqlCommand, new { User = userName });
				return string.Join(",", permissions);
			}
		}

		public string GetUserPrefix(string user)
		{
			var dtoUser = GetUserDTO(user);
			return dtoUser?.Prefix ?? string.Empty;
		}

		/// <summary>
		/// Sets up static services in sequence. The projects store is initialized first, then the
		/// V2 resolver loads and its monitor starts, and Products.Factory.Initialize runs last,
		/// after the resolver has its data.
		/// </summary>
		public static void Initialize(string directory, bool isReadonly)
		{
			MoProjectsDB.Instance.Initialize(directory, isReadonly);
			// The V2 generics come from the Configurator's file beside the data, loaded once and
			// then reloaded whenever that file changes.
			var configuratorFile = System.IO.Path.Combine(directory, "V2Product.configurator");
			Products.V2.GenericV2Resolver.LoadFromFile(configuratorFile);
			Products.V2.ConfiguratorFileMonitor.Start(configuratorFile);
			Serilog.Log.Information("Loading MoUsers ...");
			Products.Factory.Initialize();
		}

		/// <summary>
		/// Either returns true or throws; it never returns false. Because the checks run in order,
		/// a user who is both inactive and has a wrong password gets UserNotActivated. A key that
		/// matches neither the stored keys nor any activation gives UserNotRegistered.
		/// </summary>
		public bool ValidateMoDrawCredentials(string user, string password, string secretKey)
		{
			Serilog.Log.Information("ValidateMoDrawCredentials: {user}", user);

			var dtoUser = GetUserDTO(user);
			if (dtoUser == null)
			{
				throw new HttpException(HttpError.InvalidUser);
			}

			if (!ValidateActivated(dtoUser))
			{
				throw new HttpException(HttpError.UserNotActivated);
			}

			if (!ValidatePassword(dtoUser, password))
			{
				throw new HttpException(HttpError.InvalidPassword);
			}

			if (!ValidateSecretKey(dtoUser, secretKey))
			{
				throw new HttpException(HttpError.UserNotRegistered);
			}

			return true;
		}

		/// <summary>
		/// Grants visibility by four rules, tried in order: administrators see everyone; then a
		/// case-insensitive group match; then an access row whose Group equals the other user's
		/// non-empty group; then an access row whose OtherUser names the other user. accesses must
		/// already be limited to the requesting user's rows. Example: user group "north", friend
		/// group "South", access row Group "south" gives true by the third rule.
		/// </summary>
		private static bool CanAccessEx(MoMoneyDB.UserDTO user, MoMoneyDB.UserDTO friendUser, IList<MoMoneyDB.AccessDTO> accesses)
		{
			if (user.IsAdmin)
				return true;

			if (string.Equals(user.Group, friendUser.Group, StringComparison.OrdinalIgnoreCase))
				return true;

			// The non-empty test stops an access row with an empty or missing Group from matching
			// every user whose group is also empty or missing.
			if (!string.IsNullOrEmpty(friendUser.Group) && accesses.Any(x => string.Equals(x.Group, friendUser.Group, StringComparison.OrdinalIgnoreCase)))
				return true;

			if (accesses.Any(x => string.Equals(x.OtherUser, friendUser.UserName, StringComparison.OrdinalIgnoreCase)))
				return true;

			return false;
		}

		/// <summary>
		/// Stored keys are split on CR and on LF separately, so a CR LF pair leaves an empty entry
		/// between two keys. Each entry is trimmed and compared exactly, case-sensitively. A null
		/// key list never matches.
		/// </summary>
		private bool FindSecretKey(string SecretKeys, string SecretKey)
		{
			if (SecretKeys == null)
			{
				return false;
			}

			var keys = SecretKeys.Split("\r\n".ToCharArray());
			foreach (var key in keys)
			{
				if (key.Trim() == SecretKey)
				{
					return true;
				}
			}

			return false;
		}

		private bool ValidateActivated(UserDTO dtoUser)
		{
			return dtoUser.Activated;
		}

		private bool ValidatePassword(UserDTO dtoUser, string password)
		{
			return dtoUser.Password == password;
		}

		private bool ValidateSecretKey(UserDTO dtoUser, string secretKey)
		{
			//
			// Dans MoLogin, la propriété SecretKey contient un ou plusieurs clé(s)
			// encodée(s), séparée(s) par des virgules
			//

			if (string.IsNullOrEmpty(secretKey))
			{
				// ce code ne devrait jamais se produire
				return false;
			}

			var SecretKeys = dtoUser.SecretKeys;
			// The incoming key is decoded by Encoder.Hexa and the result then by Encoder.Crypto;
			// any exception from these calls is not caught here and leaves
			// ValidateMoDrawCredentials.
			var decodedKey = Utils.Core.Encoder.Hexa.Decode(secretKey);
			decodedKey = Utils.Core.Encoder.Crypto.Decode(decodedKey);
			var keys = decodedKey.Split(new char[] { ',' });

			// Keys stored on the user row are tried first; when one matches, no activation lookup
			// or database write takes place.
			if (keys.Any(key => FindSecretKey(SecretKeys, key)))
				return true;

			// Each activation's Computer_Id is searched as a line-separated key list. The first
			// activation holding any decoded key gets its last_access stamped and ends the search.
			var activations = GetActivations(dtoUser.UserName);

			foreach (var activation in activations)
			{
				if (keys.Any(key => FindSecretKey(activation.Computer_Id, key)))
				{
					UpdateLastAccess(dtoUser.UserName, activation.Computer_Id, activation.Activation_Key);
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Matches the activation row on user, computer id and activation key together; the
		/// timestamp comes from the database's NOW(), not the application clock.
		/// </summary>
		private void UpdateLastAccess(string userName, string computerId, string activationKey)
		{
			using (var connection = CreateConnection())
			{
				var sqlQuery = "UPDATE mousers.activations SET last_access = NOW() WHERE `user` = @User AND computer_id = @ComputerId AND activation_key = @ActivationKey";
				connection.Execute(sqlQuery, new { User = userName, ComputerId = computerId, ActivationKey = activationKey });
			}
		}

		private ActivationDTO[] GetActivations(string userName)
		{
			using (var connection = CreateConnection())
			{
				var activations = connection.Query<ActivationDTO>("SELECT * FROM mousers.activations WHERE `user` = @User", new { User = userName }).ToArray();
				return activations;
			}
		}

		public MySqlQuote[] GetMoDrawQuotes(string[] quoteIds)
		{
			using (var connection = CreateConnection())
			{
				var idsSql = "q.quote_id IN @quoteIds";
				var sqlCommand = new StringBuilder();
				sqlCommand.AppendLine("SELECT");
				sqlCommand.AppendLine("	q.quote_id AS QuoteId,");
				sqlCommand.AppendLine("	q.user AS Dealer,");
				sqlCommand.AppendLine("	p.QuoteName AS QuoteName,");
				sqlCommand.AppendLine("	q.project AS Project,");
				sqlCommand.AppendLine("	q.status AS Status,");
				sqlCommand.AppendLine("	q.tech_user AS Technician,");
				sqlCommand.AppendLine("	q.tech_hours AS Hours,");
				sqlCommand.AppendLine("	p.Modified AS LastDate,");
				sqlCommand.AppendLine("	p.ListPrice AS ListPrice,");
				sqlCommand.AppendLine("	p.Weight AS Weight,");
				sqlCommand.AppendLine("	q.Reason AS Reason,");
				sqlCommand.AppendLine("	q.Product_Type AS ProductType,");
				sqlCommand.AppendLine("	q.Errors_Count AS ErrorsCount,");
				sqlCommand.AppendLine("	q.Errors AS Errors,");
				sqlCommand.AppendLine("	q.Modified_BOM AS ModifiedBOM,");
				sqlCommand.AppendLine("	q.Product_List AS Products,");
				sqlCommand.AppendLine("	q.Product_Line_List AS ProductLines,");
				sqlCommand.AppendLine("	q.orderentry_sentto AS SentToOrderEntry,");
				sqlCommand.AppendLine("	q.orderentry_note AS OrderEntryNote,");
				sqlCommand.AppendLine("	q.csr_note AS NoteCSR,");
				sqlCommand.AppendLine("	q.tech_post_valid_checked AS TechPostValidChecked,");
				sqlCommand.AppendLine("	q.tech_post_valid_by AS TechPostValidBy,");
				sqlCommand.AppendLine("	q.tech_post_valid_date AS TechPostValidDate");
				sqlCommand.AppendLine($"FROM");
				sqlCommand.AppendLine($"	modraw.salesforce_quotes q");
				sqlCommand.AppendLine($"	LEFT JOIN modraw.projects p ON q.user = p.Dealer AND q.project = p.Project");
				sqlCommand.AppendLine($"WHERE");
				sqlCommand.AppendLine($"	p.Archive = 0 AND p.Deleted = 0 AND ({idsSql});");
				var quotes = connection.Query<MySqlQuote>(sqlCommand.ToString(), new { quoteIds }).ToArray();
				return quotes;
			}
		}

		/// <summary>
		/// Returns true whenever Execute does not throw, even when no quote has that quote_name;
		/// database errors reach the caller. The UpdateQuote methods below follow the same pattern,
		/// each setting its column(s) by quote_name, whereas GetMoDrawQuotes selects by quote_id.
		/// </summary>
		public bool UpdateQuoteTechUser(string quoteName, string technician)
		{
			using (var connection = CreateConnection())
			{
				var sqlCommand = $"UPDATE modraw.salesforce_quotes SET tech_user = @technician WHERE quote_name = @quoteName";
				connection.Execute(sqlCommand, new { technician, quoteName });
				return true;
			}
		}

		public bool UpdateQuoteTechHours(string quoteName, double hours)
		{
			using (var connection = CreateConnection())
			{
				var sqlCommand = $"UPDATE modraw.salesforce_quotes SET tech_hours = @hours WHERE quote_name = @quoteName";
				connection.Execute(sqlCommand, new { hours, quoteName });
				return true;
			}
		}

		public bool UpdateQuoteStatus(string quoteName, string status)
		{
			using (var connection = CreateConnection())
			{
				var sqlCommand = $"UPDATE modraw.salesforce_quotes SET status = @status WHERE quote_name = @quoteName";
				connection.Execute(sqlCommand, new { status, quoteName });
				return true;
			}
		}

		public bool UpdateQuoteErrorCount(string quoteName, int errorsCount)
		{
			using (var connection = CreateConnection())
			{
				var sqlCommand = $"UPDATE modraw.salesforce_quotes SET errors_count = @errorsCount WHERE quote_name = @quoteName";
				connection.Execute(sqlCommand, new { errorsCount, quoteName });
				return true;
			}
		}


		public bool UpdateQuoteErrors(string quoteName, string errors)
		{
			using (var connection = CreateConnection())
			{
				var sqlCommand = $"UPDATE modraw.salesforce_quotes SET errors = @errors WHERE quote_name = @quoteName";
				connection.Execute(sqlCommand, new { errors, quoteName });
				return true;
			}
		}

		public bool UpdateQuoteProductType(string quoteName, string productType)
		{
			using (var connection = CreateConnection())
			{
				var sqlCommand = $"UPDATE modraw.salesforce_quotes SET product_type = @productType WHERE quote_name = @quoteName";
				connection.Execute(sqlCommand, new { productType, quoteName });
				return true;
			}
		}

		/// <summary>
		/// A null modifiedBOM is sent as a database NULL.
		/// </summary>
		public bool UpdateQuoteModifiedBOM(string quoteName, bool? modifiedBOM)
		{
			using (var connection = CreateConnection())
			{
				var sqlCommand = $"UPDATE modraw.salesforce_quotes SET modified_bom = @modifiedBOM WHERE quote_name = @quoteName";
				connection.Execute(sqlCommand, new { modifiedBOM, quoteName });
				return true;
			}
		}

		public bool UpdateQuoteProductList(string quoteName, string products)
		{
			using (var connection = CreateConnection())
			{
				var sqlCommand = $"UPDATE modraw.salesforce_quotes SET product_list = @products WHERE quote_name = @quoteName";
				connection.Execute(sqlCommand, new { products, quoteName });
				return true;
			}
		}

		public bool UpdateQuoteProductLineList(string quoteName, string productLines)
		{
			using (var connection = CreateConnection())
			{
				var sqlCommand = $"UPDATE modraw.salesforce_quotes SET product_line_list = @productLines WHERE quote_name = @quoteName";
				connection.Execute(sqlCommand, new { productLines, quoteName });
				return true;
			}
		}

		public bool UpdateQuoteNoteOrderEntry(string quoteName, string note)
		{
			using (var connection = CreateConnection())
			{
				var sqlCommand = $"UPDATE modraw.salesforce_quotes SET orderentry_note = @note WHERE quote_name = @quoteName";
				connection.Execute(sqlCommand, new { note, quoteName });
				return true;
			}
		}

		public bool UpdateQuoteNoteCSR(string quoteName, string note)
		{
			using (var connection = CreateConnection())
			{
				var sqlCommand = $"UPDATE modraw.salesforce_quotes SET csr_note = @note WHERE quote_name = @quoteName";
				connection.Execute(sqlCommand, new { note, quoteName });
				return true;
			}
		}

		public bool UpdateQuoteSentOrderEntry(string quoteName, bool value)
		{
			using (var connection = CreateConnection())
			{
				var sqlCommand = $"UPDATE modraw.salesforce_quotes SET orderentry_sentto = @value WHERE quote_name = @quoteName";
				connection.Execute(sqlCommand, new { value, quoteName });
				return true;
			}
		}

		/// <summary>
		/// Sets the three post-validation columns in one statement, so they change together; a null
		/// dateTime stores NULL.
		/// </summary>
		public bool UpdateQuoteTechPostValid(string quoteName, bool valid, string byTech, DateTime? dateTime)
		{
			using (var connection = CreateConnection())
			{
				var sqlCommand = $"UPDATE modraw.salesforce_quotes SET tech_post_valid_checked = @valid, tech_post_valid_by = @byTech, tech_post_valid_date = @dateTime WHERE quote_name = @quoteName";
				connection.Execute(sqlCommand, new { quoteName, valid, byTech, dateTime });
				return true;
			}
		}

		/// <summary>
		/// Returns the role's permission rows as an array, not as a comma-joined string like
		/// GetUserPermissions; an unknown role gives an empty array.
		/// </summary>
		public string[] GetRolePermissions(string roleName)
		{
			using (var connection = CreateConnection())
			{
				var sqlCommand = "SELECT permission FROM mousers.view_role_permissions where role = @Role";
				var permissions = connection.Query<string>(sqlCommand, new { Role = roleName });
				return permissions.ToArray();
			}
		}

		/// <summary>
		/// Filled by Dapper from SELECT * on mousers.users by matching column names to property
		/// names. SecretKeys holds line-separated keys, as read by FindSecretKey.
		/// </summary>
		public class UserDTO
		{
			public string UserName { get; set; }
			public string Group { get; set; }
			public string EMail { get; set; }
			public string Name { get; set; }
			public bool Activated { get; set; }
			public bool IsAdmin { get; set; }
			public string Password { get; set; }
			public string SecretKeys { get; set; }
			public string Country { get; set; }
			public string State { get; set; }
			public string Features { get; set; }
			public string DiscountGroup { get; set; }
			public string Prefix { get; set; }
			public bool AccessCountries { get; set; }
			public bool UnlimitedCarriageLength { get; set; }
			public bool GSA { get; set; }
			public bool MoDraw { get; set; }
			public bool MoManager { get; set; }
			public bool MoPricing { get; set; }
			public bool MoFreight { get; set; }
		}

		/// <summary>
		/// One grant row: User is the grantee. A non-empty Group exposes every member of that
		/// group, and OtherUser exposes one named user (see CanAccessEx).
		/// </summary>
		public class AccessDTO
		{
			public string User { get; set; }
			public string Group { get; set; }
			public string OtherUser { get; set; }
		}

		/// <summary>
		/// A row of mousers.activations; User, Computer_Id and Activation_Key together identify the
		/// row that UpdateLastAccess stamps.
		/// </summary>
		public class ActivationDTO
		{
			public int Id { get; set; }
			public string User { get; set; }
			public string Computer_Id { get; set; }
			public string Activation_Key { get; set; }
			public string Description { get; set; }
		}
	}
}
