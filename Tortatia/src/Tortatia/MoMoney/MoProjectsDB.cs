/*
 * Stores dealers' projects and templates in the Projects and Templates tables of the modraw
 * connection, with each project's binary content held in a BigData store keyed by its Projects row
 * ID. A row is live only while both Archive and Deleted are false. Saving archives the live row,
 * inserts a new one and then writes the data under the new row's ID, so older rows remain as
 * versions that GetVersions lists and SelectProjectVersion can revive. Most reads fill a DataSet
 * through DatabaseAdapter and map rows to ProjectDescription, taking dealer groups from MoMoneyDB
 * users.
 */
using Dapper;
using static Foundation.UnitSystem;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utils.Core;
using Utils.Database;

namespace Tortatia.MoMoney
{
	public class MoProjectsDB: DatabaseService, IMoProjectsDB
	{
		/// <summary>
		/// Private, so the static Instance field is the only object; the modraw connection string
		/// is read when that field is initialized.
		/// </summary>
		private MoProjectsDB()
		{
			InitializeConnection(Tortatia.Config.AllConfigs.GetConnectionString("modraw"));
		}

		/// <summary>
		/// Flags every live row for the dealer and project as archived; SaveProjectLocked calls
		/// this before inserting the new version, so only one row stays live.
		/// </summary>
		public void ArchiveProject(string user, string project)
		{
			var adapter = new DatabaseAdapter(this, "Projects",
					$"SELECT ID, Dealer, Project, Archive FROM Projects WHERE Dealer = {SQLService.CreateString(user)} AND Project = {SQLService.CreateString(project)} AND Archive = FALSE AND Deleted = FALSE");

			var dataSet = new System.Data.DataSet();

			LoadData(adapter, dataSet);

			foreach(System.Data.DataRow row in dataSet.Tables["Projects"].Rows)
			{
				row["Archive"] = true;
			}

			SaveData(adapter, dataSet);
		}

		/// <summary>
		/// Only the live row is flagged; archived versions are left as they are and still appear in
		/// GetVersions.
		/// </summary>
		public void DeleteProject(string user, string project)
		{
			var adapter = new DatabaseAdapter(this, "Projects",
					$"SELECT ID, Dealer, Project, Deleted FROM Projects WHERE Dealer = {SQLService.CreateString(user)} AND Project = {SQLService.CreateString(project)} AND Archive = FALSE AND Deleted = FALSE");

			var dataSet = new System.Data.DataSet();

			LoadData(adapter, dataSet);

			foreach(System.Data.DataRow row in dataSet.Tables["Projects"].Rows)
			{
				row["Deleted"] = true;
			}
			SaveData(adapter, dataSet);
		}

		/// <summary>
		/// Uses the same live-row filter as projects; SaveTemplate calls it so that a name keeps a
		/// single live template.
		/// </summary>
		public void DeleteTemplate(string user, string template)
		{
			var adapter = new DatabaseAdapter(this, "Templates",
					$"SELECT ID, Dealer, Template, Archive, Deleted FROM Templates WHERE Dealer = {SQLService.CreateString(user)} AND Template = {SQLService.CreateString(template)} AND Archive = FALSE AND Deleted = FALSE");

			var dataSet = new System.Data.DataSet();

			LoadData(adapter, dataSet);

			foreach(System.Data.DataRow row in dataSet.Tables["Templates"].Rows)
				row["Deleted"] = true;

			SaveData(adapter, dataSet);
		}

		/// <summary>
		/// True when at least one live row exists for the dealer and project.
		/// </summary>
		public bool Exists(string user, string project)
		{
			var adapter = new DatabaseAdapter(this, "Projects",
					$"SELECT ID, Dealer, Project FROM Projects WHERE Dealer = {SQLService.CreateString(user)} AND Project = {SQLService.CreateString(project)} AND Archive = FALSE And Deleted = FALSE");

			var dataSet = new System.Data.DataSet();

			LoadData(adapter, dataSet);

			return dataSet.Tables["Projects"].Rows.Count > 0;
		}

