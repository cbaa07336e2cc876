/*
 * Connects the desktop app to a remote MoDraw API: it activates and logs in a MoNet account, then
 * reads and posts opportunities and quotes as JSON over HTTP. Initialize runs the startup
 * sequence: load or register the account, retry Login until it succeeds, and, if no token came
 * back, open the MoNet authorization page and poll RefreshToken until one arrives. Login stores
 * the token and login URL on the shared Account and passes returned credentials to MoClientProxy,
 * which CreateUserPassword reads when no MoNet login is set. Each data call first sets a timeout
 * and an Authorization header from those credentials, and the retry wrappers show a Retry/Cancel
 * box on every failure.
 */
using Foundation.Windows;
using Tortatia.Config;
using Tortatia.MoClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Foundation;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Utils.UI;

namespace Tortatia.MoNet
{
    public partial class MoNetHelper : IMoNetHelper
    {
        private const string MoDrawCaption = "MoDraw";
        private const string MessageCaption = "Message";
        private const string ErrorCaption = "Error";
        private const string MessageYouNeedToStartFromMoNet = "You need to start MoDraw from MoNet 2.0";
        private const string MessageNeedsToBeRegisteredInMoNet = "MoDraw needs to be registered in MoNet 2.0 before continuing.";
        private const string MessageMoNetRegisteration = "MoDraw needs to be registered in MoNet 2.0.\n\nClick OK and you will be redirected to the MoDraw authorization page of MoNet 2.0. Please login in MoNet 2.0 if necessary and authorize MoDraw.";
        private const string MessageMoDrawActivationSent = "The Activation Key has been sent to your e-mail.\nCopy/Paste it in the activation dialog box and click Activate.";
        /// <summary>
        /// Compared with the "reason" field of a failed response to tell an inactive user apart
        /// from other failures, both when logging in and when requesting a key.
        /// </summary>
        private const string ReasonUserNotActivated = "user_not_activated";

        /// <summary>
        /// Shared instance; MoNetMain reads Account through it, so Reset here also changes what
        /// MoNetMain.GetApplication returns.
        /// </summary>
        public static readonly IMoNetHelper Instance = new MoNetHelper();

        /// <summary>
        /// When true, ConfigureAuthorization adds the UseMoNetApi header; only
        /// PostOpportunityAsMoNetApi changes it, and only for the length of one post.
        /// </summary>
        private bool UseMoNetApi = false;

        /// <summary>
        /// Read from configuration on each access; used only to build the authorization URL in
        /// RegisterMoNet, together with CallbackUrl.
        /// </summary>
        private string ConsumerKey => AllConfigs.ConsumerKey;

        private string CallbackUrl => AllConfigs.CallbackUrl;

        /// <summary>
        /// Replaced wholesale by Reset; every request builder reads the login, computer id,
        /// activation key and token from whichever instance is current.
        /// </summary>
        public MoNetAccount Account { get; private set; } = new MoNetAccount();

        /// <summary>
        /// Shape of the JSON body returned with a 400 status; SaveQuote2 deserializes it only to
        /// show Message. Json.NET fills it through the constructor, matching title and message by
        /// parameter name.
        /// </summary>
        public class BadRequestResponse
        {
            public string Title { get; set; }
            public string Message { get; set; }

            public BadRequestResponse(string title, string message)
            {
                this.Title = title;
                this.Message = message;
            }
        }

        /// <summary>
        /// Outcomes of Login: Initialize stops on UserNotActivated and reopens the activation
        /// dialog on Failed.
        /// </summary>
        private enum LoginResultEnum
        {
            Success,
            UserNotActivated,
            Failed
        }

        public MoNetHelper()
        {
        }

        /// <summary>
        /// Sends user, password and computer id as escaped query values, with null sent as empty,
        /// and returns the response's success flag; on failure the response's message field is
        /// shown as an error before returning false.
        /// </summary>
        public bool ActivateMoDraw(string user, string password, string computerId)
        {
            Cursor.Current = Cursors.WaitCursor;
            JObject result = HttpRequest<JObject>($"{AllConfigs.MoDrawApiBaseUrl}/activate?user={Uri.EscapeDataString(user ?? string.Empty)}&password={Uri.EscapeDataString(password ?? string.Empty)}&computer_id={Uri.EscapeDataString(computerId ?? string.Empty)}");
            Cursor.Current = Cursors.Default;

            if (IsResultSuccess(result))
            {
                return true;
            }

            UIService.ShowError(result.GetValue("message").ToString(), ErrorCaption);
            return false;
        }

