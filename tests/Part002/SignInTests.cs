/*
 * Exercises cloud sign-in and the saved account list. The constructor starts a SignInServer on a
 * free loopback port, gives it one account and points CommonHttpHlper.strLoginURL at it, so each
 * GetSignObject call in these tests reaches that server, and Dispose stops it. Results are read
 * from the reply code and from the static CommonHelper fields that the call fills. The
 * account-list test round-trips CommonHelper.myAccountInfo through the file under the program
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using CloudSignIn;
using DeviceCommon;
using Xunit;

namespace Tests.Part002
{
    /// <summary>Cloud sign-in through AccountInfo.GetSignObject, against the sign-in stand-in on loopback</summary>
    [Collection("Buspro")]
    public class SignInTests : IDisposable
    {
        readonly SignInServer server;

        public SignInTests()
        {
            // Port 0 makes the OS assign an unused port, which is read back from LocalEndpoint;
            // the probe is stopped so that SignInServer can bind the same number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = new SignInServer(port);
            server.Accounts["13800000001"] = "secret";
            server.Start();
            // The login URL is a static field, so it is set after Start and stays pointed at this
            // server for every call that follows.
            CommonHttpHlper.strLoginURL = server.Url;
        }

        public void Dispose()
        {
            server.Stop();
        }

        [Fact]
        public void SignIn_WithAHeldAccount_IsAccepted()
        {
            CloundStruct.CloundReceiveDataNew reply = AccountInfo.GetSignObject("13800000001", "secret");
            Assert.Equal(CommonHttpHlper.SuccessCode, reply.code);
            Assert.Equal("13800000001", CommonHelper.AccountInfoResponTmp.account);
            Assert.False(string.IsNullOrEmpty(CommonHelper.AccountInfoResponTmp.accessToken));
        }

        [Fact]
        public void SignIn_WithAWrongPasswordOrAccount_IsRefused()
        {
            CloundStruct.CloundReceiveDataNew reply = AccountInfo.GetSignObject("13800000001", "wrong");
            Assert.Equal(SignInServer.AccountError, reply.code);
            Assert.Null(CommonHelper.AccountInfoResponTmp);
            Assert.NotEqual("", CommonHelper.SignInFailHint);
            // An account the server doesn't hold gives the same AccountError as a wrong password.
            Assert.Equal(SignInServer.AccountError, AccountInfo.GetSignObject("13900000009", "secret").code);
        }

        [Fact]
        public void AccountList_IsSavedEncryptedAndLoadedBack()
        {
            Part003.ProgramFolder.Use();   // AccountInfo's image (shipped with DeviceCommon) and User\Account.List are under the program folder
            CommonHelper.myAccountInfo = new List<AccountInfo> { new AccountInfo { Account = "13800000001", userId = 42 } };
            AccountInfo.SaveAccountInfoList();
            // The account number must not appear as plain text in the saved file.
            Assert.DoesNotContain("13800000001", File.ReadAllText(Application.StartupPath + "\\User\\Account.List"));

            // Clearing the list first makes the single entry below come from the file, not from
            // memory.
            CommonHelper.myAccountInfo = null;
            AccountInfo.LoadAccountInfoList();
            Assert.Equal(42, Assert.Single(CommonHelper.myAccountInfo).userId);
        }
    }
}
