/*
 * Tracks which project each connected user holds in the modraw ProjectLocks table, keeping one row
 * per connected user. SetProjectLock and its Open/Save shortcuts first insert a bare row for the
 * connected user when none exists, then update that row, so a user's new lock replaces the
 * previous one. GetProjectLock reports whether a dealer's project is held. Rows with a project can
 * be listed and then deleted by ID in one transaction. The connected user "server" never writes a
 * lock.
 */
using Dapper;
using Tortatia.Products;
using MySqlConnector;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;

namespace Tortatia.MoMoney
{
	public class MoProjectLocksDB : IMoProjectLocksDB
	{
		/// <summary>
		/// The private constructor makes this the only instance.
		/// </summary>
		public static readonly IMoProjectLocksDB Instance = new MoProjectLocksDB();

		private MoProjectLocksDB()
		{
		}

		protected IDbConnection CreateConnection()
		{
			return new MySqlConnection(Tortatia.Config.AllConfigs.GetConnectionString("modraw"));
		}

		/// <summary>
		/// Compares in lowercase, so "Server" and "SERVER" are refused too.
		/// </summary>
		private bool CanLock(string connectedUser)
		{
			if (connectedUser?.ToLower() == "server")
				return false;

			return true;
		}

		/// <summary>
		/// Starts from an unlocked result. The user is compared lowercased in SQL and the project
		/// exactly; if several rows match, the last one read wins.
		/// </summary>
		public ProjectLock GetProjectLock(string connectedUser, string user, string project)
		{
			var projectLock = new ProjectLock();
			projectLock.ConnectedUser = connectedUser;
			projectLock.User = user;
			projectLock.Project = project;
			projectLock.UserLock = "";
			projectLock.Locked = false;

			using (var connection = CreateConnection())
			{
				var projectLockDTOs = connection.Query<ProjectLockDTO>("SELECT * FROM modraw.`ProjectLocks` WHERE LOWER(`User`) = @user AND `Project` = @project", new { user = user.ToLower(), project = project });

				foreach (var projectLockDTO in projectLockDTOs)
				{
					projectLock.Locked = true;
					projectLock.Opened = projectLockDTO.Opened;
					projectLock.Saved = projectLockDTO.Saved;
					projectLock.UserLock = projectLockDTO.ConnectedUser;
					projectLock.LastDate = projectLockDTO.TimeStamp;
				}

				return projectLock;
			}
		}

		public void SetProjectLock(string connectedUser, string user, string project, bool opened, bool saved)
		{
			if (!CanLock(connectedUser))
			{
				return;
			}

			// Ensures the row exists, because the UPDATE below only changes an existing row
			// matched by connected user.
			ForceConnectedUser(connectedUser);

			using (var connection = CreateConnection())
			{
				var sqlQuery = "UPDATE modraw.`ProjectLocks` SET `User` = @user, Project = @project, TimeStamp = NOW(), Opened = @opened, Saved = @saved WHERE LOWER(ConnectedUser) = @connectedUser";
				connection.Execute(sqlQuery, new { user, project, opened, saved, connectedUser = connectedUser.ToLower() });
			}
		}

		public void SetProjectLockOpen(string connectedUser, string user, string project)
		{
			SetProjectLock(connectedUser, user, project, true, false);
		}

		public void SetProjectLockSave(string connectedUser, string user, string project)
		{
			SetProjectLock(connectedUser, user, project, false, true);
		}

		private bool ExistsConnectedUser(string connectedUser)
		{
			using (var connection = CreateConnection())
			{
				var projectLockDTOs = connection.Query<ProjectLockDTO>("SELECT * FROM modraw.`ProjectLocks` WHERE LOWER(`ConnectedUser`) = @connectedUser", new { connectedUser = connectedUser.ToLower() });
				return projectLockDTOs.Any();
			}
		}

		private void ForceConnectedUser(string connectedUser)
		{
			if (!CanLock(connectedUser))
			{
				return;
			}

			if (ExistsConnectedUser(connectedUser))
			{
				return;
			}

			using (var connection = CreateConnection())
			{
				var sqlQuery = "INSERT INTO modraw.`ProjectLocks` (`ConnectedUser`, `TimeStamp`) VALUES (@connectedUser, NOW())";
				connection.Execute(sqlQuery, new { connectedUser = connectedUser });
			}
		}

		public ProjectLockDTO[] GetProjectLocks()
		{
			using (var connection = CreateConnection())
			{
				var projectLockDTOs = connection.Query<ProjectLockDTO>("SELECT * FROM modraw.`ProjectLocks` WHERE Project <> ''").ToArray();
				return projectLockDTOs;
			}
		}

		/// <summary>
		/// Opens the connection explicitly because a transaction needs an open connection. Any
		/// failed delete rolls back every delete and returns false; an empty array commits nothing
		/// and returns true.
		/// </summary>
		public bool UnlockProjects(ProjectLockDTO[] projectLockDTOs)
		{
			using (var connection = CreateConnection())
			{
				connection.Open();

				using (var dbTransaction = connection.BeginTransaction())
				{
					try
					{
						foreach (var projectLockDTO in projectLockDTOs)
						{
							connection.Execute("DELETE FROM modraw.`ProjectLocks` WHERE ID = @id", new { id = projectLockDTO.ID }, transaction: dbTransaction);
						}

						dbTransaction.Commit();
						return true;
					}
					catch (Exception ex)
					{
						Serilog.Log.Error(ex, "MoProjectLocksDB::UnlockProjects");
						dbTransaction.Rollback();
						return false;
					}
				}
			}
		}
	}
}
