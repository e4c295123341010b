/*
 * Drives the main form through the Harness helpers to check two things: that exchange and licence
 * keys typed into answered prompts end up in the saved settings, and that logging in either
 * enables the order buttons or reports a missing key, a rejected secret or an unreachable licence
 * server. Any setting a test changes is changed before Open is called. Settings.Default.Reload
 * then rereads the stored values, so the assertions check what was persisted rather than what is
 * held in memory.
 */
using System.Windows.Forms;
using RalneZo.Properties;
using Xunit;

namespace RalneZo.Tests
{
	public class KeysAndLoginTests : Harness
	{
		[Fact]
		public void ExchangeKeysAreSavedAndAnEmptyAnswerKeepsThem()
		{
			Open();
			Answer("my-key", "my-secret");
			Click("InputApi");
			// The second InputApi click is answered with an empty string, and the assertions
			// require that the pair from the first click is still stored.
			Answer("");
			Click("InputApi");
			Settings.Default.Reload();

			Assert.Equal("my-key", Settings.Default.ApiKey);
			Assert.Equal("my-secret", Settings.Default.SecretKey);
		}

		[Fact]
		public void LicenceKeyIsSaved()
		{
			Open();
			Answer("76561198000000000", "licence-secret");
			Click("InputLicenseKey");
			Settings.Default.Reload();

			Assert.Equal("76561198000000000", Settings.Default.Steamid);
			Assert.Equal("licence-secret", Settings.Default.STEsecretkey);
		}

		[Fact]
		public void LogInEnablesTheButtonsAndTheLicenceServerRefuses()
		{
			LoggedIn();

			Assert.Contains("Залогинились успешно", Log);
			Assert.True(Get<Button>("CalcSumForOrders").Enabled && Get<Button>("ReportGeneralProfit").Enabled);
			Assert.True(Get<Button>("deleteAllOrders").Enabled && Get<Button>("AddNewRowGrid").Enabled);
			// StartWork stays disabled after a successful login, so the licence check is what
			// stands between login and the work loop.
			Assert.False(Get<Button>("StartWork").Enabled);
		}

		[Fact]
		public void LogInWithoutKeysShowsAMessage()
		{
			Settings.Default.SecretKey = "";
			Open();
			Click("logIn");
			Until(() => Messages.Count > 0);

			Assert.Contains("Binance ApiKey или Secretkey не заданы", Messages[0]);
			Assert.False(Get<Button>("AddNewRowGrid").Enabled);
		}

		[Fact]
		public void LogInWithAWrongSecretLogsTheExchangesError()
		{
			Settings.Default.SecretKey = "wrong";
			Open();
			Click("logIn");
			Until(() => Log.Contains("Перезапустите бота"));

			Assert.Contains("Invalid API-key", Log);
			Assert.DoesNotContain("Залогинились", Log);
		}

		[Fact]
		public void LogInWithTheLicenceServerUnreachableLogsTheConnectionError()
		{
			// Proxy port 1 makes the licence connection fail with a refused connection, while the
			// exchange login still succeeds and no subscription message is logged.
			Settings.Default.proxy_port = "1";
			Open();
			Click("logIn");
			Until(() => Log.Contains("Connection refused"));

			Assert.Contains("Залогинились успешно", Log);
			Assert.DoesNotContain("Нет подписки", Log);
			Assert.False(Get<Button>("StartWork").Enabled);
		}
	}
}
