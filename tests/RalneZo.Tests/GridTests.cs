/*
 * Checks the pair grid of the window: adding, deleting and editing pairs, and that each change
 * reaches both the form's Items list and the items table of db.db3. Row 0 is the star row, and its
 * edits go to every pair; pair rows follow in name order. Calling Open() again restarts the
 * window, which shows whether a change was stored.
 */
using System.Linq;
using System.Windows.Forms;
using WinFormsApp2;
using Xunit;

namespace RalneZo.Tests
{
	public class GridTests : Harness
	{
		[Fact]
		public void AddingAPairStoresItWithTheDefaults()
		{
			LoggedIn("LTCUSDT");
			// The queued answer is the text typed into the prompt that the add button opens.
			Answer("ETHBTC");
			Click("AddNewRowGrid");
			Until(() => GridNames.Contains("ETHBTC"));

			Assert.Equal("BTC", Pair("ETHBTC").mainCoin);
			Assert.Equal("ETH", Pair("ETHBTC").coin);
			object[] row = Sql("select * from items where name = 'ETHBTC'").Single();
			// These are the same defaults the harness inserts: buying and selling off, 5m, period
			// 5 and so on. SQLite integers come back as long.
			Assert.Equal(new object[] { "ETHBTC", 0L, 0L, "5m", 5L, 1L, 17L, 7L, 1L, 5L, 1L, 4L, 4L }, row);
			Open();
			Assert.Equal(new[] { "***", "ETHBTC", "LTCUSDT" }, GridNames);
		}

		[Fact]
		public void AKnownOrUnlistedPairIsNotAdded()
		{
			LoggedIn("LTCUSDT");
			// The first answer names a pair already in the grid, and the second names one that the
			// stub's account does not list.
			Answer("LTCUSDT", "DOGEUSDT");
			Click("AddNewRowGrid");
			Click("AddNewRowGrid");
			Until(() => Messages.Count == 2);

			Assert.Contains("Такая пара уже есть", Messages[0]);
			Assert.Contains("Введена некорректная пара", Messages[1]);
			Assert.Equal(new[] { "***", "LTCUSDT" }, GridNames);
			Assert.Single(Form.Items);
			Assert.Single(Sql("select * from items"));
		}

		[Fact]
		public void DeletingRemovesTheSelectedPairs()
		{
			Open("ETHBTC", "ETHUSDT", "LTCUSDT");
			Grid.ClearSelection();
			// In name order, rows 1 and 3 are ETHBTC and LTCUSDT.
			Grid.Rows[1].Selected = Grid.Rows[3].Selected = true;
			Click("deleteRowGrid");

			Assert.Equal(new[] { "***", "ETHUSDT" }, GridNames);
			Assert.Equal(new[] { "ETHUSDT" }, Form.Items.Select(i => i.name));
			Assert.Equal("ETHUSDT", Sql("select name from items").Single()[0]);
		}

		[Fact]
		public void TheDelKeyRemovesTheSelectedPairs()
		{
			Open("ETHBTC", "ETHUSDT", "LTCUSDT");
			Grid.ClearSelection();
			Grid.Rows[1].Selected = Grid.Rows[2].Selected = true;
			// OnKeyDown is protected, so reflection sends the Delete key as a key press would.
			typeof(DataGridView).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Grid, new object[] { new KeyEventArgs(Keys.Delete) });

			Assert.Equal(new[] { "***", "LTCUSDT" }, GridNames);
			Assert.Equal(new[] { "LTCUSDT" }, Form.Items.Select(i => i.name));
			Assert.Equal("LTCUSDT", Sql("select name from items").Single()[0]);
		}

		[Fact]
		public void AnEditGoesToThePairAndTheDatabase()
		{
			Open("ETHUSDT", "LTCUSDT");
			Grid.CurrentCell = Grid.Rows[2].Cells["s_summ"];
			Grid.BeginEdit(true);
			Grid.EditingControl.Text = "25";
			Grid.EndEdit();
			Edit(2, "b_on", true);
			// The cell shows the text Мин, but the pair stores a number, 3.
			Edit(2, "MABuyData", "Мин");

			Assert.Equal(25, Pair("LTCUSDT").s_summ);
			Assert.True(Pair("LTCUSDT").IsBuyEnabled);
			Assert.Equal(3, Pair("LTCUSDT").MABuyData);
			Assert.Equal(17, Pair("ETHUSDT").s_summ);
			Open();
			Assert.Equal("25", Grid.Rows[2].Cells["s_summ"].Value);
			Assert.Equal(true, Grid.Rows[2].Cells["b_on"].Value);
			Assert.Equal("Мин", Grid.Rows[2].Cells["MABuyData"].Value);
			Assert.Equal(17, Pair("ETHUSDT").s_summ);
		}

		[Fact]
		public void EditsKeepTheirBoundsAndRejectNonNumbers()
		{
			Open("ETHUSDT");
			// The out-of-range values are raised to a floor: a period of 1 becomes 2, and a buy
			// count, multiplier or profit percent below 1 becomes 1. A fractional percent_buy is
			// kept as it is.
			Edit(1, "period", "1");
			Edit(1, "buy_cnt", "0");
			Edit(1, "coef_m", "0");
			Edit(1, "profitpercent", "-2");
			Edit(1, "percent_buy", "2.5");
			// The non-number opens the one message checked below, and s_summ ends at 1.
			Edit(1, "s_summ", "abc");
			Until(() => Messages.Count > 0);

			Item item = Pair("ETHUSDT");
			Assert.Equal(new[] { 2, 1, 1 }, new[] { item.period, item.buy_cnt, item.s_summ });
			Assert.Equal(new[] { 1M, 1M, 2.5M }, new[] { item.coef_m, item.profitpercent, item.percent_buy });
			Assert.Contains("Введено не целое число", Messages.Single());
			// percent_buy reads back as a double, the others as long.
			Assert.Equal(new object[] { 2L, 1L, 1L, 1L, 2.5 }, Sql("select period, buy_cnt, coef_m, profitpercent, percent_buy from items").Single());
		}

		[Fact]
		public void AnEditOnTheStarRowGoesToEveryPair()
		{
			Open("ETHUSDT", "LTCUSDT");
			// Row 0 is the star row.
			Edit(0, "timeframe", "1h");
			Edit(0, "s_on", true);

			Assert.All(Form.Items, i => Assert.Equal(Binance.Net.Enums.KlineInterval.OneHour, i.timeframe));
			Assert.All(Form.Items, i => Assert.True(i.IsSellEnabled));
			Assert.All(Grid.Rows.Cast<DataGridViewRow>(), r => Assert.Equal("1h", r.Cells["timeframe"].Value));
			Assert.Equal(new[] { "1h", "1h" }, Sql("select timeframe from items").Select(r => r[0]));
			Open();
			Assert.Equal(new[] { true, true }, Form.Items.Select(i => i.IsSellEnabled));
		}
	}
}