        /// <summary>
        /// Returns the full opportunity list, or null when the user cancels after a failed request;
        /// GetLeadsMoNet turns that null into an empty list.
        /// </summary>
        public IEnumerable<Opportunity>? GetOpportunities()
        {
            using (var client = new HttpClient())
            {
                string url = $"{AllConfigs.MoDrawApiBaseUrl}/monet/opportunities";
                return HttpGetWithRetry<IEnumerable<Opportunity>>(client, url);
            }
        }

        /// <summary>
        /// The TEST and CONSULTATION ids return null without contacting the server, so
        /// LoadLeadInfoMoNet yields null for them; any other id, null included, falls to the
        /// default branch and is fetched.
        /// </summary>
        public Opportunity GetOpportunity(string opportunityId)
        {
            switch (opportunityId)
            {
                case "TEST":
                    return null;

                case "CONSULTATION":
                    return null;

                default:
                    return GetOpportunityDirect(opportunityId);
            }
        }

        private Opportunity GetOpportunityDirect(string opportunityId)
        {
            using (var client = new HttpClient())
            {
                string url = $"{AllConfigs.MoDrawApiBaseUrl}/monet/opportunities/{opportunityId}";
                return HttpGetWithRetry<Opportunity>(client, url);
            }
        }

        /// <summary>
        /// Sets the flag so this one post carries the UseMoNetApi header even without the planner
        /// role, then puts back the earlier value; e.g. false becomes true during the post and
        /// false again after it.
        /// </summary>
        public void PostOpportunityAsMoNetApi(string opportunityId, object item)
        {
            var useMoNetApi = this.UseMoNetApi;
            this.UseMoNetApi = true;
            this.PostOpportunity(opportunityId, item);
            this.UseMoNetApi = useMoNetApi;
        }

        /// <summary>
        /// Null, empty, TEST and CONSULTATION ids are ignored without any request; any other id is
        /// serialized and posted, with Retry/Cancel prompts on failure and no result reported to
        /// the caller.
        /// </summary>
        public void PostOpportunity(string opportunityId, object item)
        {
            if (string.IsNullOrEmpty(opportunityId))
                return;

            switch (opportunityId)
            {
                case "TEST":
                    return;

                case "CONSULTATION":
                    return;

                default:
                    this.PostOpportunityDirect(opportunityId, item);
                    return;
            }
        }

        /// <summary>
        /// The item is serialized with default Json.NET settings and posted to the same per-id URL
        /// that GetOpportunityDirect reads from.
        /// </summary>
        private void PostOpportunityDirect(string opportunityId, object item)
        {
            using (var client = new HttpClient())
            {
                string url = $"{AllConfigs.MoDrawApiBaseUrl}/monet/opportunities/{opportunityId}";
                string body = JsonConvert.SerializeObject(item);
                this.HttpPostWithRetry(client, url, body);
            }
        }

        /// <summary>
        /// Returns false only when activation cannot go on: the key request fails or the server
        /// reports the user as not activated. With no loaded account, a key is first e-mailed and
        /// the activation dialog is shown. If login succeeds without a token, RegisterMoNet blocks
        /// until one arrives or ends the process.
        /// </summary>
        public bool Initialize(string monetLogin)
        {
            Account.Initialize(monetLogin);

            if (!Account.Load())
            {
                if (this.SendActivationKey())
                {
                    this.RegisterAccount();
                }
                else
                {
                    Account.Delete();
                    return false;
                }
            }

            // There is no retry cap: a Failed login reopens the activation dialog and tries again,
            // and only Success or UserNotActivated leave the loop.
            while (true)
            {
                LoginResultEnum loginResult = this.Login();
                if (loginResult == LoginResultEnum.Success)
                {
                    break;
                }
                else if (loginResult == LoginResultEnum.UserNotActivated)
                {
                    this.ShowUserNotActivated();
                    return false;
                }
                else
                {
                    this.RegisterAccount();
                }
            }

            // Login can succeed with an empty token; that case still needs the browser
            // authorization step before returning true.
            if (string.IsNullOrEmpty(Account.Token))
            {
                this.RegisterMoNet();
            }

            return true;
        }

        /// <summary>
        /// Compares the field's text with "true" after lowering it, so a JSON boolean true (text
        /// "True") and the string "TRUE" both pass. A missing field makes GetValue return null, and
        /// the ToString call then throws.
        /// </summary>
        private static bool IsResultSuccess(JObject result, string field = "success")
        {
            return result.GetValue(field).ToString().ToLower() == "true";
        }

