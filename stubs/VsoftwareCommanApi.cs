// Stand-in for the maker's vsoftware_comman_api library (not to be had here): the types the
// forms name, with only the members they use. AccessParameters stands in for the sign-in: it
// issues MSAL results itself, for currentmailbox and valid one hour, with no network.
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Identity.Client;
using System;

namespace vsoftware_comman_api
{
    /// <summary>The product description; the forms keep one but call nothing on it.</summary>
    public class Product { }

    public class AccessParameters
    {
        public string _login_type { get; set; }
        public bool _delete_action { get; set; }
        public string currentmailbox { get; set; }
        public string enterprise_client_id { get; set; }
        public string enterprise_tenant_id { get; set; }
        public string Tenant_type { get; set; }
        public ExchangeService exservices { get; set; }
        public AuthenticationResult authResult { get; set; }
        public DateTimeOffset session_expire_time { get; set; }

        public System.Threading.Tasks.Task<AuthenticationResult> GetAccessToken(AccessParameters access)
        {
            DateTimeOffset expires = DateTimeOffset.Now.AddHours(1);
            access.authResult = new AuthenticationResult(Convert.ToBase64String(Guid.NewGuid().ToByteArray()), false, null, expires, expires,
                null, new SignedInAccount(access.currentmailbox), null, new[] { "EWS.AccessAsUser.All" }, Guid.NewGuid());
            access.session_expire_time = expires;
            return System.Threading.Tasks.Task.FromResult(access.authResult);
        }

        /// <summary>Renews the sign-in; without one there is nothing to renew.</summary>
        public System.Threading.Tasks.Task<AuthenticationResult> RefreshAccessToken(AuthenticationResult result, AccessParameters access)
        {
            if (access.authResult == null)
            {
                throw new MsalUiRequiredException(MsalError.NoTokensFoundError, "Sign in first.");
            }
            return GetAccessToken(access);
        }

        class SignedInAccount : IAccount
        {
            public SignedInAccount(string username)
            {
                Username = username;
            }

            public string Username { get; private set; }
            public string Environment { get { return "localhost"; } }
            public AccountId HomeAccountId { get { return null; } }
        }
    }
}
