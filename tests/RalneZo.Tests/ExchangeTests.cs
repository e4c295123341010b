using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using WinFormsApp2;
using Xunit;

namespace RalneZo.Tests
{
	public class ExchangeTests : Harness
	{
		[Fact]
		public void SumForWorkAddsTheEnabledLaddersLessWhatIsHeld()
		{
			LoggedIn("ETHUSDT", "LTCUSDT", "ETHBTC");
			Edit(2, "b_on", true);
			Edit(2, "buy_cnt", "3");
			Edit(2, "coef_m", "2");
			Edit(3, "b_on", true);
			Form.Balance.Add(new Balance { name = "LTC", priceUSDT = 20 });
			Click("CalcSumForOrders");

			// Row 2 starts at 17 and doubles twice: 17+34+68 = 119. Row 3 keeps the default seven
			// buys of 17, another 119, so the total is 238. The LTC held, worth 20, is then taken
			// off: 218.
			Assert.Contains("Общая сумма, необходимая для работы: " + (17 + 34 + 68 + 17 * 7) + "\r\n", Log);
			Assert.Contains("За вычетом текущих покупок: " + (17 + 34 + 68 - 20 + 17 * 7) + "\r\n", Log);
		}

		[Fact]
		public void ProfitReportComputesEachPairAndTheTotals()
		{
			LoggedIn("ETHUSDT", "LTCUSDT", "ETHBTC");
			Click("ReportGeneralProfit");
			Until(() => Log.Contains("Общий профит BTC"));

			// The USDT total adds the two USDT pairs, 100 + 30, while ETHBTC alone makes the BTC
			// total.
			Assert.Contains("ETHUSDT 100.0\r\n", Log);
			Assert.Contains("LTCUSDT 30.0\r\n", Log);
			Assert.Contains("ETHBTC 0.002\r\n", Log);
			Assert.Contains("Общий профит USDT: 130.0\r\n", Log);
			Assert.Contains("Общий профит BTC: 0.002\r\n", Log);
		}

		private static object Trade(int day, decimal price, decimal quantity, bool buy)
		{
			// OrderId is the day, so each trade gets its own ID, and QuoteQuantity is price times
			// quantity.
			return new { Symbol = "LTCUSDT", OrderId = day, Price = price, Quantity = quantity, QuoteQuantity = price * quantity, IsBuyer = buy, TradeTime = new DateTime(2026, 12, day) };
		}

		[Fact]
		public void ProfitReportValuesPartialSellsAtTheSellPriceFromTheDate()
		{
			JObject account = Account;
			account["Trades"] = JArray.FromObject(new[] { Trade(1, 50, 5, false), Trade(2, 75, 10, true), Trade(3, 80, 4, false), Trade(4, 70, 2, true), Trade(5, 80, 3, false) });
			File.WriteAllText("exchange.json", account.ToString());
			LoggedIn("LTCUSDT");
			Get<DateTimePicker>("DateForReportGeneralProfit").Value = new DateTime(2026, 12, 2);
			Click("ReportGeneralProfit");
			Until(() => Log.Contains("Общий профит BTC"));

			// 320 - 750 + 6 left at 80, then 240 - 140 - 1 oversold at 80; the sell before the date is left out
			Assert.Contains("LTCUSDT 70.00\r\n", Log);
			Assert.Contains("Общий профит USDT: 70.00\r\n", Log);
		}

		[Fact]
		public void ProfitReportStopsOnAnExchangeError()
		{
			// DOGEUSDT is not a symbol in the account, so its trade history call fails with
			// Invalid symbol before any total is logged.
			LoggedIn("DOGEUSDT", "LTCUSDT");
			Click("ReportGeneralProfit");
			Until(() => Log.Contains("Ошибка загрузки истории торговли"));

			Assert.DoesNotContain("Общий профит", Log);
		}

		[Fact]
		public void DeletingAllOrdersCancelsEveryOpenOrder()
		{
			LoggedIn("ETHBTC", "ETHUSDT", "LTCUSDT");
			Click("deleteAllOrders");
			Until(() => Log.Contains("Все заказы удалены"));

			// Account reads exchange.json again, so this sees what the stub wrote back after the
			// cancels.
			Assert.Empty(Account["OpenOrders"]);
			Assert.Contains("LTCUSDT Заказ удален", Log);
		}

		[Fact]
		public void OrdersArePlacedAndCancelledOnTheExchange()
		{
			LoggedIn("LTCUSDT");
			Form.SellItem("LTCUSDT", 8, 95);
			Until(() => Log.Contains("Заказ на продажу размещен"));
			Form.BuyItem("ETHUSDT", 0.2M, 2500);
			Until(() => Log.Contains("Заказ на покупку размещен"));
			Form.RemoveOrder("ETHUSDT", 9);
			Until(() => Log.Contains("ETHUSDT Заказ удален"));

			var orders = Account["OpenOrders"].Select(o => (string)o["Symbol"] + " " + o["Side"] + " " + (decimal)o["Quantity"] + " " + (decimal)o["Price"]);
			// The sample account starts with the LTCUSDT sell of 2 at 90 and the ETHUSDT order 9.
			// New orders are appended and order 9 is removed, which leaves this sequence.
			Assert.Equal(new[] { "LTCUSDT Sell 2 90", "LTCUSDT Sell 8 95", "ETHUSDT Buy 0.2 2500" }, orders);
			Assert.Contains("Продаю LTCUSDT количество: 8 цена: 95 сумма: 760", Log);
		}

		[Fact]
		public void TheExchangesOrderErrorsAreLogged()
		{
			LoggedIn("LTCUSDT");
			// The sell of 8 succeeds in the test above while 9 fails here, so the free LTC, with 2
			// locked by the open sell, is at least 8 but under 9.
			Form.SellItem("LTCUSDT", 9, 95);
			Until(() => Log.Contains("insufficient balance"));
			// Order 9 belongs to ETHUSDT, so there is no LTCUSDT order with that ID and the cancel
			// fails.
			Form.RemoveOrder("LTCUSDT", 9);
			Until(() => Log.Contains("Unknown order sent."));

			Assert.Equal(2, Account["OpenOrders"].Count());
			Assert.DoesNotContain("размещен", Log);
		}

		[Fact]
		public void DemoModeOnlyLogs()
		{
			LoggedIn("LTCUSDT");
			Get<CheckBox>("DemoCheckBox").Checked = true;
			Form.BuyItem("ETHBTC", 1, 0.04M);
			Form.RemoveOrder("ETHUSDT", 9);
			Pump(300);

			Assert.Contains("Покупаю ETHBTC количество: 1 цена: 0.04 сумма: 0.04\r\n", Log);
			Assert.Contains("Удаляю заказ ETHUSDT", Log);
			// With the demo box checked, the form only logs, and the account still holds its two
			// sample orders.
			Assert.Equal(2, Account["OpenOrders"].Count());
		}
	}
}
