using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MoClientServer
{
    /// <summary>
    /// The files of the stand-in service, in one data folder:
    /// users/LOGIN.json (password hash and user infos), tables/NAME.json (countries, states,
    /// discount infos, colors, role permissions, ...), projects/USER/PROJECT/VERSION.dat and .json
    /// (the document and its description), templates/USER/NAME.dat and log.txt.
    /// </summary>
    public class DataStore
    {
        private readonly string Folder;
        private readonly object Gate = new object();

        public DataStore(string folder)
        {
            Folder = folder;
            Directory.CreateDirectory(folder);
        }

        public static string Hash(string password)
        {
            using (var sha = SHA256.Create())
            {
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? "")).Select(b => b.ToString("x2")));
            }
        }

        // ----- users

        public void AddUser(string login, string password, string fullName)
        {
            var infos = new JObject
            {
                ["User"] = login,
                ["Fullname"] = fullName ?? login,
                ["EMail"] = login,
                ["Group"] = "",
                ["Country"] = "",
                ["State"] = "",
                ["DiscountLevel"] = "",
                ["MoDraw"] = true,
                ["Features"] = "",
                ["Permissions"] = "",
            };
            var user = new JObject { ["Password"] = Hash(password), ["Infos"] = infos };
            Write(UserFile(login), user.ToString());
        }

        /// <summary>
        /// True when the login exists and the password is its own.
        /// </summary>
        public bool CheckPassword(string login, string password)
        {
            var user = ReadUser(login);
            return user != null && (string)user["Password"] == Hash(password);
        }

        public JObject GetUserInfos(string login)
        {
            return (JObject)ReadUser(login)?["Infos"];
        }

        public JArray GetUsers()
        {
            var users = new JArray();
            foreach (var file in Files("users", "*.json"))
            {
                users.Add(JObject.Parse(File.ReadAllText(file))["Infos"]);
            }
            return users;
        }

        private JObject ReadUser(string login)
        {
            var file = UserFile(login);
            return File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : null;
        }

        private string UserFile(string login)
        {
            return Path.Combine(Folder, "users", SafeName(login.ToLowerInvariant()) + ".json");
        }

        // ----- tables

        /// <summary>
        /// The rows of a table file of the data folder, else of the tables shipped beside the
        /// program (territories, countries, the standard role's product permissions); an empty
        /// array when neither has such a table.
        /// </summary>
        public JArray GetTable(string name)
        {
            var file = Path.Combine(Folder, "tables", SafeName(name) + ".json");
            if (!File.Exists(file))
                file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tables", SafeName(name) + ".json");
            return File.Exists(file) ? JArray.Parse(File.ReadAllText(file)) : new JArray();
        }

        /// <summary>
        /// Appends a row to a table of the data folder, numbered after the rows it has.
        /// </summary>
        public void AddRow(string name, JObject row)
        {
            ChangeTable(name, rows =>
            {
                row["Id"] = rows.Count + 1;
                rows.Add(row);
                return true;
            });
        }

        /// <summary>
        /// Reads a table, lets the change work on its rows and writes them back to the data folder,
        /// one change at a time; returns what the change returns.
        /// </summary>
        public T ChangeTable<T>(string name, Func<JArray, T> change)
        {
            lock (Gate)
            {
                var rows = GetTable(name);
                var result = change(rows);
                Write(Path.Combine(Folder, "tables", SafeName(name) + ".json"), rows.ToString());
                return result;
            }
        }

        public string GetSetting(string name, string defaultValue)
        {
            var file = Path.Combine(Folder, "tables", SafeName(name) + ".txt");
            return File.Exists(file) ? File.ReadAllText(file).Trim() : defaultValue;
        }

        // ----- projects

        public string[] GetProjectNames(string user)
        {
            return Directories("projects", SafeName(user)).Select(Path.GetFileName).ToArray();
        }

        /// <summary>
        /// Stores a new version of the project, described by the parameters the client sends.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> DescriptionNames = new System.Collections.Generic.Dictionary<string, string>
        {
            ["DiscountValue"] = "Discount",
            ["TotalItemsPrice"] = "ItemsPrice",
            ["TotalListPrice"] = "ListPrice",
            ["TotalWeight"] = "Weight",
        };

        public void SaveProject(string user, string project, JArray parameters, byte[] data)
        {
            lock (Gate)
            {
                var folder = ProjectFolder(user, project);
                int version = GetVersionNumbers(user, project).DefaultIfEmpty(0).Max() + 1;
                var description = new JObject
                {
                    ["Project"] = project,
                    ["Dealer"] = user,
                    ["Version"] = version,
                    ["LastDate"] = DateTime.Now,
                };
                // The parameters that a project description has, under its names; the others are
                // kept as they come.
                foreach (JObject parameter in parameters)
                {
                    var name = (string)parameter["Name"];
                    description[DescriptionNames.TryGetValue(name, out var field) ? field : name] = parameter["Value"];
                }
                Write(Path.Combine(folder, version + ".json"), description.ToString());
                File.WriteAllBytes(Path.Combine(folder, version + ".dat"), data);
                Write(Path.Combine(folder, "current.txt"), version.ToString());
            }
        }

        public bool ProjectExists(string user, string project)
        {
            return GetVersionNumbers(user, project).Any();
        }

        public int GetCurrentVersion(string user, string project)
        {
            var file = Path.Combine(ProjectFolder(user, project), "current.txt");
            return File.Exists(file) ? int.Parse(File.ReadAllText(file)) : GetVersionNumbers(user, project).DefaultIfEmpty(0).Max();
        }

        public void SelectVersion(string user, string project, int version)
        {
            Write(Path.Combine(ProjectFolder(user, project), "current.txt"), version.ToString());
        }

        public byte[] OpenProject(string user, string project, int version)
        {
            var file = Path.Combine(ProjectFolder(user, project), version + ".dat");
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        public JObject GetDescription(string user, string project, int version)
        {
            return JObject.Parse(File.ReadAllText(Path.Combine(ProjectFolder(user, project), version + ".json")));
        }

        public int[] GetVersionNumbers(string user, string project)
        {
            var folder = ProjectFolder(user, project);
            if (!Directory.Exists(folder)) return new int[0];
            return Directory.GetFiles(folder, "*.dat").Select(f => int.Parse(Path.GetFileNameWithoutExtension(f))).OrderBy(v => v).ToArray();
        }

        public void DeleteProject(string user, string project)
        {
            var folder = ProjectFolder(user, project);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        private string ProjectFolder(string user, string project)
        {
            return Path.Combine(Folder, "projects", SafeName(user), SafeName(project));
        }

        // ----- templates

        public string[] GetTemplateNames(string user)
        {
            return Files(Path.Combine("templates", SafeName(user)), "*.dat").Select(Path.GetFileNameWithoutExtension).ToArray();
        }

        public void SaveTemplate(string user, string name, byte[] data)
        {
            var file = TemplateFile(user, name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, data);
        }

        public byte[] OpenTemplate(string user, string name)
        {
            var file = TemplateFile(user, name);
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        public void DeleteTemplate(string user, string name)
        {
            File.Delete(TemplateFile(user, name));
        }

        private string TemplateFile(string user, string name)
        {
            return Path.Combine(Folder, "templates", SafeName(user), SafeName(name) + ".dat");
        }

        // ----- log

        public void Log(string user, string group, string message)
        {
            lock (Gate)
            {
                File.AppendAllText(Path.Combine(Folder, "log.txt"), $"{DateTime.Now:s}\t{user}\t{group}\t{message}{Environment.NewLine}");
            }
        }

        // ----- files

        private string[] Files(string folder, string pattern)
        {
            var path = Path.Combine(Folder, folder);
            return Directory.Exists(path) ? Directory.GetFiles(path, pattern) : new string[0];
        }

        private string[] Directories(string folder, string sub)
        {
            var path = Path.Combine(Folder, folder, sub);
            return Directory.Exists(path) ? Directory.GetDirectories(path) : new string[0];
        }

        private static void Write(string file, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
        }

        /// <summary>
        /// A name made safe for a file name: the characters a path may not hold become '_'.
        /// </summary>
        private static string SafeName(string name)
        {
            var invalid = Path.GetInvalidFileNameChars();
            return new string((name ?? "").Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }
    }
}