        /// <summary>
        /// The null-conditional access means a response without a reason field simply fails the
        /// match instead of throwing.
        /// </summary>
        private static bool IsUserNotActivated(JObject result)
        {
            return result.GetValue("reason")?.ToString() == ReasonUserNotActivated;
        }

        /// <summary>
        /// The current login fills the first placeholder of the localized message.
        /// </summary>
        private void ShowUserNotActivated()
        {
            UIService.ShowError(
                string.Format(Globalization.GetText("MoNet.UserNotActivated.Message"), Account.MoNetLogin),
                Globalization.GetText("MoNet.UserNotActivated.Title"));
        }

        /// <summary>
        /// Requests a token with the login, computer id and activation key. On success it stores
        /// the token and the login URL on Account and hands the returned user and password to
        /// MoClientProxy; if any of these four fields is missing, GetValue returns null and the
        /// ToString call throws.
        /// </summary>
        private LoginResultEnum Login()
        {
            JObject result = HttpRequest<JObject>(
                $"{AllConfigs.MoDrawApiBaseUrl}/login?method=salesforce&salesforce_login={Uri.EscapeDataString(Account.MoNetLogin ?? string.Empty)}&computer_id={Uri.EscapeDataString(Account.ComputerId ?? string.Empty)}&activation_key={Uri.EscapeDataString(Account.ActivationKey ?? string.Empty)}");
            if (!IsResultSuccess(result))
            {
                if (IsUserNotActivated(result))
                {
                    return LoginResultEnum.UserNotActivated;
                }
                else
                {
                    return LoginResultEnum.Failed;
                }
            }

            Account.Token = result.GetValue("token").ToString();
            Account.MoNetLoginUrl = result.GetValue("salesforce_login_url").ToString();
            string user = result.GetValue("user").ToString();
            string password = result.GetValue("password").ToString();
            MoClientProxy.Instance.SetCredentials(user, password);
            MoClientProxy.Instance.MoNetLogin = true;

            return LoginResultEnum.Success;
        }

        /// <summary>
        /// A failed login, or one whose response has an empty login field, returns quietly; a
        /// non-empty value shows the start-from-MoNet error and ends the process with exit code 0.
        /// </summary>
        public void LoginWithMoDraw(string user, string password)
        {
            var result = HttpRequest<JObject>($"{AllConfigs.MoDrawApiBaseUrl}/login?method=modraw&user={Uri.EscapeDataString(user ?? string.Empty)}&password={Uri.EscapeDataString(password ?? string.Empty)}");
            if (!IsResultSuccess(result))
            {
                return;
            }

            string? message = result.GetValue("salesforce_login").ToString();
            if (string.IsNullOrEmpty(message))
            {
                return;
            }

            UIService.ShowError(MessageYouNeedToStartFromMoNet, ErrorCaption);
            System.Environment.Exit(0);
        }

        /// <summary>
        /// Only a successful response updates Account.Token, so while authorization is pending the
        /// token stays empty and RegisterMoNet keeps polling.
        /// </summary>
        private void RefreshToken()
        {
            JObject result = HttpRequest<JObject>($"{AllConfigs.MoDrawApiBaseUrl}/salesforce-get-token?salesforce_login={Uri.EscapeDataString(Account.MoNetLogin ?? string.Empty)}&computer_id={Uri.EscapeDataString(Account.ComputerId ?? string.Empty)}&activation_key={Uri.EscapeDataString(Account.ActivationKey ?? string.Empty)}");
            if (IsResultSuccess(result))
            {
                Account.Token = result.GetValue("token").ToString();
            }
        }

        /// <summary>
        /// Saves the account only when the dialog closes with OK; a cancel saves nothing, and
        /// Initialize's loop then calls Login again.
        /// </summary>
        private void RegisterAccount()
        {
            MoNetActivationForm form = new MoNetActivationForm();
            if (form.ShowDialog() == DialogResult.OK)
            {
                Account.Save();
            }
        }

        /// <summary>
        /// Builds an OAuth authorization-code request on the login URL Login returned, using the
        /// configured consumer key and callback and a state of "main:" plus the login. It opens the
        /// request in the browser, then polls RefreshToken once a second until a token appears.
        /// </summary>
        private void RegisterMoNet()
        {
            string url = $"{this.Account.MoNetLoginUrl}?response_type=code&client_id={this.ConsumerKey}&redirect_uri={this.CallbackUrl}&state=main:{this.Account.MoNetLogin}";
            UIService.ShowInformation(MessageMoNetRegisteration, MessageCaption);
            ProcessHelper.OpenUrl(url);

            // index counts polls: the check runs after each one-second sleep, so the prompt first
            // appears on the 122nd poll, when index is 121. Retry reopens the page and restarts
            // the count; Cancel ends the process.
            int index = 0;
            while (string.IsNullOrEmpty(Account.Token))
            {
                RefreshToken();
                Thread.Sleep(1000);
                if (index > 2 * 60)
                {
                    if (System.Windows.Forms.MessageBox.Show(MessageNeedsToBeRegisteredInMoNet, MoDrawCaption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand) == DialogResult.Retry)
                    {
                        ProcessHelper.OpenUrl(url);
                        index = 0;
                    }
                    else
                    {
                        Environment.Exit(0);
                    }
                }
                index++;
            }
        }

