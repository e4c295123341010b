/*
 * Runs the trading work loop against the exchange set up by the harness and checks what it leaves
 * behind: balance lines in label1, per-pair sums in the grid, logged errors for a refused symbol,
 * the trade history in richTextBox1 and rows in the stats table. Tests either toggle the loop
 * through StartWork_Click or set Form.working and call CheckItem directly. Until polls for the log
 * text the loop writes, since the assertions only hold once that line appears.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace RalneZo.Tests
{
	/// <summary>The work loop is started behind the licence check, which the stand-in refuses.</summary>
	public class WorkLoopTests : Harness
	{
		[Fact]
		public void WorkLoopReadsBalancesAndPostsEachPairToTheLicenceServer()
		{
			LoggedIn("ETHUSDT", "LTCUSDT");
			Call("StartWork_Click", null, EventArgs.Empty);
			Until(() => Log.Contains("Нет подписки, либо введен неверный ключ"));

			string[] lines = Get<Label>("label1").Text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
			Assert.Equal(6, lines.Length);
			Assert.Equal("Баланс по текущему курсу: 9300.00 USDT", lines[1]);
			Assert.Equal("Свободный баланс: 740.00 USDT", lines[2]);
			Assert.Equal("Баланс по текущему курсу: 0.141667 BTC", lines[4]);
			Assert.Equal("Свободный баланс: 0.05 BTC", lines[5]);
			// Rows 1 and 2 are the two pairs after the *** row, and their sum cells hold decimals.
			Assert.Equal(4500M, Grid.Rows[1].Cells["sum"].Value);
			Assert.Equal(800M, Grid.Rows[2].Cells["sum"].Value);
			Assert.Contains("Анализирую ETHUSDT", Log);
			Assert.Equal(1.5M, Pair("ETHUSDT").cnt);
			// A second StartWork_Click stops the loop and clears Form.working.
			Call("StartWork_Click", null, EventArgs.Empty);
			Assert.Contains("Остановил работу", Log);
			Assert.False(Form.working);
		}

		[Fact]
		public void APairTheExchangeRefusesIsLoggedAndSkipped()
		{
			LoggedIn("DOGEUSDT", "ETHUSDT");
			Form.working = true;
			// The loop starts at the first pair; DOGEUSDT is refused and logged, yet the loop
			// still reaches ETHUSDT, so the refused pair is skipped rather than ending the pass.
			Form.CheckItem(0);
			Until(() => Log.Contains("Анализирую ETHUSDT"));

			Assert.Contains("Ошибка получения данных", Log);
			Assert.Contains("-1121: Invalid symbol.", Log);
		}

		[Fact]
		public void TradeHistoryShowsFoldedFillsNewestFirst()
		{
			LoggedIn("ETHUSDT");
			Form.working = true;
			Form.CheckItem(0);
			Until(() => Log.Contains("Нет подписки, либо"));
			Form.CheckItem(1);

			RichTextBox history = Get<RichTextBox>("richTextBox1");
			string[] lines = history.Lines.Where(l => l != "").ToArray();
			// Each line starts with the DateTime.ToString timestamp; cutting at the second space
			// drops its date and time, which is why each expected text begins with a space.
			Assert.Equal(new[] { " buy ETHUSDT 4050.0", " sell ETHUSDT 2900.0", " buy ETHUSDT 2800.0" }, lines.Select(l => l.Substring(l.IndexOf(' ', l.IndexOf(' ') + 1))));
			Assert.StartsWith(new DateTime(2026, 12, 8, 14, 0, 0).ToString(), lines[0]);
		}

		/// <summary>
		/// Sets the totals that the Stats handler records, then invokes the handler as the timer
		/// would.
		/// </summary>
		private void Stats(decimal usdt, decimal btc)
		{
			Form.balanceusdtall = usdt;
			Form.balancebtcall = btc;
			Call("Stats", null, EventArgs.Empty);
		}

		[Fact]
		public void HourlyStatsAreWrittenByTheTimer()
		{
			LoggedIn("ETHUSDT");
			Call("StartWork_Click", null, EventArgs.Empty);
			// A 20 ms interval lets the hourly write happen within the wait.
			Form.timerStats.Interval = 20;
			Until(() => Sql("select * from stats where balanceusdtall > 0").Count > 0);

			// The date column holds the current hour as yyyyMMddHH, and Single requires that
			// exactly one row was written.
			Assert.Equal(DateTime.Now.ToString("yyyyMMddHH"), Sql("select date from stats").Single()[0].ToString());
		}

		[Fact]
		public void HourlyStatsKeepTheHighestBalances()
		{
			Open();
			Stats(100, 0.5M);
			Stats(90, 0.75M);
			Stats(120, 0.25M);

			// Three calls in one hour leave one row with the highest USDT total (120) and the
			// highest BTC total (0.75), taken from different calls; balanceusdtall reads back as a
			// long and balancebtcall as a double.
			Assert.Equal(new object[] { 120L, 0.75 }, Sql("select balanceusdtall, balancebtcall from stats").Single());
		}
	}
}
