using System;
using System.Linq;
using System.Threading.Tasks;
using DallaTor.Properties;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Extensibility;

namespace ixrenix_comman_api
{
    /// <summary>
    /// The Office 365 sign-in (MSAL public client, EWS scope) and the service and token it gave.
    /// </summary>
    public class AccessParameters
    {
        static readonly string[] Scopes = { "https://outlook.office365.com/EWS.AccessAsUser.All" };
        IPublicClientApplication app;

        public string _login_type { get; set; }
        public ExchangeService exservices { get; set; }
        public DateTimeOffset session_expire_time { get; set; }
        public string currentmailbox { get; set; }
        public AuthenticationResult authResult { get; set; }
        public string ClientId { get; set; } = Settings.Default.ClientId;
        public string TenantId { get; set; } = Settings.Default.TenantId;
        public string Tenant_type { get; set; }
        public bool _delete_action { get; set; }
        /// <summary>
        /// Null: the real sign-in service and the system browser.
        /// </summary>
        public IMsalHttpClientFactory HttpClientFactory { get; set; }
        public ICustomWebUi CustomWebUi { get; set; }

        /// <summary>
        /// Built on first use, so the factory may be set after construction; its token cache keeps the account.
        /// </summary>
        IPublicClientApplication App
        {
            get
            {
                if (app == null)
                {
                    var builder = PublicClientApplicationBuilder.Create(ClientId)
                        .WithAuthority(AzureCloudInstance.AzurePublic, TenantId)
                        .WithRedirectUri("http://localhost");
                    if (HttpClientFactory != null)
                    {
                        builder = builder.WithHttpClientFactory(HttpClientFactory);
                    }
                    app = builder.Build();
                }
                return app;
            }
        }

        /// <summary>
        /// Interactive sign-in with currentmailbox as the login hint.
        /// </summary>
        public async Task<AuthenticationResult> GetAccessToken(AccessParameters parameters)
        {
            var request = parameters.App.AcquireTokenInteractive(Scopes).WithLoginHint(parameters.currentmailbox);
            if (parameters.CustomWebUi != null)
            {
                request = request.WithCustomWebUi(parameters.CustomWebUi);
            }
            else
            {
                request = request.WithUseEmbeddedWebView(false);
            }
            return Keep(parameters, await request.ExecuteAsync().ConfigureAwait(false));
        }

        /// <summary>
        /// A new token for the cached account, asked of the service even while the cached one is valid;
        /// interactive when there is no account or the service wants the user.
        /// </summary>
        public async Task<AuthenticationResult> RefreshAccessToken(AuthenticationResult result, AccessParameters parameters)
        {
            var account = (await parameters.App.GetAccountsAsync().ConfigureAwait(false)).FirstOrDefault();
            if (account != null)
            {
                try
                {
                    return Keep(parameters, await parameters.App.AcquireTokenSilent(Scopes, account).WithForceRefresh(true).ExecuteAsync().ConfigureAwait(false));
                }
                catch (MsalUiRequiredException)
                {
                }
            }
            return await GetAccessToken(parameters).ConfigureAwait(false);
        }

        static AuthenticationResult Keep(AccessParameters parameters, AuthenticationResult result)
        {
            parameters.authResult = result;
            parameters.session_expire_time = result.ExpiresOn;
            parameters.currentmailbox = result.Account.Username;
            return result;
        }
    }
}
