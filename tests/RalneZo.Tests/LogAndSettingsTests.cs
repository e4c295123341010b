/*
 * Checks the form's logging and its persisted settings. Every log line goes in full to a per-day
 * text file, but reaches the on-screen box only as far as the selected filter allows. Text boxes
 * and date pickers write through to Settings, so a second Open after Reload restores them. A
 * non-integer delay is rejected and reset. A click on a pair's name in the grid opens the exchange
 * trade page through xdg-open.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RalneZo.Properties;
using Xunit;

namespace RalneZo.Tests
{
	public class LogAndSettingsTests : Harness
	{
		[Fact]
		public void LogGoesToTheDaysFileAndByTheFilterToTheBox()
		{
			Open();
			// With the actions-only filter, a plain log call is kept out of the box while the
			// itemAction and err_msg kinds still show, yet the day's file receives every kind.
			Get<ComboBox>("LogFilter").SelectedItem = "Только действия";
			Form.log("analysing");
			Form.log("selling", "itemAction");
			Form.log("failed", "err_msg");

			Assert.DoesNotContain("analysing", Log);
			Assert.Contains("selling", Log);
			Assert.Contains("failed", Log);
			DateTime now = DateTime.Now;
			// The file name joins day, month and year with underscores and no zero padding, so it
			// must be built the same way here to find the file.
			string file = File.ReadAllText(now.Day + "_" + now.Month + "_" + now.Year + "_log.txt");
			Assert.Contains("analysing", file);
			Assert.Contains("selling", file);
			Settings.Default.Reload();
			Assert.Equal("Только действия", Settings.Default.LogFilter);
			Click("clearLog");
			Assert.Equal("", Log);
		}

		[Fact]
		public void DelayProxyAndDatesComeBackAfterARestart()
		{
			Open();
			Get<TextBox>("Delay").Text = "250";
			Get<TextBox>("proxyip").Text = "127.0.0.2";
			Get<TextBox>("proxyport").Text = "8080";
			Get<TextBox>("proxylogin").Text = "user";
			Get<TextBox>("proxypassword").Text = "pass";
			Get<DateTimePicker>("DateForReportGeneralProfit").Value = new DateTime(2026, 11, 5);
			Get<DateTimePicker>("TimeForStats").Value = new DateTime(2026, 11, 5, 7, 30, 0);
			// Reload drops any unsaved in-memory values, so the second Open only sees what the
			// edits had already saved.
			Settings.Default.Reload();
			Open();

			// Form.delay and Form.proxy_ip are read as fields to show that the restored text also
			// reached the form's working values, not just the boxes.
			Assert.Equal(250, Form.delay);
			Assert.Equal(new[] { "250", "127.0.0.2", "8080", "user", "pass" }, new[] { "Delay", "proxyip", "proxyport", "proxylogin", "proxypassword" }.Select(n => Get<TextBox>(n).Text));
			Assert.Equal("127.0.0.2", Form.proxy_ip);
			Assert.Equal(new DateTime(2026, 11, 5), Get<DateTimePicker>("DateForReportGeneralProfit").Value);
			Assert.Equal(new DateTime(2026, 11, 5, 7, 30, 0), Get<DateTimePicker>("TimeForStats").Value);
		}

		[Fact]
		public void ANonIntegerDelayIsRefusedWithAMessage()
		{
			Open();
			Get<TextBox>("Delay").Text = "1.5";
			Until(() => Messages.Count > 0);

			Assert.Contains("Введено не целое число", Messages[0]);
			// After the refusal both the box and the saved Delay are 0, so the rejected text is
			// never stored.
			Assert.Equal("0", Get<TextBox>("Delay").Text);
			Assert.Equal(0, Settings.Default.Delay);
		}

		[Fact]
		public void AClickOnAPairsNameOpensItsTradePage()
		{
			// a stand-in xdg-open, first on PATH, records the arguments that it is handed
			string bin = Path.Combine(Folder, "bin"), opened = Path.Combine(Folder, "opened"), path = Environment.GetEnvironmentVariable("PATH");
			Directory.CreateDirectory(bin);
			// The script appends each argument on its own line, so the file's lines are exactly
			// the arguments it was handed.
			File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\nprintf '%s\\n' \"$@\" >> " + opened + "\n");
			System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
			// Putting bin first makes this script win the PATH lookup, and the finally block
			// restores PATH even when an assertion fails.
			Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
			try
			{
				Open("ETHBTC");
				// OnCellContentClick is protected on DataGridView, so reflection is used to raise
				// the event as a real click on a cell would.
				MethodInfo click = typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic);
				click.Invoke(Grid, new object[] { new DataGridViewCellEventArgs(0, 0) });
				// Row 0 is the *** row and row 1 is ETHBTC; the single expected line shows that
				// only the pair's click opens a page, with the symbol split as ETH_BTC.
				click.Invoke(Grid, new object[] { new DataGridViewCellEventArgs(0, 1) });
				Until(() => File.Exists(opened));
				Assert.Equal(new[] { "https://www.binance.com/ru/trade/ETH_BTC?layout=pro" }, File.ReadAllLines(opened));
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
			}
		}
	}
}