        /// <summary>
        /// Only swaps in a fresh account object; nothing is saved or deleted here.
        /// </summary>
        public void Reset()
        {
            this.Account = new MoNetAccount();
        }

        /// <summary>
        /// Posts the quote as JSON to the opportunity's quotes URL with Retry/Cancel prompts; a
        /// cancel returns exactly like a success.
        /// </summary>
        public void SaveQuote(MoDrawQuote quote)
        {
            string body = JObject.FromObject(quote).ToString();
            string url = $"{AllConfigs.MoDrawApiBaseUrl}/monet/quotes/{quote.OpportunityId}";
            using (var client = new HttpClient())
            {
                this.HttpPostWithRetry(client, url, body);
            }
        }

        /// <summary>
        /// Posts once, without retry, and reports each outcome itself. A thrown exception shows its
        /// base message, a 400 shows Message from the BadRequestResponse body, and any other status
        /// except 200 shows the status name. Other 2xx codes such as 201 are therefore reported as
        /// errors.
        /// </summary>
        public void SaveQuote2(MoDrawQuote quote)
        {
            string body = JObject.FromObject(quote).ToString();
            string url = $"{AllConfigs.MoDrawApiBaseUrl}/monet/quotes/{quote.OpportunityId}";
            using (var client = new HttpClient())
            {
                HttpStatusCode status;
                string response;
                try
                {
                    (status, response) = this.HttpPostSync(client, url, body);
                }
                catch (Exception exception)
                {
                    UIService.ShowError($"{exception.GetBaseException().Message}:\n\nTransfert Quote Error", "Transfert Quote Error");
                    return;
                }
                if (status != HttpStatusCode.OK)
                {
                    if (status == HttpStatusCode.BadRequest)
                    {
                        var message = JsonConvert.DeserializeObject<BadRequestResponse?>(response);
                        UIService.ShowError($"Transfert Quote Error:\n\n{message!.Message}", "Transfert Quote Error");
                    }
                    else
                    {
                        UIService.ShowError($"{status}:\n\nTransfert Quote Error", "Transfert Quote Error");
                    }
                }
            }
        }

        /// <summary>
        /// Asks the server to e-mail an activation key for this login and computer. It returns true
        /// after pointing the user to that mail, or false after showing either the not-activated
        /// message or the server's message field.
        /// </summary>
        private bool SendActivationKey()
        {
            Cursor.Current = Cursors.WaitCursor;
            JObject result = HttpRequest<JObject>($"{AllConfigs.MoDrawApiBaseUrl}/request-activation?salesforce_login={Uri.EscapeDataString(Account.MoNetLogin ?? string.Empty)}&computer_id={Uri.EscapeDataString(Account.ComputerId ?? string.Empty)}");
            Cursor.Current = Cursors.Default;

            if (IsResultSuccess(result))
            {
                UIService.ShowInformation(MessageMoDrawActivationSent, MessageCaption);
                return true;
            }

            if (IsUserNotActivated(result))
            {
                this.ShowUserNotActivated();
                return false;
            }

            UIService.ShowError(result.GetValue("message").ToString(), ErrorCaption);
            return false;
        }

        /// <summary>
        /// Authorization and a two-minute timeout are set once, before the loop, and then the same
        /// client repeats the GET until it succeeds or the user picks Cancel. Cancel returns
        /// default(T), which is null for the reference types requested here. Each failure copies
        /// the message, URL and stack trace to the clipboard before asking. CursorService.Leave is
        /// called on both exits to pair with the single Enter.
        /// </summary>
        private T HttpGetWithRetry<T>(HttpClient client, string url)
        {
            this.ConfigureAuthorization(client, TimeSpan.FromMinutes(2));
            CursorService.Enter(Cursors.WaitCursor);
            while (true)
            {
                try
                {
                    var result = this.HttpGet<T>(client, url);
                    CursorService.Leave();
                    return result;
                }
                catch (Exception exception)
                {
                    string message = $"{exception.Message}:\n\n{url}";
                    Clipboard.SetText(message + "\n\n" + exception.StackTrace);
                    if (System.Windows.Forms.MessageBox.Show(message, ErrorCaption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand) != DialogResult.Retry)
                    {
                        CursorService.Leave();
                        return default;
                    }
                }
            }
        }

