/*
 * Reads the activations stored under the current user's registry key and returns one Account per
 * value: the login comes from the value name and the key from the value data. While reading, a
 * login that matches the left side of a fixed old-to-new table is renamed in place. The old value
 * is deleted and the same data is rewritten under "Activation:" plus the new login, so later calls
 * read the new name directly.
 */
using Microsoft.Win32;
using System.Collections.Generic;

namespace Tortatia.MoDraw.Login
{
    public class Account
    {
        public string Login { get; set; }
        public string Key { get; set; }
    }

    public static class Accounts
    {
        public static IEnumerable<Account> GetStoredAccounts()
        {
            var accounts = new List<Account>();

            // CreateSubKey opens the key, or creates it when it is absent, so on a first run the
            // loop sees no values and an empty list is returned.
            RegistryKey registryKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\VB and VBA Program Settings\\MoDraw\\Activations");
            var emailMappings = new List<(string, string)>
            {
                ("user01@dealer-c.example", "user01@dealer-d.example"),
                ("user02@dealer-a.example", "user02@dealer-b.example"),
                ("user03@dealer-a.example", "user03@dealer-b.example"),
                ("user04@dealer-a.example", "user04@dealer-b.example"),
                ("user05@dealer-a.example", "User05@dealer-b.example"),
                ("user06@dealer-a.example", "User06@dealer-b.example"),
                ("user07@dealer-a.example", "user07@dealer-b.example"),
                ("user08@dealer-a.example", "user08@dealer-b.example"),
                ("user09@dealer-e.example", "user09.other@dealer-f.example"),
                ("user10@dealer-g.example", "user10@dealer-h.example"),
                ("User11@dealer-i.example", "user11@dealer-h.example")
            };
            var index = 0;
            // GetValueNames returns an array, so deleting and adding values inside the loop does
            // not change what is iterated. Each name must contain a colon; the text after the
            // first colon (up to any second one) is taken as the login.
            foreach (var valueName in registryKey.GetValueNames())
            {
                var value = registryKey.GetValue(valueName);

                // map former account emails to their new addresses
                var accountEmail = valueName.Split(':')[1];

                // Matching ignores case and the loop does not stop after a hit, so a later entry
                // whose left side equals the new login would rename it again.
                foreach (var (currentEmail, newEmail) in emailMappings)
                {
                    if (string.Compare(accountEmail, currentEmail, ignoreCase: true) == 0)
                    {
                        accountEmail = newEmail;

                        registryKey.DeleteValue(valueName);
                        registryKey.SetValue("Activation:" + accountEmail, value);
                    }
                }

                // Key holds the value data formatted as text through interpolation.
                accounts.Add(new Account
                {
                    Login = accountEmail,
                    Key = $"{value}"
                });
            }

            return accounts;
        }
    }
}
