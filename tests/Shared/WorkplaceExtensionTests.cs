using System.Collections.Generic;
using com.selraren;
using com.selraren.ServiceAPI;
using selraren.Tests.ServiceAPI;
using Xunit;

namespace selraren.Tests.Shared
{
    public class WorkplaceExtensionTests
    {
        /// <summary>
        /// The log-in workers hand the workplace extension to their AuthenticationManager; the
        /// user/password log-in the user posts carries it to the server.
        /// </summary>
        [Fact(Timeout = 30000)]
        public async System.Threading.Tasks.Task TheWorkplaceExtensionGoesWithTheUserPasswordLogIn()
        {
            await System.Threading.Tasks.Task.Run(() =>
            {
                string sent = null;
                using (var server = new FakeRel5Service("recS", request =>
                {
                    if ((string)request["req"] != "authUserPassword")
                        return new object[0];
                    sent = (string)request["data"]["extension"];
                    return new object[] { FakeRel5Service.Response(request, null, 0) };
                }))
                {
                    var manager = new AuthenticationManager(e => e.PostCredential(new UserPassCredential("anna", SecureStringHelper.CreateSecureString("pw"))), "201");
                    using (ConfigurationServiceClientFactory.Create("localhost", server.Port, (s, c, ch, errors) => true, manager.AuthenticationRequestHandler, null))
                    {
                    }
                }
                Assert.Equal("201", sent);
            });
        }
    }
}