        /// <summary>
        /// Blocks on the async calls; a non-success status throws from EnsureSuccessStatusCode and
        /// is caught by the retry loop. A body of literal JSON null deserializes to null.
        /// </summary>
        private T HttpGet<T>(HttpClient client, string url)
        {
            var response = client.GetAsync(url).Result;
            response.EnsureSuccessStatusCode();
            string result = response.Content.ReadAsStringAsync().Result;
            return JsonConvert.DeserializeObject<T>(result);
        }

        /// <summary>
        /// Same retry pattern as HttpGetWithRetry, but with a five-minute timeout, no cursor change
        /// and no return value, so callers cannot tell success from giving up.
        /// </summary>
        private void HttpPostWithRetry(HttpClient client, string url, string body)
        {
            this.ConfigureAuthorization(client, TimeSpan.FromMinutes(5));
            while (true)
            {
                try
                {
                    this.HttpPost(client, url, body);
                    return;
                }
                catch (Exception exception)
                {
                    string message = $"{exception.Message}:\n\n{url}";
                    Clipboard.SetText(message + "\n\n" + exception.StackTrace);
                    if (System.Windows.Forms.MessageBox.Show(message, ErrorCaption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand) != DialogResult.Retry)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Sends the body as UTF-8 application/json. A non-success status throws from
        /// EnsureSuccessStatusCode, and a faulted request throws when Wait observes it;
        /// HttpPostWithRetry catches both.
        /// </summary>
        private void HttpPost(HttpClient client, string url, string body)
        {
            var stringContent = new StringContent($"{body}", Encoding.UTF8, "application/json");
            var task = client.PostAsync(url, stringContent);
            task.Wait(TimeSpan.FromMinutes(5));
            task.Result.EnsureSuccessStatusCode();
        }

        /// <summary>
        /// Unlike HttpPost, this sets up authorization itself and does not throw on error statuses.
        /// It returns the status code and body text so SaveQuote2 can read a 400 body; a request
        /// that fails outright still throws.
        /// </summary>
        private (HttpStatusCode, string) HttpPostSync(HttpClient client, string url, string body)
        {
            this.ConfigureAuthorization(client, TimeSpan.FromMinutes(5));
            var stringContent = new StringContent($"{body}", Encoding.UTF8, "application/json");
            var task = client.PostAsync(url, stringContent);
            task.Wait(TimeSpan.FromMinutes(5));
            var response = task.Result.Content.ReadAsStringAsync().WaitResult(5000);
            return (task.Result.StatusCode, response);
        }

        /// <summary>
        /// Adds the Authorization header (and UseMoNetApi=1 for planners or when the flag is set)
        /// rather than replacing it. HttpClient.Timeout can only be set before the first request.
        /// Both rules hold here because every caller creates a new HttpClient for each call.
        /// </summary>
        private void ConfigureAuthorization(HttpClient client, TimeSpan timeout)
        {
            var (user, password) = this.CreateUserPassword();
            var authorizationValue = Foundation.WebServices.HttpServiceProxy<object>.CreateAuthorizationValue(user, password);
            client.Timeout = timeout;
            client.DefaultRequestHeaders.Add("Authorization", authorizationValue);
            if (Tortatia.MoClient.MoClientAccess.HasRolePlanner() || this.UseMoNetApi)
            {
                client.DefaultRequestHeaders.Add("UseMoNetApi", "1");
            }
        }

        /// <summary>
        /// With a MoNet login, credentials come from the account; otherwise they are the user and
        /// password MoClientProxy holds, which Login sets.
        /// </summary>
        private (string, string) CreateUserPassword()
        {
            if (MoNetMain.GetApplication() == MoNetMain.ApplicationEnum.MoNet)
            {
                return CreateMoNetUserPassword();
            }

            string? user = MoClientProxy.Instance.GetUser();
            string? password = MoClientProxy.Instance.GetPassword();
            return (user, password);
        }

        /// <summary>
        /// The password joins computer id and activation key with @, e.g. PC1 and ABC give PC1@ABC;
        /// null parts become empty text, so with both missing the password is just "@".
        /// </summary>
        private (string, string) CreateMoNetUserPassword()
        {
            string? user = this.Account.MoNetLogin;
            string? password = $"{this.Account.ComputerId}@{this.Account.ActivationKey}";
            return (user, password);
        }

    }
}
