/*
 * Serves JSON calls by mapping the request path to a route method of T, binding the body's JSON
 * properties to its parameters by name, invoking it, and writing back the serialized result.
 * Process runs Authorize and then ProcessContext, turns failures into a JSON HttpError response,
 * and then drops the request from two shared maps: context to credentials, and thread to context.
 * These maps let a handler reach its own request and credentials through
 * GetCurrentHttpListenerContext and GetCurrentCredentials, but only on the thread that invoked it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Serilog;

namespace Foundation.WebServices
{
    public class HttpServiceProvider<T>
    {
        private readonly HttpRoutesManager<T> RoutesManager;
        private readonly ConcurrentDictionary<HttpListenerContext, HttpCredentials> HttpContexts = new ConcurrentDictionary<HttpListenerContext, HttpCredentials>();
        private readonly ConcurrentDictionary<Thread, HttpListenerContext> ThreadContexts = new ConcurrentDictionary<Thread, HttpListenerContext>();

        public HttpServiceProvider()
        {
            RoutesManager = new HttpRoutesManager<T>();
        }

        public void Process(HttpListenerContext context)
        {
            try
            {
                Authorize(context);
                ProcessContext(context);
            }
            catch (HttpException ex)
            {
                string uri = context?.Request?.Url?.AbsoluteUri;
                Log.Error(ex, "HttpServiceProvider:Process {absoluteUri}", uri);
                // A fresh HttpError copies code, message and details but not the stack trace, so
                // the trace is not sent to the client.
                SendError(context, new HttpError(ex.Error.Code, ex.Error.Message, ex.Error.Details));
            }
            catch (Exception ex)
            {
                string uri = context?.Request?.Url?.AbsoluteUri;
                Log.Error(ex, "HttpServiceProvider:Process {absoluteUri}", uri);
                // Any other failure, including a malformed body, is reported as the shared 520
                // error without its own text.
                SendError(context, HttpError.UnknownError);
            }

            CleartHttpListenerContext(context);
        }

        /// <summary>
        /// Unless a subclass overrides this, every request is rejected with 404.
        /// </summary>
        protected virtual void Authorize(HttpListenerContext context)
        {
            throw new HttpException(404, "", "");
        }

        protected void CleartHttpListenerContext(HttpListenerContext context)
        {
            List<Thread> removeList = new List<Thread>();
            foreach (var thread in ThreadContexts.Keys)
            {
                if (ThreadContexts[thread] == context)
                {
                    removeList.Add(thread);
                }
            }

            foreach (var removeThread in removeList)
            {
                ThreadContexts.TryRemove(removeThread, out var a);
            }

            HttpContexts.TryRemove(context, out var c);
        }

        protected HttpCredentials GetCurrentCredentials()
        {
            // Throws KeyNotFoundException when no credentials were set for this request or the
            // current thread has no context.
            return HttpContexts[GetCurrentHttpListenerContext()];
        }

        protected HttpListenerContext GetCurrentHttpListenerContext()
        {
            return ThreadContexts[Thread.CurrentThread];
        }

        protected void SendError(HttpListenerContext context, HttpError error)
        {
            try
            {
                SendResponse(context, JsonConvert.SerializeObject(error), "text/json", error.Code);
            }
            catch (ObjectDisposedException)
            {
                // The listener has answered and closed this response already: Mono's listener
                // answers a POST without Content-Length with 411 and still hands its context out.
            }
        }

        protected void SetCredentials(HttpListenerContext context, HttpCredentials credentials)
        {
            HttpContexts[context] = credentials;
        }

        protected void SetCurrentHttpListenerContext(HttpListenerContext context)
        {
            ThreadContexts[Thread.CurrentThread] = context;
        }

        private void ProcessContext(HttpListenerContext context)
        {
            // LocalPath excludes the query string, so only the path selects the route.
            var url = context.Request.Url.LocalPath;
            var bodyStream = new StreamReader(context.Request.InputStream);
            var data = JObject.Parse(bodyStream.ReadToEnd());
            var methodInfo = RoutesManager.GetMethodInfoFromUrl(url);
            if (methodInfo == null)
            {
                throw new HttpException(HttpError.UnknownResource);
            }

            var parameters = new List<object>();
            foreach (var parameter in methodInfo.GetParameters())
            {
                // Property names must equal parameter names exactly. A missing property returns
                // null, and the ToObject call on it then throws, which reaches Process as the
                // unknown error.
                var parameterData = data.GetValue(parameter.Name);
                parameters.Add(parameterData.ToObject(parameter.ParameterType));
            }

            SetCurrentHttpListenerContext(context);
            object result;
            try
            {
                // Route methods come from T but are invoked on this instance, so the provider must
                // itself be a T.
                result = methodInfo.Invoke(this, parameters.ToArray());
            }
            catch (TargetInvocationException ex)
            {
                // The handler's own exception goes on to Process, so an HttpException keeps its code.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                // Never reached; it only lets the catch block end without result being assigned.
                throw;
            }

            var json = JsonConvert.SerializeObject(result);
            SendJSON(context, json);
        }

        private void SendJSON(HttpListenerContext context, string json)
        {
            SendResponse(context, json, "text/json");
        }

        private void SendResponse(HttpListenerContext context, string content, string contentType = "text/json", int statusCode = 200)
        {
            byte[] responseBytes = Encoding.UTF8.GetBytes(content);

            context.Response.StatusCode = statusCode;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = responseBytes.Length;
            context.Response.OutputStream.Write(responseBytes, 0, responseBytes.Length);
            context.Response.OutputStream.Close();
            context.Response.Close();
        }
    }
}
