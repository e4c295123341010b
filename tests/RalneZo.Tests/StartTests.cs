/*
 * Opens the form with two stored pairs and checks its starting state: the grid lists the *** row
 * and then the pairs sorted by name, Form.Items holds the same pairs in the same order, and the
 * defaults appear for timeframe, log filter, delay and proxy port, with an empty stats table.
 */
using System.Linq;
using Xunit;

namespace RalneZo.Tests
{
	public class StartTests : Harness
	{
		[Fact]
		public void WindowOpensWithSettingsAndStoredPairs()
		{
			Open("LTCUSDT", "ETHUSDT");

			Assert.NotNull(Form.Icon);
			// The pairs are passed as LTCUSDT then ETHUSDT, so both the grid and Items come back
			// sorted rather than in the order given.
			Assert.Equal(new[] { "***", "ETHUSDT", "LTCUSDT" }, GridNames);
			Assert.Equal(new[] { "ETHUSDT", "LTCUSDT" }, Form.Items.Select(i => i.name));
			Assert.Equal("5m", Grid.Rows[1].Cells["timeframe"].Value);
			Assert.Equal("Все", Get<System.Windows.Forms.ComboBox>("LogFilter").Text);
			Assert.Equal("0", Get<System.Windows.Forms.TextBox>("Delay").Text);
			Assert.Equal(Port, Get<System.Windows.Forms.TextBox>("proxyport").Text);
			Assert.Empty(Sql("select * from stats"));
		}
	}
}
