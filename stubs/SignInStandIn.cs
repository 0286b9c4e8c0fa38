// Stand-in for the organisation's sign-in, which is not part of this program: an IHttpModule,
// registered in Web.config, that fills an empty session with the user of Web.config's appSettings.
using System.Web;
using System.Web.Configuration;
using System.Web.SessionState;

namespace Stubs
{
    public class SignInModule : IHttpModule
    {
        public void Init(HttpApplication parApp)
        {
            parApp.PostAcquireRequestState += delegate
            {
                HttpSessionState tmpSession = parApp.Context.Session;
                if (tmpSession != null && tmpSession["default_UserSysNo"] == null)
                {
                    foreach (string strKey in WebConfigurationManager.AppSettings)
                    {
                        tmpSession[strKey] = WebConfigurationManager.AppSettings[strKey];
                    }
                }
            };
        }

        public void Dispose()
        {
        }
    }
}
