// Stand-in for the Microsoft identity platform (sign-in service and browser) that MSAL talks to.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Extensibility;

namespace SignInStandIn
{
    /// <summary>
    /// Answers MSAL's requests in-process and signs in the login hint's account with no password check;
    /// its tokens live for the time given.
    /// </summary>
    public class SignInService : IMsalHttpClientFactory, ICustomWebUi
    {
        readonly TimeSpan lifetime;
        // Codes and refresh tokens issued, each to the account it signs in.
        readonly ConcurrentDictionary<string, string> accounts = new ConcurrentDictionary<string, string>();
        readonly HttpClient client;

        public SignInService(TimeSpan tokenLifetime)
        {
            lifetime = tokenLifetime;
            client = new HttpClient(new Handler(Answer));
        }

        public HttpClient GetHttpClient()
        {
            return client;
        }

        public Task<Uri> AcquireAuthorizationCodeAsync(Uri authorizationUri, Uri redirectUri, CancellationToken cancellationToken)
        {
            var query = Parse(authorizationUri.Query.TrimStart('?'));
            string code = Guid.NewGuid().ToString("N");
            // The browser step shows no page: the code goes to whatever account login_hint names,
            // so the request must carry one.
            accounts[code] = query["login_hint"];
            return Task.FromResult(new Uri(redirectUri + "?code=" + code + "&state=" + Uri.EscapeDataString(query["state"])));
        }

        string Answer(HttpRequestMessage request, string body)
        {
            Uri uri = request.RequestUri;
            string site = uri.GetLeftPart(UriPartial.Authority);
            if (uri.AbsolutePath.EndsWith("/discovery/instance"))
            {
                string tenant = new Uri(Parse(uri.Query.TrimStart('?'))["authorization_endpoint"]).Segments[1].TrimEnd('/');
                return "{\"tenant_discovery_endpoint\":\"" + site + "/" + tenant + "/v2.0/.well-known/openid-configuration\",\"api-version\":\"1.1\","
                    + "\"metadata\":[{\"preferred_network\":\"" + uri.Host + "\",\"preferred_cache\":\"" + uri.Host + "\",\"aliases\":[\"" + uri.Host + "\"]}]}";
            }
            if (uri.AbsolutePath.EndsWith("/oauth2/v2.0/token"))
            {
                var form = Parse(body);
                string grant = form["grant_type"] == "authorization_code" ? form["code"] : form["refresh_token"];
                string account;
                // Codes and refresh tokens stay valid after use and never expire here, whereas the
                // identity platform redeems an authorization code only once.
                if (!accounts.TryGetValue(grant, out account))
                {
                    return null;
                }
                string refresh = Guid.NewGuid().ToString("N");
                accounts[refresh] = account;
                // Object and tenant ids are GUIDs hashed from the lower-cased address and its
                // domain, so the same address always gets the same ids, unlike the platform's
                // assigned ones.
                string uid = NameGuid(account), tid = NameGuid(account.Substring(account.IndexOf('@') + 1));
                long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), expires = (long)lifetime.TotalSeconds;
                // With alg none and an empty signature part, the ID token is unsigned, unlike the
                // identity platform's, which signs its tokens.
                string idToken = Base64Url("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + Base64Url("{\"ver\":\"2.0\",\"iss\":\"" + site + "/" + tid
                    + "/v2.0\",\"aud\":\"" + form["client_id"] + "\",\"iat\":" + now + ",\"nbf\":" + now + ",\"exp\":" + (now + expires)
                    + ",\"oid\":\"" + uid + "\",\"sub\":\"" + uid + "\",\"tid\":\"" + tid + "\",\"name\":\"" + account
                    + "\",\"preferred_username\":\"" + account + "\"}") + ".";
                return "{\"token_type\":\"Bearer\",\"access_token\":\"" + Guid.NewGuid().ToString("N") + "\",\"refresh_token\":\"" + refresh
                    + "\",\"expires_in\":" + expires + ",\"ext_expires_in\":" + expires + ",\"scope\":\"" + form["scope"]
                    + "\",\"client_info\":\"" + Base64Url("{\"uid\":\"" + uid + "\",\"utid\":\"" + tid + "\"}") + "\",\"id_token\":\"" + idToken + "\"}";
            }
            return null;
        }

        static Dictionary<string, string> Parse(string text)
        {
            return text.Split('&').Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2)
                .ToDictionary(p => p[0], p => Uri.UnescapeDataString(p[1].Replace('+', ' ')));
        }

        static string NameGuid(string name)
        {
            using (var md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name.ToLowerInvariant()))).ToString();
            }
        }

        static string Base64Url(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        class Handler : HttpMessageHandler
        {
            readonly Func<HttpRequestMessage, string, string> answer;

            public Handler(Func<HttpRequestMessage, string, string> answer)
            {
                this.answer = answer;
            }

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                string body = request.Content == null ? "" : await request.Content.ReadAsStringAsync().ConfigureAwait(false);
                string json = answer(request, body);
                if (json == null)
                {
                    json = "{\"error\":\"invalid_grant\",\"error_description\":\"Unknown request, code or refresh token.\"}";
                    return new HttpResponseMessage(HttpStatusCode.BadRequest) { Content = new StringContent(json, Encoding.UTF8, "application/json") };
                }
                return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(json, Encoding.UTF8, "application/json") };
            }
        }
    }
}