		/// <summary>
		/// The user's prefix from MoMoneyDB followed by the last two digits of Clock.Now's year,
		/// e.g. prefix AB gives AB plus those two digits.
		/// </summary>
		public string GetCurrentPrefix(string user)
		{
			return $"{MoMoneyDB.Instance.GetUserPrefix(user)}{Clock.Now:yy}";
		}

		/// <summary>
		/// Reads the project bytes stored under a Projects row ID; BigData is assigned only by
		/// Initialize.
		/// </summary>
		public byte[] GetProjectData(int index)
		{
			return BigData.Get(index);
		}

		/// <summary>
		/// Returns the ID of the first live row, which is also its BigData key, or -1 when the
		/// dealer has no live project of that name.
		/// </summary>
		public int GetProjectIndex(string user, string project)
		{
			var sql = $"SELECT * FROM Projects WHERE Dealer = {SQLService.CreateString(user)} AND Project = {SQLService.CreateString(project)} AND Archive = FALSE AND Deleted = FALSE";

			var dataSet = new System.Data.DataSet();

			var adapter = new DatabaseAdapter(this, "Projects", sql);

			LoadData(adapter, dataSet);

			if(dataSet.Tables["Projects"].Rows.Count > 0)
			{
				return Convert.ToInt32(dataSet.Tables["Projects"].Rows[0]["ID"]);
			}
			else
			{
				return -1;
			}
		}

		/// <summary>
		/// Both dates are formatted as yyyy-MM-dd, so their time of day is dropped; the caller's
		/// filter is parenthesized so that an OR inside it cannot escape the date condition.
		/// </summary>
		public IList<ProjectDescription> GetProjectDescriptions(string filterSql, DateTime from, DateTime to)
		{
			// The range runs from midnight of the "from" day up to, but not including, midnight
			// after the "to" day, so the whole "to" day is included.
			var filterSqlWithLastDates = $"({filterSql}) AND (Modified >= '{from:yyyy-MM-dd}' AND Modified < '{to.Date.AddDays(1):yyyy-MM-dd}')";

			return GetProjectDescriptions(filterSqlWithLastDates);
		}

