/*
 * Sends a request to a URL and reports whether the returned JSON object has a "success" field
 * equal to true. An async variant runs the same call on a background worker.
 */
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Net.Http;

namespace MoDraw.Sessions {
    public static partial class Session {
        

        public static bool Execute(string url) {
            if (IsResultSuccess(HTTPRequest<JObject>(url))) {
                return true;
            }
            else { return false; }


        }
        public static void ExecuteAsync(string url) {
            var bw = new BackgroundWorker();
            // The result is discarded, and any exception is captured by the worker and not
            // observed, since no completion handler is attached.
            bw.DoWork += delegate { Execute(url);  };
            bw.RunWorkerAsync();
        }

        private static bool IsResultSuccess(JObject result, string field = "success") {                      
            // Compares after ToString and lowercasing, so JSON true and the string "True" both
            // pass. A missing field gives false.
            return result.GetValue(field)?.ToString().ToLower() == "true";
        }        
    }

}