		/// <summary>
		/// filterSql is inserted as raw SQL after the live-row condition, so it must be a complete
		/// boolean expression over Projects columns, such as the output of GetDealersFilter.
		/// </summary>
		public IList<ProjectDescription> GetProjectDescriptions(string filterSql)
		{
			var infos = new List<ProjectDescription>();

			var dataSet = new System.Data.DataSet();
			// Users are keyed by lower-cased name so that dealer lookups ignore case; ToDictionary
			// throws if two user names differ only in case.
			var usersDict = MoMoneyDB.Instance.GetAllUsers().ToDictionary(x => x.UserName.ToLower());

			var adapter = new DatabaseAdapter(this, "Projects",
				$@"
					SELECT
						ID, Dealer, Project, Description, Modified,
						Discount, ItemsPrice, ListPrice, Weight, CustomerPrice, `Lead`, Success, Market, Romeo,
						UserCommit, QuoteName, Status
					FROM
						Projects
					WHERE
						Archive = FALSE AND Deleted = FALSE AND ({filterSql})");

			LoadData(adapter, dataSet);

			foreach(DataRow row in dataSet.Tables["Projects"].Rows)
			{
				var info = new ProjectDescription();

				info.Dealer			= Utility.GetString(row["Dealer"]);

				var userDealer = GetUser(usersDict, info.Dealer);
				// A dealer or committer with no matching user shows "???" as its group.
				info.Dealership = userDealer?.Group ?? "???";

				info.UserCommit		= Utility.GetString(row["UserCommit"]);
				var userCommit = GetUser(usersDict, info.UserCommit);
				info.DealershipCommit = userCommit?.Group ?? "???";

				info.Romeo			= Utility.GetBoolean(row["Romeo"]);
				info.Project		= Utility.GetString(row["Project"]);
				info.QuoteName		= Utility.GetString(row["QuoteName"]);
				info.Status			= Utility.GetInteger(row["Status"]);
				info.Discount		= Utility.GetSingle(row["Discount"]);
				info.ItemsPrice		= Utility.GetSingle(row["ItemsPrice"]);
				info.ListPrice		= Utility.GetSingle(row["ListPrice"]);
				info.Weight			= Utility.GetSingle(row["Weight"]);
				info.CustomerPrice	= Utility.GetSingle(row["CustomerPrice"]);
				info.Lead			= Utility.GetString(row["Lead"]);
				info.Success		= Utility.GetInteger(row["Success"]);
				info.Market			= Utility.GetString(row["Market"]);
				info.Description	= Utility.GetString(row["Description"]);
				info.LastDate		= (DateTime)row["Modified"];
				infos.Add(info);
			}

			return infos;
		}
		
		/// <summary>
		/// Lower-cases the name to match the keys built in GetProjectDescriptions, and returns null
		/// when it is not found.
		/// </summary>
		private static MoMoneyDB.UserDTO GetUser(Dictionary<string, MoMoneyDB.UserDTO> usersDict, string user)
		{
			if(!usersDict.TryGetValue(user.ToLower(), out var userDealer))
				return null;
			return userDealer;
		}

		public IList<ProjectDescription> GetProjects(IList<string> dealers)
		{
			string filterSql = GetDealersFilter(dealers);

			return GetProjectDescriptions(filterSql);
		}

		public IList<ProjectDescription> GetProjects(IList<string> dealers, DateTime from, DateTime to)
		{
			string filterSql = GetDealersFilter(dealers);

			return GetProjectDescriptions(filterSql, from, to);
		}

		/// <summary>
		/// Quotes are live projects with a non-empty QuoteName and a Status in statuses, e.g.
		/// statuses {1, 2} add (Status = 1 OR Status = 2) to the dealer and quote conditions.
		/// </summary>
		public IList<ProjectDescription> GetQuotes(IList<string> dealers, int[] statuses)
		{
			string dealersFilter = GetDealersFilter(dealers);
			string quoteFilter = "QuoteName <> '' AND QuoteName IS NOT NULL";

			string statusFilter = GetStatusFilter(statuses);
			string filterSql = $"({dealersFilter}) AND ({quoteFilter}) AND ({statusFilter})";

			return GetProjectDescriptions(filterSql);
		}

		public IEnumerable<ProjectInfo> GetProjectsBetween(DateTime from, DateTime to)
		{
			// Unlike the date-only overload of GetProjectDescriptions, both bounds here are
			// inclusive and go through ToSql; Modified is aliased to LastModified so that
			// SelectSql can map it onto ProjectInfo.
			var sql = $"SELECT Id, Dealer, Project, QuoteName, Status, Modified AS LastModified, UserCommit FROM modraw.Projects WHERE Archive = 0 AND Deleted = 0 AND (Modified >= {ToSql(from)} AND Modified <= {ToSql(to)})";

			return base.SelectSql<ProjectInfo>(sql);
		}

		public ProjectInfo GetProjectInfo(int id)
		{
			// There is no live-row filter here, so archived or deleted rows are returned too; the
			// result is null when no row has the ID.
			var sql = $"SELECT Id, Dealer, Project, QuoteName, Status, Modified AS LastModified, UserCommit FROM modraw.Projects WHERE Id = {id}";

			return base.SelectSql<ProjectInfo>(sql).FirstOrDefault();
		}

		public IList<ProjectDescription> GetProjects(string dealer)
		{
			using(var connection = CreateConnection())
			{
				var sql = @"
					SELECT
						ID, Dealer, Project As Project, QuoteName, Status,
						Description, Modified, Discount, ItemsPrice, UserCommit,
						ListPrice, Weight, CustomerPrice, `Lead`, Success, Market, Romeo
					FROM
						Projects
					WHERE
						Archive = FALSE AND
						Deleted = FALSE AND
						Dealer = @Dealer
					";

				var dbProject = connection.Query<ProjectDTO>(sql, new { Dealer = dealer });
				var projects = new List<ProjectDescription>();

				// Keyed by the exact user name here, so the group lookup is case-sensitive, and an
				// unknown or null name gives an empty group rather than "???".
				var usersDict = MoMoneyDB.Instance.GetAllUsers().ToDictionary(x => x.UserName);

				foreach (var dbProj in dbProject)
				{
					var project = new ProjectDescription
					{
						Dealer = dbProj.Dealer,
						UserCommit = dbProj.UserCommit,
						Romeo = dbProj.Romeo,
						Project = dbProj.Project,
						QuoteName = dbProj.QuoteName,
						Status = dbProj.Status,
						Discount = dbProj.Discount,
						ItemsPrice = dbProj.ItemsPrice,
						ListPrice = dbProj.ListPrice,
						Weight = dbProj.Weight,
						CustomerPrice = dbProj.CustomerPrice,
						Lead = dbProj.Lead,
						Success = dbProj.Success,
						Market = dbProj.Market,
						Description = dbProj.Description,
						LastDate = dbProj.Modified
					};

					project.Dealership = project.Dealer != null && usersDict.ContainsKey(project.Dealer) ? usersDict[project.Dealer].Group : "";
					project.DealershipCommit = project.UserCommit != null && usersDict.ContainsKey(project.UserCommit) ? usersDict[project.UserCommit].Group : "";

					projects.Add(project);
				}

				return projects;
			}
		}

		/// <summary>
		/// Names of the dealer's live templates; the list is empty when there are none.
		/// </summary>
		public IList<string> GetTemplates(string dealer)
		{
			var templates = new List<string>();

			var adapter = new DatabaseAdapter(this, "Templates",
				$"SELECT ID, Template FROM Templates WHERE Archive = FALSE AND Deleted = FALSE AND Dealer = {SQLService.CreateString(dealer)}");

			var dataSet = new System.Data.DataSet();

			LoadData(adapter, dataSet);

			templates.AddRange(dataSet.Tables["Templates"].Rows.Cast<System.Data.DataRow>().Select(row => (string)row["Template"]));

			return templates;
		}

		/// <summary>
		/// Lists every row for the dealer and project, archived and deleted ones included; Version
		/// is the row ID and Current is true when the row is not archived.
		/// </summary>
		public IList<ProjectDescription> GetVersions(string dealer, string project)
		{
			var versions = new List<ProjectDescription>();

			var dataSet = new System.Data.DataSet();

			var adapter = new DatabaseAdapter(this, "Projects",
				$@"
					SELECT
						ID, Dealer, Project, QuoteName, Status,
						Description, Modified, Archive, UserCommit, Discount,
						ItemsPrice, ListPrice, Weight, CustomerPrice, `Lead`, Success,
						Market, Romeo
					FROM
						Projects
					WHERE
						Dealer = {SQLService.CreateString(dealer)} And Project = {SQLService.CreateString(project)}
					");

			LoadData(adapter, dataSet);

			foreach(DataRow row in dataSet.Tables["Projects"].Rows)
			{
				var info = new ProjectDescription();

				info.Dealer = dealer;
				// The group is fetched from MoMoneyDB for each row rather than from one preloaded
				// dictionary.
				info.Dealership = MoMoneyDB.Instance.GetUserGroup(info.Dealer);
				info.UserCommit = Utility.GetString(row["UserCommit"]);
				info.DealershipCommit = MoMoneyDB.Instance.GetUserGroup(info.UserCommit);
				info.Romeo = Utility.GetBoolean(row["Romeo"]);
				info.Project = Utility.GetString(row["Project"]);
				info.QuoteName = Utility.GetString(row["QuoteName"]);
				info.Status = Utility.GetInteger(row["Status"]);
				info.Discount = Utility.GetSingle(row["Discount"]);
				info.ItemsPrice = Utility.GetSingle(row["ItemsPrice"]);
				info.ListPrice = Utility.GetSingle(row["ListPrice"]);
				info.Weight = Utility.GetSingle(row["Weight"]);
				info.CustomerPrice = Utility.GetSingle(row["CustomerPrice"]);
				info.Lead = Utility.GetString(row["Lead"]);
				info.Success = Utility.GetInteger(row["Success"]);
				info.Market = Utility.GetString(row["Market"]);
				info.Description = Utility.GetString(row["Description"]);
				info.LastDate = (DateTime)row["Modified"];
				info.Current = Convert.ToInt32(row["Archive"]) == 0;
				info.Version = Convert.ToInt32(row["ID"]);
				versions.Add(info);
			}

			return versions;
		}

		/// <summary>
		/// Must run before SaveProject, OpenProject, GetProjectData, SetProjectData or UpdateIndex,
		/// since BigData is assigned only here.
		/// </summary>
		public void Initialize(string directory, bool isReadonly)
		{
			BigData = new BigDataNET.BigData(directory, isReadonly);
		}

		/// <summary>
		/// Select is lazy, so FirstOrDefault reads BigData only for the first live row; the result
		/// is null when no live row exists.
		/// </summary>
		public byte[] OpenProject(string user, string project)
		{
			var adapter = new DatabaseAdapter(this, "Projects",
				$"SELECT ID, Dealer, Project, QuoteName, Status FROM Projects WHERE Dealer = {SQLService.CreateString(user)} AND Project = {SQLService.CreateString(project)} AND Archive = FALSE AND Deleted = FALSE");

			var dataSet = new System.Data.DataSet();

			LoadData(adapter, dataSet);

			return (dataSet.Tables["Projects"]
				.Rows.Cast<System.Data.DataRow>()
				.Select(row => GetProjectData(Convert.ToInt32(row["ID"]))))
				.FirstOrDefault();
		}

		/// <summary>
		/// Template content is kept in the Data column itself, not in BigData.
		/// </summary>
		public byte[] OpenTemplate(string user, string template)
		{
			var adapter = new DatabaseAdapter(this, "Templates",
				$"SELECT ID, Dealer, Template, Data FROM Templates WHERE Dealer = {SQLService.CreateString(user)} AND Template = {SQLService.CreateString(template)} AND Archive = FALSE AND Deleted = FALSE");

			var dataSet = new System.Data.DataSet();

			LoadData(adapter, dataSet);

			return (dataSet.Tables["Templates"].Rows.Cast<System.Data.DataRow>()
				.Select(row => (byte[])row["Data"])).FirstOrDefault();
		}

		/// <summary>
		/// The lock on this shared instance keeps one save's archive, insert and ID lookup from
		/// interleaving with another save through the same instance, so GetProjectIndex finds the
		/// row that this save inserted.
		/// </summary>
		public void SaveProject(string user, string project, System.Collections.Hashtable parameters, byte[] data)
		{
			lock(this) {
				try {
					SaveProjectLocked(user, project, parameters, data);
				} catch(Exception ex) {
					// Errors are logged and passed on, so callers learn that a save failed.
					Serilog.Log.Error(ex, "MoProjectsDB.SaveProject");
					throw;
				}
			}
		}

		/// <summary>
		/// The current template is deleted before loading, so the query finds no old live row and
		/// the save adds only the new row.
		/// </summary>
		public void SaveTemplate(string user, string template, byte[] data)
		{
			var adapter = new DatabaseAdapter(this, "Templates",
				$"SELECT * FROM Templates WHERE Dealer = {SQLService.CreateString(user)} AND Template = {SQLService.CreateString(template)} AND Archive = FALSE AND Deleted = FALSE");

			var dataSet = new System.Data.DataSet();

			DeleteTemplate(user, template);

			LoadData(adapter, dataSet);

			var row = dataSet.Tables["Templates"].NewRow();

			row["Dealer"] = user;
			row["Template"] = template;
			row["Archive"] = false;
			row["Deleted"] = false;
			row["Data"] = data;

			dataSet.Tables["Templates"].Rows.Add(row);

			SaveData(adapter, dataSet);
		}

		/// <summary>
		/// Makes the row whose ID equals version live again, clearing both Archive and Deleted, and
		/// archives every other row; if no ID matches, every row ends up archived and the project
		/// has no live version.
		/// </summary>
		public void SelectProjectVersion(string user, string project, int version)
		{
			var adapter = new DatabaseAdapter(this, "Projects",
				$"SELECT ID, Dealer, Project, Archive, Deleted FROM Projects WHERE Dealer = {SQLService.CreateString(user)} AND Project = {SQLService.CreateString(project)}");

			var dataSet = new System.Data.DataSet();

			LoadData(adapter, dataSet);

			foreach(DataRow row in dataSet.Tables["Projects"].Rows)
			{
				if(Convert.ToInt32(row["ID"]) == version)
				{
					row["Archive"] = false;
					row["Deleted"] = false;
				}
				else
				{
					row["Archive"] = true;
				}
			}

			SaveData(adapter, dataSet);
		}

		/// <summary>
		/// Writes project bytes under a Projects row ID; SaveProjectLocked passes the ID of the row
		/// it just inserted.
		/// </summary>
		public void SetProjectData(int index, byte[] data)
		{
			BigData.Put(index, data);
		}

		/// <summary>
		/// Logs a load failure together with the adapter's table name and SELECT text.
		/// </summary>
		public override void ShowLoadDataError(DatabaseAdapter adapter, Exception ex)
		{
			Serilog.Log.Error(ex, "Unable to fill {tableName} {sql}", adapter.GetTableName(), adapter.GetSelectSQL());
		}

		public override void ShowSaveDataError(DatabaseAdapter adapter, Exception ex)
		{
			Serilog.Log.Error(ex, "Unable to update");
		}

		public void UpdateIndex()
		{
			BigData.UpdateIndex();
		}

		private static bool ConvertToBoolean(object value)
		{
			return Convert.ToBoolean(value);
		}

		/// <summary>
		/// A missing Hashtable entry arrives as null and becomes 0, and NaN also becomes 0, e.g. a
		/// NaN TotalWeight is stored as 0.
		/// </summary>
		private static float ConvertToSingle(object value)
		{
			if(!float.IsNaN(Convert.ToSingle(value)))
			{
				return Convert.ToSingle(value);
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// A null value from a missing key becomes an empty string.
		/// </summary>
		private static string ConvertToString(object value)
		{
			return Convert.ToString(value);
		}

		private static int ConvertToInteger(object value)
		{
			return Convert.ToInt32(value);
		}

		/// <summary>
		/// Only boxed DateTime values come through; missing keys and other types, strings included,
		/// give null rather than being parsed.
		/// </summary>
		private static DateTime? ConvertToNullableDateTime(object value)
		{
			return value as DateTime?;
		}

		/// <summary>
		/// Runs under SaveProject's lock. Archiving first leaves no live row, so after the insert
		/// GetProjectIndex finds the new row, and its ID keys the BigData write.
		/// </summary>
		private void SaveProjectLocked(string user, string project, System.Collections.Hashtable parameters, byte[] data)
		{
			var dataSet = new System.Data.DataSet();

			var sql = $"SELECT * FROM Projects WHERE Dealer = {SQLService.CreateString(user)} AND Project = {SQLService.CreateString(project)} AND Archive = FALSE AND Deleted = FALSE";

			var adapter = new DatabaseAdapter(this, "Projects", sql);

			ArchiveProject(user, project);

			LoadData(adapter, dataSet);

			var row = dataSet.Tables["Projects"].NewRow();

			row.SetField("Dealer", user);
			row.SetField("Project", project);
			row.SetField("Country", ConvertToString(parameters["Country"]));
			row.SetField("Description", ConvertToString(parameters["Description"]));
			row.SetField("Created", ConvertToNullableDateTime(parameters["DateCreated"]));
			row.SetField("Ordered", ConvertToNullableDateTime(parameters["DateOrdered"]));
			row.SetField("Shipped", ConvertToNullableDateTime(parameters["DateShipped"]));
			row.SetField("Discount", ConvertToSingle(parameters["DiscountValue"]));
			row.SetField("ItemsPrice", ConvertToSingle(parameters["TotalItemsPrice"]));
			row.SetField("ListPrice", ConvertToSingle(parameters["TotalListPrice"]));
			row.SetField("Weight", ConvertToSingle(parameters["TotalWeight"]));
			row.SetField("CustomerPrice", ConvertToSingle(parameters["CustomerPrice"]));
			row.SetField("Lead", ConvertToString(parameters["Lead"]));
			row.SetField("Success", ConvertToSingle(parameters["Success"]));
			row.SetField("Market", ConvertToString(parameters["Market"]));
			row.SetField("Romeo", false);
			row.SetField("Integra", false);
			// Modified is taken from parameters when the key is present, even if its value is
			// null; otherwise Clock.Now is used.
			row.SetField("Modified", parameters.Contains("Modified") ? ConvertToNullableDateTime(parameters["Modified"]) : Clock.Now);
			row.SetField("Archive", false);
			row.SetField("Deleted", false);

			// UserCommit is written only when both the parameter and the table column exist.
			if(parameters.Contains("UserCommit") && dataSet.Tables["Projects"].Columns.Contains("UserCommit"))
				row.SetField("UserCommit", ConvertToString(parameters["UserCommit"]));
			if(parameters.Contains("UserCreator"))
			{
				row.SetField("UserCreator", ConvertToString(parameters["UserCreator"]));
			}
			if(parameters.Contains("OriginalProject"))
			{
				row.SetField("OriginalProject", ConvertToString(parameters["OriginalProject"]));
			}
			if(parameters.Contains("Extra"))
			{
				row.SetField("Extra", ConvertToString(parameters["Extra"]));
			}
			if(parameters.Contains("QuoteName"))
			{
				row.SetField("QuoteName", ConvertToString(parameters["QuoteName"]));
			}
			// Status defaults to 0 when it is not supplied.
			if(parameters.Contains("Status"))
			{
				row.SetField("Status", ConvertToInteger(parameters["Status"]));
			}
			else
			{
				row.SetField("Status", 0);
			}

			dataSet.Tables["Projects"].Rows.Add(row);

			SaveData(adapter, dataSet);

			var index = GetProjectIndex(user, project);

			SetProjectData(index, data);
		}

		/// <summary>
		/// Joins one equality per dealer with OR, each name passed through SQLService.CreateString;
		/// callers wrap the result in parentheses so the OR does not mix with their AND conditions.
		/// </summary>
		private string GetDealersFilter(IList<string> dealers)
		{
			var filters = new List<string>();

			filters.AddRange(dealers.Select(dealer => $"Dealer = {SQLService.CreateString(dealer)}"));

			return string.Join(" OR ", filters.ToArray());
		}

		/// <summary>
		/// E.g. statuses {1, 3} give "Status = 1 OR Status = 3".
		/// </summary>
		private string GetStatusFilter(int[] statuses)
		{
			IEnumerable<string> filters = statuses.Select(x => $"Status = {x}");

			return string.Join(" OR ", filters);
		}
		/// <summary>
		/// Created once when the type is initialized, and the constructor reads the connection
		/// settings at that point.
		/// </summary>
		public static readonly IMoProjectsDB Instance = new MoProjectsDB();
		/// <summary>
		/// Store of project bytes keyed by Projects row ID; null until Initialize runs.
		/// </summary>
		protected BigDataNET.BigData BigData;
		/// <summary>
		/// Dapper maps columns to these properties by name, so the query in GetProjects(string)
		/// must select matching column names.
		/// </summary>
		private class ProjectDTO
		{
			public int ID { get; set; }
			public string Dealer { get; set; }
			public string UserCommit { get; set; }
			public bool Romeo { get; set; }
			public string Project { get; set; }
			public string QuoteName { get; set; }
			public int Status { get; set; }
			public float Discount { get; set; }
			public float ItemsPrice { get; set; }
			public float ListPrice { get; set; }
			public float Weight { get; set; }
			public float CustomerPrice { get; set; }
			public string Lead { get; set; }
			public int Success { get; set; }
			public string Market { get; set; }
			public string Description { get; set; }
			public DateTime Modified { get; set; }
		}
	}
}
