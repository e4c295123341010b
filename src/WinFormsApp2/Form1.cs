/*
 * Runs a Binance spot trading loop from a WinForms window. Startup loads per-pair settings from a
 * SQLite table into both the grid and the Items list, and login builds a BinanceClient and asks a
 * remote server whether work may start. StartWork begins a cycle: StartChekItems snapshots
 * balances, then CheckItem visits each Item in turn, posts its market data to the server and
 * carries out the buy, sell or cancel actions that come back, and the last item hands control to
 * StartChekItems again. Items, Balance, the balance totals, guid and the working/workRun pair are
 * shared by these methods. Grid edits update Items and the database together, and a timer records
 * hourly balance peaks.
 */
using Binance.Net;
using Binance.Net.Enums;
using Binance.Net.Interfaces;
using Binance.Net.Interfaces.SubClients.Spot;
using Binance.Net.Objects;
using Binance.Net.Objects.Spot.MarketData;
using Binance.Net.Objects.Spot.SpotData;
using CryptoExchange.Net.Authentication;
using CryptoExchange.Net.Logging;
using CryptoExchange.Net.Objects;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using RalneZo;


namespace WinFormsApp2
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// When true, the constructor points server_url at the local address instead of the remote
		/// one.
		/// </summary>
		public bool develop = false;
		public string version = "1.11";

		/// <summary>
		/// Rebuilt every cycle: StartChekItems clears it and CheckItem appends one entry per
		/// exchange order for each pair, then renders the newest 100 at the end of the pass.
		/// </summary>
		public List<TradeHistoryEntry> UserTradesHistory = new List<TradeHistoryEntry>();

		/// <summary>
		/// Cap on textBox1 lines; log drops one line from the bottom each time the count reaches
		/// this value.
		/// </summary>
		public int logsCnt = 1000;

		/// <summary>
		/// working gates every step of the loop, and workRun is a generation counter. Each start
		/// increments it, and code resuming after a Task.Delay compares the value it saved, so a
		/// stop followed by a restart cannot leave an older loop running alongside the new one.
		/// </summary>
		public bool working = false;
		public int workRun = 0;

		public bool analyseworking = false;

		/// <summary>
		/// Free (not locked) USDT and BTC filled in by StartChekItems. CheckItem sends one of them
		/// as the pair's "balance", chosen by the Item's mainCoin.
		/// </summary>
		public decimal balanceForBuyUSDT = 0.00M;
		public decimal balanceForBuyBTC = 0.00M;

		/// <summary>
		/// Pause in milliseconds between two pairs in CheckItem, loaded from settings and edited
		/// through the Delay box.
		/// </summary>
		public int delay = 0;

		public string server_url;

		/// <summary>
		/// When true, SellItem, BuyItem and RemoveOrder only log what they would do and send
		/// nothing to the exchange.
		/// </summary>
		public bool demo = false;

		/// <summary>
		/// Either "Все" or "Только действия". With any other value, such as an empty saved setting,
		/// log writes only to the file and leaves textBox1 unchanged.
		/// </summary>
		public string logFilter;

		/// <summary>
		/// An empty proxy_ip means server requests go out without a proxy. Otherwise ip and port
		/// are joined with a colon, and login and password are attached as credentials.
		/// </summary>
		public string proxy_ip = "";
		public string proxy_port = "";
		public string proxy_login = "";
		public string proxy_password = "";


		/// <summary>
		/// One Item per grid row except the "***" row, keyed by pair name; grid rows and Items are
		/// matched by comparing the name in cell 0.
		/// </summary>
		public List<Item> Items = new List<Item>() { };
		/// <summary>
		/// Assets with a non-zero total from the latest account snapshot, each with its value
		/// converted to USDT and BTC.
		/// </summary>
		public List<Balance> Balance = new List<Balance>();

		/// <summary>
		/// Null until logIn_Click succeeds. The handlers that trade, report or add rows use it
		/// without a check, and their buttons stay disabled until login.
		/// </summary>
		public BinanceClient user;

		/// <summary>
		/// balanceusdt/balancebtc hold the current market value of tracked coins plus USDT and BTC.
		/// The *all fields hold the projected value if every sell-enabled position sold at its
		/// profit target, and Stats stores those.
		/// </summary>
		public decimal balanceusdt = 0;
		public decimal balanceusdtall = 0;

		public decimal balancebtc = 0;
		public decimal balancebtcall = 0;

		public decimal BTCpriceCurrent;

		/// <summary>
		/// One connection shared by the whole form; each method opens it around its own commands
		/// and closes it again.
		/// </summary>
		public SqliteConnection db = new SqliteConnection("Data Source=db.db3;");

		/// <summary>
		/// While working, this timer calls Stats every 60 seconds.
		/// </summary>
		public System.Windows.Forms.Timer timerStats = new System.Windows.Forms.Timer();
		#region designer

		/// <summary>
		/// Token handed out by the server (the "info" reply at login, or a "guid" action) and
		/// echoed back as the g field of each pair request.
		/// </summary>
		public string guid = "";


		public Form1()
		{
			InitializeComponent();
			// Rows come only from LoadSQLBase and AddNewRowGrid, so each row has a matching Item
			// and a database row.
			dataGridView1.AllowUserToAddRows = false;
			// Mono's grid removes the rows on the Del key without raising UserDeletingRow
			dataGridView1.KeyDown += (object sender, KeyEventArgs e) => { if (e.KeyCode == Keys.Delete && Type.GetType("Mono.Runtime") != null) DeleteSelectedRows("key"); };
			this.TimeForStats.CustomFormat = "HH:mm";
			// The two filter entries must exist before SelectedItem is set, so that the saved
			// filter can be selected.
			LogFilter.Items.Add("Все");
			LogFilter.Items.Add("Только действия");
			logFilter = RalneZo.Properties.Settings.Default.LogFilter;
			LogFilter.SelectedItem = logFilter;
			this.DateForReportGeneralProfit.Value = RalneZo.Properties.Settings.Default.DateForReportGeneralProfit;
			this.TimeForStats.Value = RalneZo.Properties.Settings.Default.TimeForStats;
			delay = RalneZo.Properties.Settings.Default.Delay;


			proxy_ip = RalneZo.Properties.Settings.Default.proxy_ip;
			// Assigning the box text raises proxyip_TextChanged, which saves the same value back
			// to settings; the same happens for the other three proxy boxes.
			proxyip.Text = proxy_ip;
			proxy_port = RalneZo.Properties.Settings.Default.proxy_port;
			proxyport.Text = proxy_port;
			proxy_login = RalneZo.Properties.Settings.Default.proxy_login;
			proxylogin.Text = proxy_login;
			proxy_password = RalneZo.Properties.Settings.Default.proxy_password;
			proxypassword.Text = proxy_password;

			// Raises Delay_TextChanged, which parses the value again and saves it.
			Delay.Text = delay.ToString();
			// Fills the grid and Items before any handler can run against them.
			LoadSQLBase();
			if (develop)
			{
				server_url = "http://localhost:3002/";
			}
			else
			{
				server_url = "http://bot.license.example:3002";
			}
			// Window title shows the same version string that is sent to the server.
			this.Text = "RalneZo " + version;
		}

		/// <summary>
		/// Starts each cycle. It takes a fresh account snapshot, values every asset in USDT and
		/// BTC, fills the Сумма column and the balance label, and then starts CheckItem at index 0.
		/// </summary>
		private async void StartChekItems()
		{
			if (!working)
			{
				return;
			}
			// Saved generation number; after each wait a retry happens only if no stop/start
			// occurred in between.
			int run = workRun;
			WebCallResult<BinanceAccountInfo> acc_info = await user.General.GetAccountInfoAsync();
			if (acc_info.Error != null)
			{
				// An API error (for example -1003, reported by GetErrorInfo) delays the retry by
				// five minutes; missing data without an error retries after five seconds.
				GetErrorInfo(Convert.ToInt16(acc_info.Error.Code));
				log("Ошибка, жду 5 минут", "err_msg");
				await Task.Delay(300000);
				if (run != workRun)
				{
					return;
				}
				StartChekItems();
				return;
			}
			if (acc_info.Data == null)
			{
				log("Ошибка получения баланса", "err_msg");
				await Task.Delay(5000);
				if (run != workRun)
				{
					return;
				}
				StartChekItems();
				return;
			}

			// The list is rebuilt from scratch; only assets with a positive total are kept.
			this.Balance.Clear();

			BinanceBalance[] array = acc_info.Data.Balances.ToArray();
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i].Total > 0)
				{
					Balance b = new Balance();
					b.name = array[i].Asset;
					b.cnt = array[i].Total;
					b.free = array[i].Free;
					this.Balance.Add(b);
				}
			}
			// The BTC price is read first so that the USDT branch below can convert to BTC. If
			// this call returns no data, the value from the previous cycle is used.
			WebCallResult<BinancePrice> c_price = await user.Spot.Market.GetPriceAsync("BTCUSDT");
			if (c_price.Data != null)
			{
				BTCpriceCurrent = c_price.Data.Price;
			}
			foreach (Balance coin in Balance)
			{

				// Non-USDT coins are valued through the coin's USDT pair and then its BTC pair. A
				// coin with no USDT pair keeps zero values. BTC is its own BTC value and also
				// refreshes BTCpriceCurrent and the free BTC amount. Example: 0.5 BTC at 40000
				// gives priceUSDT 20000 and priceBTC 0.5.
				if (coin.name != "USDT")
				{
					c_price = await user.Spot.Market.GetPriceAsync(coin.name + "USDT");

					if (c_price.Data != null)
					{
						coin.priceUSDT = coin.cnt * c_price.Data.Price;
						if (coin.name != "BTC")
						{
							c_price = await user.Spot.Market.GetPriceAsync(coin.name + "BTC");
							if (c_price.Data != null)
							{
								coin.priceBTC = coin.cnt * c_price.Data.Price;
							}
						}
						else if (coin.name == "BTC")
						{
							BTCpriceCurrent = c_price.Data.Price;
							coin.priceBTC = coin.cnt;
							balanceForBuyBTC = coin.free;
						}
					}
				}
				else if (coin.name == "USDT")
				{
					// Example: 1000 USDT with BTC at 40000 gives priceBTC 0.025.
					coin.priceBTC = coin.cnt / BTCpriceCurrent;
					coin.priceUSDT = coin.cnt;
					balanceForBuyUSDT = coin.free;
				}
			}
			decimal balancesumUSDT = 0;
			decimal balancesumBTC = 0;
			// Tracks which coins are already added, so a coin traded against both USDT and BTC is
			// counted once in the sums. Its value is still written to each matching row.
			SortedSet<string> coins = new SortedSet<string>();

			for (int i = 0; i < Items.Count; i++)
			{
				Balance b = Balance.Find((Balance x) => { return x.name == Items[i].coin; });

				if (b != null)
				{
					// USDT and BTC are skipped here and added separately below. BTC's value goes
					// to the BTCUSDT row only.
					if (b.name != "BTC" && b.name != "USDT")
					{
						if (!coins.Contains(b.name))
						{
							coins.Add(b.name);
							balancesumUSDT += b.priceUSDT;
							balancesumBTC += b.priceBTC;
						}
						foreach (DataGridViewRow row in dataGridView1.Rows)
						{
							// Cell 0 holds the pair name; the "***" row never matches, so it is
							// left out.
							if (row.Cells[0].Value.ToString().Equals(Items[i].name))
							{
								row.Cells[1].Value = Math.Round(b.priceUSDT, 2);
								break;
							}
						}
					}
				}
			}
			Balance BUSDT = Balance.Find((Balance x) => { return x.name == "USDT"; });
			if (BUSDT != null)
			{
				balancesumUSDT += BUSDT.priceUSDT;
				balancesumBTC += BUSDT.priceBTC;
			}


			Balance BBTC = Balance.Find((Balance x) => { return x.name == "BTC"; });
			if (BBTC != null)
			{
				balancesumUSDT += BBTC.priceUSDT;
				balancesumBTC += BBTC.priceBTC;

				foreach (DataGridViewRow row in dataGridView1.Rows)
				{
					if (row.Cells[0].Value.ToString().Equals("BTCUSDT"))
					{
						row.Cells[1].Value = Math.Round(BBTC.priceUSDT, 2);
						break;
					}
				}
			}
			// Projected totals. For each held asset, the first sell-enabled Item for that coin is
			// valued at its target price. Example: cnt 10, avgBuyPrice 2 USDT, profitpercent 1
			// gives 20 × 101 / 100 = 20.2 USDT, or 20.2 / BTCpriceCurrent in BTC. Pairs quoted in
			// BTC are converted the other way.
			balancebtcall = 0;
			balanceusdtall = 0;
			foreach (Balance b in Balance)
			{
				Item fitem = Items.Find((Item x) => { return x.coin == b.name && x.IsSellEnabled; });
				if (fitem != null && fitem.name != "BTC")
				{
					if (fitem.mainCoin == "USDT")
					{
						balanceusdtall += (fitem.cnt * fitem.avgBuyPrice) * (100 + fitem.profitpercent) / 100;
						balancebtcall += (fitem.cnt * fitem.avgBuyPrice) * (100 + fitem.profitpercent) / 100 / BTCpriceCurrent;
					}
					else
					{
						balancebtcall += (fitem.cnt * fitem.avgBuyPrice) * (100 + fitem.profitpercent) / 100;
						balanceusdtall += BTCpriceCurrent * ((fitem.cnt * fitem.avgBuyPrice) * (100 + fitem.profitpercent) / 100);
					}
				}
			}

			// USDT and BTC holdings are added at market value, since they have no target price.
			BUSDT = Balance.Find((Balance x) => { return x.name == "USDT"; });
			if (BUSDT != null)
			{
				balanceusdtall += BUSDT.priceUSDT;
				balancebtcall += BUSDT.priceBTC;
			}
			BBTC = Balance.Find((Balance x) => { return x.name == "BTC"; });
			if (BBTC != null)
			{
				balanceusdtall += BBTC.priceUSDT;
				balancebtcall += BBTC.priceBTC;
			}
			label1.Text = "Общий баланс: " + Math.Round(balanceusdtall, 2).ToString() + " USDT\n";


			balanceusdt = Math.Round(balancesumUSDT, 2);


			label1.Text += "Баланс по текущему курсу: " + balanceusdt.ToString() + " USDT\n";
			label1.Text += "Свободный баланс: " + Math.Round(balanceForBuyUSDT, 2).ToString() + " USDT\n";

			label1.Text += "\n";

			label1.Text += "Общий баланс: " + Math.Round(balancebtcall, 6).ToString() + " BTC\n";
			balancebtc = Math.Round(balancesumBTC, 6);
			label1.Text += "Баланс по текущему курсу: " + balancebtc.ToString() + " BTC\n";
			label1.Text += "Свободный баланс: " + Math.Round(balanceForBuyBTC, 6).ToString() + " BTC\n";

			// Cleared here, after all the network awaits above, so that the rendering at the end
			// of the previous pass still sees its own entries.
			UserTradesHistory.Clear();
			CheckItem(0);
		}
		/// <summary>
		/// Handles Items[i] and then calls itself with i + 1, so each pass walks the list in order.
		/// No call is awaited; each hop is a new async void call. Past the last item it renders
		/// trade history and starts the next cycle through StartChekItems. A data error, a network
		/// failure or an exception skips straight to the next item without the delay.
		/// </summary>
		public async void CheckItem(int i)
		{
			try
			{
				if (!working)
				{
					return;
				}

				if (i >= Items.Count)
				{
					analyseworking = false;
					log("Анализ предметов закончен\r\n");
					// Not awaited: StartChekItems runs only up to its first await, so the history
					// rendering below runs before that method clears the list.
					StartChekItems();
					richTextBox1.Text = "";


					UserTradesHistory.Sort(delegate (TradeHistoryEntry x, TradeHistoryEntry y)
					{
						return x.date.CompareTo(y.date);
					});
					// The list is sorted oldest first, so this walks backwards from the newest
					// entry and stops after at most 100, or at the start of the list. Trade times
					// are shown shifted by three hours.
					for (int j = UserTradesHistory.Count - 1; j >= UserTradesHistory.Count - 100 && j >= 0; j--)
					{
						richTextBox1.Text = richTextBox1.Text + UserTradesHistory[j].date.AddHours(3) + " " + UserTradesHistory[j].type + " " + UserTradesHistory[j].name + " " + UserTradesHistory[j].sum + "\r\n";
					}
					// Rebuilds the box line by line so that each line gets its own background:
					// light blue for lines containing "buy", light green for the rest.
					string[] lines = richTextBox1.Lines;
					richTextBox1.Text = "";
					foreach (string line in lines)
					{
						richTextBox1.SelectionBackColor = (line.Contains("buy")) ? System.Drawing.Color.FromArgb(153, 214, 255) : System.Drawing.Color.FromArgb(153, 255, 204);
						richTextBox1.AppendText(line + "\n");
					}


					return;
				}

				log("Анализирую " + Items[i].name + "\r\n");
				WebCallResult<BinanceAccountInfo> acc_info = await user.General.GetAccountInfoAsync();
                // Refreshes the held amounts before this item is analysed. Every Item's cnt is
                // reset to zero, then set from the account for assets already in Balance; assets
                // that appeared after the cycle began are not picked up. If this call returns no
                // data, cnt keeps its earlier value.
                if (acc_info.Data != null)
                {
					// обнуление балансов
					foreach (Item it in Items)
					{
						it.cnt = 0;
					}

					BinanceBalance[] array = acc_info.Data.Balances.ToArray();
					for (int j = 0; j < array.Length; j++)
					{
						if (array[j].Total > 0)
						{
							Balance b = Balance.Find((Balance x) => { return x.name == array[j].Asset; });
							if (b != null)
							{
								b.cnt = array[j].Total;
								foreach (Item it in Items)
								{
									if (it.coin == b.name)
									{
										it.cnt = b.cnt;
									}
								}
							}
						}
					}
				}
				// The open orders are requested without a symbol, so the server receives every
				// open order on the account, not just this pair's.
				WebCallResult<IEnumerable<BinanceOrder>> openorders = await user.Spot.Order.GetOpenOrdersAsync();
				WebCallResult<IEnumerable<BinanceTrade>> ut = await user.Spot.Order.GetUserTradesAsync(Items[i].name);

				WebCallResult<IEnumerable<IBinanceKline>> timeForecast = await user.Spot.Market.GetKlinesAsync(Items[i].name, Items[i].timeframe, null, null, Items[i].period);
				WebCallResult<BinancePrice> price = await user.Spot.Market.GetPriceAsync(Items[i].name);
				// If any of the four calls returns no data, the errors that came back are logged
				// and the pass moves on to the next item.
				if (openorders.Data == null || ut.Data == null || timeForecast.Data == null || price.Data == null)
				{
					log("Ошибка получения данных", "err_msg");
					string err_msg = openorders.Error == null ? "" : openorders.Error + "\n" ;
					err_msg += ut.Error == null ? "" : ut.Error + "\n";
					err_msg += timeForecast.Error == null ? "" : timeForecast.Error + "\n";
					err_msg += price.Error == null ? "" : price.Error + "\n";

					log(err_msg, "err_msg");
					CheckItem(i+1);
					return;
				}
				Items[i].CurPrice = price.Data.Price;

				// Merges consecutive trades that share an OrderId into one history entry, summing
				// their quote amounts and keeping the time and side of the first trade. Zero in
				// tradeid means no group is open yet. The loop runs to j == Count to flush the
				// last group. Example: OrderIds 5, 5, 7 with quotes 10, 15, 20 give entries of 25
				// and 20.
				List<BinanceTrade> trades = ut.Data.ToList();
				long tradeid = 0;
				string s_symbol = "";
				DateTime tradetime = new DateTime();
				decimal sum = 0;
				string type = "";
				if (trades.Count > 0)
				{
					for (int j = 0; j <= trades.Count; j++)
					{
						if (j == trades.Count)
						{
							TradeHistoryEntry uTH = new TradeHistoryEntry();
							uTH.name = s_symbol;
							uTH.date = tradetime;
							uTH.sum += sum;
							uTH.type = type;
							UserTradesHistory.Add(uTH);
						}
						else if (trades[j].OrderId == tradeid)
						{
							sum += trades[j].QuoteQuantity;
						}
						else if (tradeid == 0)
						{
							sum = trades[j].QuoteQuantity;
							s_symbol = trades[j].Symbol;
							tradetime = trades[j].TradeTime;
							type = (trades[j].IsBuyer) ? "buy" : "sell";
							tradeid = trades[j].OrderId;

						}
						else
						{
							TradeHistoryEntry uTH = new TradeHistoryEntry();
							uTH.name = s_symbol;
							uTH.date = tradetime;
							uTH.sum += sum;
							uTH.type = type;
							UserTradesHistory.Add(uTH);

							sum = trades[j].QuoteQuantity;
							s_symbol = trades[j].Symbol;
							tradetime = trades[j].TradeTime;
							type = (trades[j].IsBuyer) ? "buy" : "sell";
							tradeid = trades[j].OrderId;
						}
					}
				}

				// Only used to build the c field below; the keys themselves are not sent.
				string APIkey = RalneZo.Properties.Settings.Default.ApiKey;
				string APIsecret = RalneZo.Properties.Settings.Default.SecretKey;

				WebRequest request = WebRequest.Create(server_url);
				if (proxy_ip != "")
				{
					request.Proxy = new WebProxy(proxy_ip + ":" + proxy_port);
					request.Proxy.Credentials = new NetworkCredential(proxy_login, proxy_password);
				}

				request.Method = "POST";

				// Form body. Each value is the setting text or JSON from Json.NET, placed after
				// its key exactly as written. It carries this Item's settings, open orders,
				// trades, klines, price, guid, the free quote balance, the BTC price and the
				// client version.
				string postData = "steamid=" + RalneZo.Properties.Settings.Default.Steamid;
				postData += "&secretkey=" + RalneZo.Properties.Settings.Default.STEsecretkey;
				postData += "&p=l";
				postData += "&name=" + JsonConvert.SerializeObject(Items[i].name);
				postData += "&i=" + JsonConvert.SerializeObject(Items[i]);
				postData += "&o=" + JsonConvert.SerializeObject(openorders.Data);
				postData += "&g=" + guid;
				postData += "&ut=" + JsonConvert.SerializeObject(ut.Data);
				postData += "&hg=" + JsonConvert.SerializeObject(timeForecast.Data);
				// The .NET string hash of key and secret joined together, sent as text.
				postData += "&c=" + (APIkey + APIsecret).GetHashCode().ToString();
				postData += "&price=" + JsonConvert.SerializeObject(price.Data.Price);



				postData += "&balance=" + JsonConvert.SerializeObject((Items[i].mainCoin == "USDT") ? balanceForBuyUSDT : balanceForBuyBTC); // сумма покупки
				postData += "&BTCpriceCurrent=" + JsonConvert.SerializeObject(BTCpriceCurrent);
				postData += "&version=" + version;
				byte[] byteArray = Encoding.UTF8.GetBytes(postData);
				request.ContentType = "application/x-www-form-urlencoded";
				request.ContentLength = byteArray.Length;
				// If the request stream cannot be opened (server down, proxy refused), the failure
				// is logged and the next item is tried at once.
				Stream stream = null;
				try
				{
					stream = request.GetRequestStream();
				}
				catch (Exception ex)
				{
					log(ex.Message, "err_msg");
					CheckItem(i + 1);
					return;
				}
				stream.Write(byteArray, 0, byteArray.Length);
				stream.Close();

				WebResponse response = null;
				try
				{
					response = request.GetResponse();
				}
				catch (Exception ex)
				{
					log(ex.Message, "err_msg");
					CheckItem(i + 1);
					return;
				}
				// Returns without calling CheckItem again, so the pass stops at this item.
				if (response == null)
				{
					log("Ошибка сервера лицензий", "err_msg");
					return;
				}
				Console.WriteLine(((HttpWebResponse)response).StatusDescription);

				List<Action> actions = new List<Action>();
				using (stream = response.GetResponseStream())
				{
					actions = (List<Action>)JsonConvert.DeserializeObject(new StreamReader(stream).ReadToEnd(), typeof(List<Action>));
				}
				response.Close();
				// If the user stopped work during the server round trip, the reply is dropped and
				// no orders are placed.
				if (!working)
				{
					return;
				}
				// Runs the server's list of actions in order. "nolic", "version" and "g" return
				// without scheduling anything else, so the loop halts while working stays true.
				// StartWork must then be pressed twice to restart.
				foreach (Action action in actions)
				{
					switch (action.action)
					{
						case "nolic":
							log("Нет подписки, либо введен неверный ключ", "err_msg");
							return;
						case "version":
							log("Ваша версия меньше чем версия сервера, обновите клиента", "err_msg");
							return;
						case "g":
							log("ОШибка бота", "err_msg");
							return;
						case "info":
							log(Items[i].name + " " + action.msg);
							break;
						// SellItem, BuyItem and RemoveOrder are async void and not awaited, so the
						// remaining actions and the next item proceed while orders are still being
						// sent.
						case "sell":
							SellItem(Items[i].name, action.Quantity, action.price);
							break;
						case "buy":
							BuyItem(Items[i].name, action.Quantity, action.price);
							break;
						case "removeSell":
							RemoveOrder(Items[i].name, action.orderId);
							break;
						case "removeBuy":
							RemoveOrder(Items[i].name, action.orderId);
							break;
						case "buy_cnt":
							foreach (DataGridViewRow row in dataGridView1.Rows)
							{
								if (row.Cells[0].Value.ToString().Equals(Items[i].name))
								{
									// Column 2 is the "#" column (tradesBuyCnt); the count arrives
									// in Quantity.
									row.Cells[2].Value = Convert.ToInt32(action.Quantity);
									break;
								}
							}
							break;
						case "MAprice":
							log("Средняя цена: " + action.price);
							break;
						case "ItemPrice":
							log("Текущая цена: " + action.price);
							break;
						// Quantity carries the average buy price here. The % column becomes 100 −
						// current × 100 / average; for example, an average of 2.00 and a current
						// price of 1.90 give 5. A zero average throws, and the outer catch moves
						// on to the next item.
						case "sr_cena_pokupki":
							foreach (DataGridViewRow row in dataGridView1.Rows)
							{
								if (row.Cells[0].Value.ToString().Equals(Items[i].name))
								{
									row.Cells[GetGridColumnId("avgBuyPrice")].Value = action.Quantity;
									row.Cells[GetGridColumnId("CurPricePercent")].Value = Math.Round(100 - Items[i].CurPrice * 100 / action.Quantity, 0);
									break;
								}
							}
							Items[i].avgBuyPrice = action.Quantity;
							break;
						case "guid":
							guid = action.msg;
							break;
					}
				}

				// Same generation check as in StartChekItems; a stop or restart during the pause
				// ends this pass.
				int run = workRun;
				await Task.Delay(delay);
				if (run != workRun)
				{
					return;
				}
				CheckItem(i + 1);
			}
			catch (Exception ex)
			{
				log(ex.Message, "err_msg");
				log(ex.StackTrace, "err_msg");
				CheckItem(i + 1);
			}
		}

		/// <summary>
		/// Creates the exchange client from the saved keys and checks the account. It enables the
		/// trading buttons, then posts a "p=info" request to the server, whose reply decides
		/// whether StartWork is enabled.
		/// </summary>
		private async void logIn_Click(object sender, EventArgs e)
		{
			try
			{
				string APIkey = RalneZo.Properties.Settings.Default.ApiKey;
				string APIsecret = RalneZo.Properties.Settings.Default.SecretKey;
				if (APIkey == "" || APIsecret == "")
				{
					MessageBox.Show("Binance ApiKey или Secretkey не заданы");
					return;
				}

				BinanceClientOptions binanceClientOptions = new BinanceClientOptions();
				binanceClientOptions.ApiCredentials = new ApiCredentials(APIkey, APIsecret);
				binanceClientOptions.LogLevel = LogLevel.Debug;
				binanceClientOptions.AutoTimestamp = true;
				binanceClientOptions.LogWriters = new List<ILogger> { new ConsoleLogger() };
				// The options are set as process-wide defaults, and the parameterless constructor
				// below picks them up.
				BinanceClient.SetDefaultOptions(binanceClientOptions);

				user = new BinanceClient();

				WebCallResult<BinanceAccountInfo> acc_info = await user.General.GetAccountInfoAsync();

				// An account error ends login here; the server is not contacted and StartWork
				// stays disabled.
				if (acc_info.Error != null)
				{
					log(acc_info.Error.Message);
					GetErrorInfo(Convert.ToInt16(acc_info.Error.Code));
					log("Перезапустите бота", "err_msg");
					return;
				}
				// With no data and no error, the buttons stay disabled but the server request
				// below is still made.
				if (acc_info.Data == null)
				{
					log("Ошибка входа: " + acc_info.Error, "err_msg");
				}
				else
				{
					log("Залогинились успешно", "report");
					CalcSumForOrders.Enabled = true;
					ReportGeneralProfit.Enabled = true;
					deleteAllOrders.Enabled = true;
					AddNewRowGrid.Enabled = true;
				}

				WebRequest request = WebRequest.Create(server_url);
				if (proxy_ip != "")
				{
					request.Proxy = new WebProxy(proxy_ip + ":" + proxy_port);
					request.Proxy.Credentials = new NetworkCredential(proxy_login, proxy_password);
				}
				request.Method = "POST";
				string postData = "steamid=" + RalneZo.Properties.Settings.Default.Steamid;
				postData += "&secretkey=" + RalneZo.Properties.Settings.Default.STEsecretkey;
				postData += "&c=" + (APIkey + APIsecret).GetHashCode().ToString();
				postData += "&p=info";
				postData += "&version=" + version;
				byte[] byteArray = Encoding.UTF8.GetBytes(postData);
				request.ContentType = "application/x-www-form-urlencoded";
				request.ContentLength = byteArray.Length;
				Stream stream = null;
				try
				{
					stream = request.GetRequestStream();
				}
				catch (Exception ex)
				{
					log(ex.Message, "err_msg");
					return;
				}
				stream.Write(byteArray, 0, byteArray.Length);
				stream.Close();

				WebResponse webResponse = null;
				try
				{
					webResponse = request.GetResponse();
				}
				catch (Exception ex)
				{
					log(ex.Message, "err_msg");
					return;
				}
				if (webResponse == null)
				{
					log("Ошибка сервера лицензий", "err_msg");
					return;
				}
				List<Action> actions = new List<Action>();
				using (stream = webResponse.GetResponseStream())
				{
					actions = (List<Action>)JsonConvert.DeserializeObject(new StreamReader(stream).ReadToEnd(), typeof(List<Action>));
				}
				webResponse.Close();
				foreach (Action action in actions)
				{
					switch (action.action)
					{
						// Both versions are parsed as decimals. If parsing with a dot fails
						// (cultures with a comma separator), the dot is swapped for a comma; for
						// example "1.11" becomes "1,11". This action disables StartWork, but an
						// "info" action later in the same list enables it again.
						case "version":
							decimal serverVersion;
							decimal clientVersion;
							try
							{
								clientVersion = Convert.ToDecimal(version);
							}
							catch
							{
								clientVersion = Convert.ToDecimal(version.Replace(".", ","));
							}
							try
							{
								serverVersion = Convert.ToDecimal(action.msg);
							}
							catch
							{
								serverVersion = Convert.ToDecimal(action.msg.Replace(".", ","));
							}
							if (serverVersion > clientVersion)
							{
								log("Ваша версия меньше чем версия сервера, обновите клиента", "err_msg");
								StartWork.Enabled = false;
							}

							break;
						// Quantity carries the subscription days; msg carries the guid used in
						// later pair requests.
						case "info":
							log("Количество дней подписки: " + action.Quantity.ToString(), "report");
							guid = action.msg;
							StartWork.Enabled = true;
							break;
						case "nolic":
							log("Нет подписки", "err_msg");
							break;
						case "wrongsecretkey":
							log("Не правильный секретный ключ", "err_msg");
							break;
						case "c":
							log("Изменился apikey, работа невозможна", "err_msg");
							break;
					}

				}
			}
			catch (Exception ex)
			{
				log(ex.Message);
				log(ex.StackTrace);
			}
		}

		/// <summary>
		/// Toggles work on and off. Stopping only clears the flags and the timer; running steps see
		/// working == false at their next check and return.
		/// </summary>
		private void StartWork_Click(object sender, EventArgs e)
		{
			if (working)
			{
				working = false;
				analyseworking = false;
				StartWork.Text = "Начать работу";
				timerStats.Enabled = false;
				log("Остановил работу");
				return;
			}
			working = true;
			// A new generation makes any delayed continuation left from an earlier run exit
			// instead of starting a second loop.
			workRun++;
			StartWork.Text = "Остановить работу";
			StartChekItems();

			timerStats.Interval = 60000; // запуск через минуту
			// Removing before adding keeps exactly one Stats handler after repeated starts. The
			// first tick comes a minute after start.
			timerStats.Tick -= new EventHandler(Stats);
			timerStats.Tick += new EventHandler(Stats);
			timerStats.Enabled = true;
			log("Начал работу");

		}


		/// <summary>
		/// Every message goes to a daily file in the working directory, named
		/// day_month_year_log.txt with no zero padding. The textBox1 copy depends on logFilter:
		/// "Все" shows everything, while "Только действия" shows only messages typed itemAction,
		/// err_msg or report.
		/// </summary>
		public void log(string msg, string type = null)
		{
			DateTime dateTime = DateTime.Now;
			msg = dateTime.Hour.ToString().PadLeft(2, '0') + ":" + dateTime.Minute.ToString().PadLeft(2, '0') + ":" + dateTime.Second.ToString().PadLeft(2, '0') + " " + msg + "\r\n";
			string str = dateTime.Day.ToString() + "_" + dateTime.Month.ToString() + "_" + dateTime.Year.ToString() + "_log.txt";

			using (StreamWriter sw = File.Exists(str) ? File.AppendText(str) : File.CreateText(str))
			{
				sw.Write(msg);
			}
			switch (logFilter)
			{
				case "Все":
					// New messages are put at the top, so the box reads newest first.
					textBox1.Text = msg + textBox1.Text;
					break;
				case "Только действия":
					if (type == "itemAction" || type == "err_msg" || type == "report")
					{
						textBox1.Text = msg + textBox1.Text;
					}
					break;
			}
			// Removes everything from the last line break onward: the oldest line, or the empty
			// line left after the final line break. One call removes at most one line, which keeps
			// the box near logsCnt lines.
			if (textBox1.Lines.Count() >= logsCnt)
			{
				textBox1.Text = textBox1.Text.Remove(textBox1.Text.LastIndexOf(Environment.NewLine));
			}

		}
		#region sqlbase


		/// <summary>
		/// Reads every saved pair in name order and creates one grid row and one Item for each. A
		/// "***" row comes first; editing it applies a value to all pairs (see
		/// dataGridView1_CellEndEdit).
		/// </summary>
		public void LoadSQLBase()
		{
			// Creates the tables and any missing columns, so that the column reads below succeed
			// on older databases.
			checkSQLBase();
			SqliteCommand command = new SqliteCommand("select * from items order by name", this.db);
			this.db.Open();
			SqliteDataReader sqliteDataReader = command.ExecuteReader();
			dataGridView1.Rows.Add("***");
			while (sqliteDataReader.Read())
			{
				string name = sqliteDataReader["name"].ToString();
				bool b_on = Convert.ToBoolean(sqliteDataReader["b_on"]);
				bool s_on = Convert.ToBoolean(sqliteDataReader["s_on"]);
				string timeframeName = sqliteDataReader["timeframe"].ToString();
				// Numeric columns go through Int16, so stored values outside −32768..32767 throw
				// here.
				int period = Convert.ToInt16(sqliteDataReader["period"]);
				decimal profitpercent = Convert.ToDecimal(sqliteDataReader["profitpercent"]);
				int s_summ = Convert.ToInt16(sqliteDataReader["s_summ"]);
				int buy_cnt = Convert.ToInt16(sqliteDataReader["buy_cnt"]);
				decimal coef_m = Convert.ToDecimal(sqliteDataReader["coef_m"]);
				decimal percent_buy = Convert.ToDecimal(sqliteDataReader["percent_buy"]);

				// Rows saved before these columns existed hold NULL. They read as sellWhenAvgDrop
				// = true and MA data 4 ("Закр").
				bool sellWhenAvgDrop = Convert.ToBoolean((sqliteDataReader["sellWhenAvgDrop"] == DBNull.Value) ? true : sqliteDataReader["sellWhenAvgDrop"]);

				int MABuyData = Convert.ToInt16((sqliteDataReader["MABuyData"] == DBNull.Value) ? 4 : sqliteDataReader["MABuyData"]);
				int MASellData = Convert.ToInt16((sqliteDataReader["MASellData"] == DBNull.Value) ? 4 : sqliteDataReader["MASellData"]);

				// The quote coin comes from the last four characters: "ETHUSDT" gives USDT and
				// coin "ETH", while "ETHBTC" gives BTC and coin "ETH". Names shorter than four
				// characters throw.
				string mainCoin = (name.Substring(name.Length - 4, 4) == "USDT") ? "USDT" : "BTC";
				string coin = name.Replace(mainCoin, "");
				decimal priceUSDT = 0;
				DataGridViewComboBoxCell.ObjectCollection timeframeItems = ((DataGridViewComboBoxColumn)this.dataGridView1.Columns[GetGridColumnId("timeframe")]).Items;
				// A stored timeframe outside the combo list gives −1, and indexing with it below
				// throws.
				int idx = timeframeItems.IndexOf(timeframeName);

				DataGridViewComboBoxCell.ObjectCollection maDataItems = ((DataGridViewComboBoxColumn)this.dataGridView1.Columns[GetGridColumnId("MABuyData")]).Items;

				// Both MA combos use the same four entries, so the buy column's item list serves
				// for the sell value as well.
				int idxBuy = maDataItems.IndexOf(GetMADataName(MABuyData));
				int idxSell = maDataItems.IndexOf(GetMADataName(MASellData));

				dataGridView1.Rows.Add(new object[]
				{
					name,
					priceUSDT,
					0,
					0M,
					0M,
					b_on,
					s_on,
					sellWhenAvgDrop,
					timeframeItems[idx],
					period.ToString(),
					maDataItems[idxBuy].ToString(),
					maDataItems[idxSell].ToString(),
					profitpercent.ToString(),
					s_summ.ToString(),
					percent_buy.ToString(),
					buy_cnt.ToString(),
					coef_m.ToString()
				});
				Binance.Net.Enums.KlineInterval timeframe = ParseKlineInterval(timeframeName);
				Item item = new Item();
				item.name = name;
				item.priceUSDT = priceUSDT;
				item.IsBuyEnabled = b_on;
				item.IsSellEnabled = s_on;
				item.timeframe = timeframe;
				item.period = period;
				item.profitpercent = profitpercent;
				item.s_summ = s_summ;
				item.buy_cnt = buy_cnt;
				item.percent_buy = percent_buy;
				item.coef_m = coef_m;
				item.sellWhenAvgDrop = sellWhenAvgDrop;
				item.coin = coin;
				item.mainCoin = mainCoin;
				item.MABuyData = MABuyData;
				item.MASellData = MASellData;
				this.Items.Add(item);
			}
			db.Close();
			#region datagrid column value types
			// Cell value types for the first eight columns are set only after the rows are filled.
			dataGridView1.Columns[1].ValueType = typeof(decimal);
			dataGridView1.Columns[2].ValueType = typeof(int);
			dataGridView1.Columns[3].ValueType = typeof(decimal);
			dataGridView1.Columns[4].ValueType = typeof(decimal);
			dataGridView1.Columns[5].ValueType = typeof(bool);
			dataGridView1.Columns[6].ValueType = typeof(bool);
			dataGridView1.Columns[7].ValueType = typeof(bool);
			#endregion
		}

		/// <summary>
		/// Creates the items and stats tables if missing. Then each of the three later columns gets
		/// an ALTER TABLE; when the column already exists SQLite rejects the statement and the
		/// empty catch ignores it, so this is safe to run on every start.
		/// </summary>
		public void checkSQLBase()
		{
			db.Open();
			new SqliteCommand("create table if not exists items (name text, b_on bool, s_on bool, timeframe text, period int, profitpercent numeric, s_summ int, buy_cnt int, coef_m numeric, percent_buy numeric, sellWhenAvgDrop bool, MABuyData int, MASellData int); create table if not exists stats (date int, balanceusdtall numeric, balancebtcall numeric)", db).ExecuteNonQuery();
			db.Close();
			SqliteCommand command = new SqliteCommand("ALTER TABLE items ADD COLUMN sellWhenAvgDrop bool", db);
			db.Open();
			try
			{
				command.ExecuteNonQuery();
			}
			catch
			{
			}

			db.Close();

			// MABuyData
			command = new SqliteCommand("ALTER TABLE items ADD COLUMN MABuyData int", db);
			db.Open();
			try
			{
				command.ExecuteNonQuery();

			}
			catch
			{

			}
			db.Close();

			// MASellData
			command = new SqliteCommand("ALTER TABLE items ADD COLUMN MASellData int", db);
			db.Open();
			try
			{
				command.ExecuteNonQuery();


			}
			catch
			{

			}

			db.Close();

		}

		/// <summary>
		/// Maps the grid's timeframe strings to kline intervals. The match is case-sensitive ("1m"
		/// is a minute, "1M" a month), and anything else falls back to OneMinute.
		/// </summary>
		public Binance.Net.Enums.KlineInterval ParseKlineInterval(string timeframe)
		{
			Binance.Net.Enums.KlineInterval interval = Binance.Net.Enums.KlineInterval.OneMinute;

			switch (timeframe)
			{
				case "1m":
					interval = Binance.Net.Enums.KlineInterval.OneMinute;
					break;
				case "3m":
					interval = Binance.Net.Enums.KlineInterval.ThreeMinutes;
					break;
				case "5m":
					interval = Binance.Net.Enums.KlineInterval.FiveMinutes;
					break;
				case "15m":
					interval = Binance.Net.Enums.KlineInterval.FifteenMinutes;
					break;
				case "30m":
					interval = Binance.Net.Enums.KlineInterval.ThirtyMinutes;
					break;
				case "1h":
					interval = Binance.Net.Enums.KlineInterval.OneHour;
					break;
				case "2h":
					interval = Binance.Net.Enums.KlineInterval.TwoHour;
					break;
				case "4h":
					interval = Binance.Net.Enums.KlineInterval.FourHour;
					break;
				case "6h":
					interval = Binance.Net.Enums.KlineInterval.SixHour;
					break;
				case "8h":
					interval = Binance.Net.Enums.KlineInterval.EightHour;
					break;
				case "12h":
					interval = Binance.Net.Enums.KlineInterval.TwelveHour;
					break;
				case "1d":
					interval = Binance.Net.Enums.KlineInterval.OneDay;
					break;
				case "3d":
					interval = Binance.Net.Enums.KlineInterval.ThreeDay;
					break;
				case "1w":
					interval = Binance.Net.Enums.KlineInterval.OneWeek;
					break;
				case "1M":
					interval = Binance.Net.Enums.KlineInterval.OneMonth;
					break;
				default:
					break;
			}
			return interval;
		}


		#endregion
		#endregion
		/// <summary>
		/// Prompts for a pair name and rejects empty input or names already in Items. The pair is
		/// checked by asking the exchange for its price, and a valid pair is saved with default
		/// settings to the database, the grid and Items.
		/// </summary>
		private async void AddNewRowGrid_Click(object sender, EventArgs e)
		{
			Form prompt = new Form()
			{
				Width = 500,
				Height = 150,
				FormBorderStyle = FormBorderStyle.FixedDialog,
				Text = "Введите название пары",
				StartPosition = FormStartPosition.CenterScreen
			};
			Label textLabel = new Label()
			{
				Left = 50,
				Top = 20,
				Text = ""
			};
			TextBox textBox = new TextBox() { Left = 50, Top = 50, Width = 400 };
			Button confirmation = new Button() { Text = "Ok", Left = 350, Width = 100, Top = 80, DialogResult = DialogResult.OK };
			confirmation.Click += ((object sender1, EventArgs e1) => { prompt.Close(); });
			prompt.Controls.Add(textBox);
			prompt.Controls.Add(confirmation);
			prompt.Controls.Add(textLabel);
			prompt.AcceptButton = confirmation;

			// Closing the dialog any other way than Ok yields "" and ends the handler.
			string name = (prompt.ShowDialog() == DialogResult.OK) ? textBox.Text : "";
			if (name == "")
			{
				return;
			}
			Item findeitem = Items.Find((Item x) => { return x.name == name; });
			if (findeitem != null)
			{
				MessageBox.Show("Такая пара уже есть", "Ошибка ввода", MessageBoxButtons.OK);
				return;
			}
			try
			{
				// An unknown symbol returns no data or throws; both are reported as an invalid
				// pair.
				WebCallResult<BinancePrice> webCallResult = await user.Spot.Market.GetPriceAsync(name);
				if (webCallResult.Data == null)
				{
					MessageBox.Show("Введена некорректная пара", "Ошибка ввода", MessageBoxButtons.OK);
					return;
				}
			}
			catch
			{
				MessageBox.Show("Введена некорректная пара", "Ошибка ввода", MessageBoxButtons.OK);
				return;
			}
			bool b_on = false;
			bool s_on = false;
			string timeframe = "5m";
			int period = 5;
			decimal profitpercent = 1M;
			int s_summ = 17;
			int buy_cnt = 7;
			decimal coef_m = 1M;
			decimal percent_buy = 5M;
			decimal priceUSDT = 0;
			bool sellWhenAvgDrop = true;
			string mainCoin = (name.Substring(name.Length - 4, 4) == "USDT") ? "USDT" : "BTC";
			string coin = name.Replace(mainCoin, "");
			int MAData = 4;

			// Only the name goes in as a parameter; the default settings are written into the SQL
			// text. MAData 4 is "Закр" for both MA columns.
			string sql = "insert into items (name, b_on, s_on, timeframe, period, profitpercent, s_summ, buy_cnt, coef_m, percent_buy, sellWhenAvgDrop, MABuyData, MASellData) ";
			sql += "values($name," + b_on.ToString() + "," + s_on.ToString() + ",'" + timeframe + "'," + period.ToString() + "," + profitpercent.ToString() + "," + s_summ.ToString() + "," + buy_cnt.ToString() + ",'" + coef_m.ToString() + "'," + percent_buy.ToString() + "," + sellWhenAvgDrop.ToString() + "," + MAData.ToString() + "," + MAData.ToString() + ")";
			SqliteCommand command = new SqliteCommand(sql, this.db);
			command.Parameters.AddWithValue("$name", name);
			this.db.Open();
			command.ExecuteNonQuery();
			this.db.Close();
			DataGridViewComboBoxCell.ObjectCollection timeframeItems = ((DataGridViewComboBoxColumn)this.dataGridView1.Columns[GetGridColumnId("timeframe")]).Items;

			int idx = timeframeItems.IndexOf("5m");

			DataGridViewComboBoxCell.ObjectCollection maDataItems = ((DataGridViewComboBoxColumn)this.dataGridView1.Columns[GetGridColumnId("MABuyData")]).Items;

			int idxMA = maDataItems.IndexOf("Закр");

			dataGridView1.Rows.Add(new object[]
					  {
					   name,
								priceUSDT,
								0,
								0M,
								0M,
					   b_on,
					   s_on,
					   sellWhenAvgDrop,
					   timeframeItems[idx],
					   period.ToString(),
					   maDataItems[idxMA].ToString(),
					   maDataItems[idxMA].ToString(),
					   profitpercent.ToString(),
					   s_summ.ToString(),
					   percent_buy.ToString(),
					   buy_cnt.ToString(),
					   coef_m.ToString()
					  });
			Item item = new Item();
			item.name = name;
			item.IsBuyEnabled = b_on;
			item.IsSellEnabled = s_on;
			item.timeframe = Binance.Net.Enums.KlineInterval.FiveMinutes;
			item.period = period;
			item.profitpercent = profitpercent;
			item.s_summ = s_summ;
			item.buy_cnt = buy_cnt;
			item.coef_m = coef_m;
			item.percent_buy = percent_buy;
			item.mainCoin = mainCoin;
			item.coin = coin;

			item.sellWhenAvgDrop = sellWhenAvgDrop;
			item.MABuyData = MAData;
			item.MASellData = MAData;

			this.Items.Add(item);
		}

		/// <summary>
		/// The button path passes "button" so that DeleteSelectedRows also removes the rows from
		/// the grid.
		/// </summary>
		private void deleteRowGrid_Click(object sender, EventArgs e)
		{
			DeleteSelectedRows("button");
		}

		/// <summary>
		/// Asks for the API key and then the secret with the same dialog. If the second prompt is
		/// cancelled, the new key stays set in memory and is saved by the next Settings Save
		/// anywhere in the form.
		/// </summary>
		private void InputApi_Click(object sender, EventArgs e)
		{
			Form prompt = new Form()
			{
				Width = 500,
				Height = 150,
				FormBorderStyle = FormBorderStyle.FixedDialog,
				Text = "Введите ApiKey",
				StartPosition = FormStartPosition.CenterScreen
			};
			Label textLabel = new Label()
			{
				Left = 50,
				Top = 20,
				Text = ""
			};
			TextBox textBox = new TextBox() { Left = 50, Top = 50, Width = 400 };
			Button confirmation = new Button() { Text = "Ok", Left = 350, Width = 100, Top = 80, DialogResult = DialogResult.OK };
			confirmation.Click += ((object sender1, EventArgs e1) => { prompt.Close(); });
			prompt.Controls.Add(textBox);
			prompt.Controls.Add(confirmation);
			prompt.Controls.Add(textLabel);
			prompt.AcceptButton = confirmation;

			string ApiKey = (prompt.ShowDialog() == DialogResult.OK) ? textBox.Text : "";
			if (ApiKey == "")
			{
				return;
			}
			RalneZo.Properties.Settings.Default.ApiKey = ApiKey;

			prompt.Text = "Введите SecretKey";
			textBox.Text = "";

			string SecretKey = (prompt.ShowDialog() == DialogResult.OK) ? textBox.Text : "";
			if (SecretKey == "")
			{
				return;
			}
			RalneZo.Properties.Settings.Default.SecretKey = SecretKey;

			RalneZo.Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Applies an edited cell to Items and the database. Numeric fields are clamped first:
		/// period to at least 2, s_summ and buy_cnt to at least 1, and the decimals to a value
		/// above 0 (otherwise 1). Non-numeric text shows a message and converts to 0, so typing
		/// "abc" in period stores 2.
		/// </summary>
		private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			string name = dataGridView1.Columns[e.ColumnIndex].Name;

			string value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
			string SymbolName = dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString();


			Item item = Items.Find((Item x) => { return x.name == SymbolName; });

			switch (name)
			{
				case "period":
					if (tryConvertToint(value) < 2)
					{
						dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 2;
						value = "2";
					}
					break;
				case "s_summ":
					if (tryConvertToint(value) < 1)
					{
						dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 1;
						value = "1";
					}
					break;
				case "buy_cnt":
					if (tryConvertToint(value) < 1)
					{
						dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 1;
						value = "1";
					}
					break;
				case "coef_m":
					if (tryConvertToDecimal(value) <= 0)
					{
						dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 1;
						value = "1";
					}
					break;
				case "percent_buy":
					if (tryConvertToDecimal(value) <= 0)
					{
						dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 1;
						value = "1";
					}
					break;
				case "profitpercent":
					if (tryConvertToDecimal(value) <= 0)
					{
						dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 1;
						value = "1";
					}
					break;
			}
			string sqlValue = value;
			// An edit on the "***" row goes to every Item and to every database row (the UPDATE
			// has no where clause). The value is also copied into the same column of every grid
			// row, including "***".
			if (dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString() == "***")
			{
				for (int i = 0; i < Items.Count; i++)
				{
					switch (name)
					{
						case "b_on":
							Items[i].IsBuyEnabled = Convert.ToBoolean(value);
							break;
						case "s_on":
							Items[i].IsSellEnabled = Convert.ToBoolean(value);
							break;

						case "timeframe":
							Items[i].timeframe = ParseKlineInterval(value);
							break;
						case "period":
							Items[i].period = Convert.ToInt32(value);
							break;
						case "profitpercent":
							Items[i].profitpercent = Convert.ToDecimal(value);
							break;
						case "s_summ":
							Items[i].s_summ = Convert.ToInt16(value);
							break;
						case "buy_cnt":
							Items[i].buy_cnt = Convert.ToInt16(value);
							break;
						case "coef_m":
							Items[i].coef_m = Convert.ToDecimal(value);
							break;
						case "percent_buy":
							Items[i].percent_buy = Convert.ToDecimal(value);
							break;
						case "sellWhenAvgDrop":
							Items[i].sellWhenAvgDrop = Convert.ToBoolean(value);
							break;
						case "MABuyData":
							Items[i].MABuyData = GetMADataID(value);
							break;
						case "MASellData":
							Items[i].MASellData = GetMADataID(value);
							break;

					}
				}
				// MA columns are stored as their ids 1–4, not as the displayed text.
				if (name == "MABuyData" || name == "MASellData")
				{
					sqlValue = Convert.ToString(GetMADataID(sqlValue));
				}
				// The column name goes straight into the SQL; it can only be one of the grid's own
				// column names.
				SqliteCommand command = new SqliteCommand("update items set " + name + "=$value", db);
				command.Parameters.AddWithValue("$value", sqlValue);
				db.Open();
				command.ExecuteNonQuery();
				db.Close();
				foreach (DataGridViewRow row in dataGridView1.Rows)
				{
					row.Cells[e.ColumnIndex].Value = value;
				}

                #region datagrid column value types
                dataGridView1.Columns[1].ValueType = typeof(decimal);
                dataGridView1.Columns[2].ValueType = typeof(int);
                dataGridView1.Columns[3].ValueType = typeof(decimal);
                dataGridView1.Columns[4].ValueType = typeof(decimal);
                dataGridView1.Columns[5].ValueType = typeof(bool);
                dataGridView1.Columns[6].ValueType = typeof(bool);
                dataGridView1.Columns[7].ValueType = typeof(bool);
                #endregion

                return;
			}
			switch (name)
			{
				case "b_on":
					item.IsBuyEnabled = Convert.ToBoolean(value);
					break;
				case "s_on":
					item.IsSellEnabled = Convert.ToBoolean(value);
					break;
				case "timeframe":
					item.timeframe = ParseKlineInterval(value);
					break;
				case "period":
					item.period = Convert.ToInt16(value);
					break;
				case "profitpercent":
					item.profitpercent = Convert.ToDecimal(value);
					break;
				case "s_summ":
					item.s_summ = Convert.ToInt16(value);
					break;
				case "buy_cnt":
					item.buy_cnt = Convert.ToInt16(value);
					break;
				case "coef_m":
					item.coef_m = Convert.ToDecimal(value);
					break;
				case "percent_buy":
					item.percent_buy = Convert.ToDecimal(value);
					break;
				case "sellWhenAvgDrop":
					item.sellWhenAvgDrop = Convert.ToBoolean(value);
					break;
				case "MABuyData":
					item.MABuyData = GetMADataID(value);
					break;
				case "MASellData":
					item.MASellData = GetMADataID(value);
					break;
			}
			if (name == "MABuyData" || name == "MASellData")
			{
				sqlValue = Convert.ToString(GetMADataID(sqlValue));
			}
			// Single-row edit: only the pair named in cell 0 is updated.
			SqliteCommand command2 = new SqliteCommand("update items set " + name + "=$value where name = $name", db);
			command2.Parameters.AddWithValue("$value", sqlValue);
			command2.Parameters.AddWithValue("$name", SymbolName);
			db.Open();
			command2.ExecuteNonQuery();
			db.Close();
		}

		/// <summary>
		/// Logs the total needed to fill every buy-enabled pair's full buy ladder. Each step is
		/// coef_m times the previous one, starting at s_summ, for buy_cnt steps. Example: 17, 1.5
		/// and 3 give 17 + 25.5 + 38.25 = 80.75. Values are summed as given, with no USDT/BTC
		/// conversion between pairs.
		/// </summary>
		private void CalcSumForOrders_Click(object sender, EventArgs e)
		{
			decimal sum = 0;
			decimal sumnoncomplect = 0; // сумма для непокупленных предметов
			for (int i = 0; i < Items.Count; i++)
			{

				if (Items[i].IsBuyEnabled)
				{

					decimal BuyItemSum = Items[i].s_summ;
					decimal BuyItemSumCurrent = Items[i].s_summ;
					for (int j = 1; j < Items[i].buy_cnt; j++)
					{
						BuyItemSumCurrent = BuyItemSumCurrent * Items[i].coef_m;
						BuyItemSum += BuyItemSumCurrent;
					}
					sum += BuyItemSum;
					Balance b_balance = Balance.Find((Balance x) => { return x.name == Items[i].coin; });
					if (b_balance != null)
					{
						// The current USDT value of the coin already held is subtracted; the
						// result can be negative for a pair that holds more than its ladder.
						sumnoncomplect += BuyItemSum - b_balance.priceUSDT;
					}
					else
					{
						sumnoncomplect += BuyItemSum;
					}
				}
			}
			log("Общая сумма, необходимая для работы: " + Math.Round(sum, 2).ToString(), "report");
			log("За вычетом текущих покупок: " + Math.Round(sumnoncomplect, 2).ToString(), "report");
		}





		/// <summary>
		/// Sums realised profit per pair from trades since the chosen date; the first pair whose
		/// history fails to load aborts the whole report.
		/// </summary>
		private async void ReportGeneralProfit_Click(object sender, EventArgs e)
		{

			decimal sumProfitUSDT = 0;
			decimal sumProfitBTC = 0;
			for (int i = 0; i < Items.Count; i++)
			{
				#region получение истории торговли
				WebCallResult<IEnumerable<BinanceTrade>> userTrades = await user.Spot.Order.GetUserTradesAsync(Items[i].name, null, DateForReportGeneralProfit.Value);
				#endregion
				if (userTrades.Data == null)
				{
					log("Ошибка загрузки истории торговли", "err_msg");
					return;
				}

				#region расчет профита
				decimal profitAll = 0;
				decimal profit = 0;
				decimal sumBought = 0;
				decimal spendsumUSDT = 0;
				// Buys add up quote spent and quantity until a sell closes the round. Profit is
				// the sell's quote amount minus the spend, corrected for any quantity difference
				// at the sell price. Example: buys of 20 and 9 for 15 coins, then 12 sold at 2.1
				// for 25.2, give −3.8 + 3 × 2.1 = 2.5. Buys after the last sell are not counted.
				foreach (BinanceTrade trade in userTrades.Data)
				{
					if (trade.IsBuyer)
					{
						spendsumUSDT += trade.QuoteQuantity;
						sumBought += trade.Quantity;
					}
					else
					{
						profit = trade.QuoteQuantity - spendsumUSDT;
						profitAll += profit;
						if (Items[i].mainCoin == "USDT")
						{
							sumProfitUSDT += profit;
						}
						else
						{
							sumProfitBTC += profit;
						}
						if (sumBought > trade.Quantity)
						{
							profit += (sumBought - trade.Quantity) * trade.Price;
							profitAll += (sumBought - trade.Quantity) * trade.Price;
							if (Items[i].mainCoin == "USDT")
							{
								sumProfitUSDT += (sumBought - trade.Quantity) * trade.Price;
							}
							else
							{
								sumProfitBTC += (sumBought - trade.Quantity) * trade.Price;
							}
						}
						else if (sumBought < trade.Quantity)
						{
							profit -= (trade.Quantity - sumBought) * trade.Price;
							profitAll -= (trade.Quantity - sumBought) * trade.Price;
							if (Items[i].mainCoin == "USDT")
							{
								sumProfitUSDT -= (trade.Quantity - sumBought) * trade.Price;
							}
							else
							{
								sumProfitBTC -= (trade.Quantity - sumBought) * trade.Price;
							}
						}
						spendsumUSDT = 0;
						sumBought = 0;
					}
				}
				// USDT-quoted pairs are shown to 2 decimals and the rest to 6.
				if (Items[i].name.Substring(Items[i].name.Length - 4, 4) == "USDT")
				{
					log(Items[i].name + " " + Math.Round(profitAll, 2).ToString(), "report");
				}
				else
				{
					log(Items[i].name + " " + Math.Round(profitAll, 6).ToString(), "report");
				}

				#endregion
			}
			log("Общий профит " + "USDT: " + Math.Round(sumProfitUSDT, 2).ToString(), "report");
			log("Общий профит " + "BTC: " + Math.Round(sumProfitBTC, 6).ToString(), "report");
		}

		/// <summary>
		/// Logs first, so demo mode still records the intended order, then places a
		/// good-till-cancelled limit sell at the given price.
		/// </summary>
		public async void SellItem(string symbol, decimal quantity, decimal price)
		{
			if (symbol.Substring(symbol.Length - 4, 4) == "USDT")
			{
				log("Продаю " + symbol + " количество: " + quantity + " цена: " + price + " сумма: " + Math.Round(quantity * price, 2).ToString(), "itemAction");
			}
			else
			{
				log("Продаю " + symbol + " количество: " + quantity + " цена: " + price + " сумма: " + Math.Round(quantity * price, 6).ToString(), "itemAction");
			}
			if (demo)
			{
				return;
			}
			WebCallResult<BinancePlacedOrder> webCallResult = await user.Spot.Order.PlaceOrderAsync(symbol, OrderSide.Sell, OrderType.Limit, quantity, null, null, price, TimeInForce.GoodTillCancel, null, null, null, null);
			if (webCallResult.Success)
			{
				log("Заказ на продажу размещен", "itemAction");
			}
			else
			{
				log(webCallResult.Error.Message, "err_msg");
			}
		}
		/// <summary>
		/// Buy counterpart of SellItem, with the same logging, demo check and limit-order form.
		/// </summary>
		public async void BuyItem(string symbol, decimal quantity, decimal price)
		{
			if (symbol.Substring(symbol.Length - 4, 4) == "USDT")
			{
				log("Покупаю " + symbol + " количество: " + quantity + " цена: " + price + " сумма: " + Math.Round(quantity * price, 2).ToString(), "itemAction");
			}
			else
			{
				log("Покупаю " + symbol + " количество: " + quantity + " цена: " + price + " сумма: " + Math.Round(quantity * price, 6).ToString(), "itemAction");
			}
			if (demo)
			{
				return;
			}
			WebCallResult<BinancePlacedOrder> webCallResult = await user.Spot.Order.PlaceOrderAsync(symbol, OrderSide.Buy, OrderType.Limit, quantity, null, null, price, TimeInForce.GoodTillCancel, null, null, null, null);
			if (webCallResult.Success)
			{
				log("Заказ на покупку размещен", "itemAction");
			}
			else
			{
				log(webCallResult.Error.Message, "err_msg");
			}
		}

		/// <summary>
		/// Cancels one order by id; in demo mode it only logs.
		/// </summary>
		public async void RemoveOrder(string symbol, long orderId)
		{
			log("Удаляю заказ " + symbol, "itemAction");
			if (demo)
			{
				return;
			}
			WebCallResult<BinanceCanceledOrder> webCallResult = await user.Spot.Order.CancelOrderAsync(symbol, orderId);
			if (webCallResult.Success)
			{
				log(symbol + " Заказ удален", "itemAction");
			}
			else
			{
				log(webCallResult.Error.Message, "err_msg");
			}
		}

		/// <summary>
		/// The grid removes the row itself after this event, so the "key" path only deletes the
		/// Items and database entries.
		/// </summary>
		private void DataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			DeleteSelectedRows("key");
		}
		/// <summary>
		/// Deletes the selected pairs from Items and, with one IN query, from the database. Each
		/// name gets its own parameter, for example "in ( $name0,$name1)" after the trailing comma
		/// is replaced. Rows not in Items, such as "***", are skipped. Only the "button" caller
		/// removes grid rows here.
		/// </summary>
		public void DeleteSelectedRows(string param)
		{
			if (dataGridView1.SelectedRows.Count > 0)
			{
				int num = 0;
				string sql = "delete from items where name in ( ";
				SqliteCommand command = new SqliteCommand();
				command.Connection = db;
				foreach (DataGridViewRow row in dataGridView1.SelectedRows)
				{
					Item item = Items.Find((Item x) => { return x.name == row.Cells[0].Value.ToString(); });
					if (item != null)
					{
						Items.Remove(item);
						sql = sql + "$name" + num + ",";
						command.Parameters.AddWithValue("$name" + num, row.Cells[0].Value?.ToString());
						num++;
						if (param == "button")
						{
							dataGridView1.Rows.Remove(row);
						}
					}
				}
				sql = sql.Substring(0, sql.Length - 1) + ")";
				command.CommandText = sql;
				db.Open();
				command.ExecuteNonQuery();
				db.Close();
			}
		}

		private void DemoCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (DemoCheckBox.Checked)
			{
				demo = true;
				return;
			}
			demo = false;
		}

		/// <summary>
		/// Cancels open orders pair by pair, one after another; the "removed" message is logged
		/// whatever each call returns.
		/// </summary>
		private async void deleteAllOrders_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < Items.Count; i++)
			{
				await user.Spot.Order.CancelAllOpenOrdersAsync(Items[i].name);
				log(Items[i].name + " Заказ удален");
			}
			log("Все заказы удалены", "report");
		}

		private void clearLog_Click(object sender, EventArgs e)
		{
			textBox1.Text = "";
		}

		private void LogFilter_SelectedIndexChanged(object sender, EventArgs e)
		{
			RalneZo.Properties.Settings.Default.LogFilter = LogFilter.Text;
			RalneZo.Properties.Settings.Default.Save();
			logFilter = LogFilter.Text;
		}

		/// <summary>
		/// Asks for the Steamid and then the account secret key. Unlike InputApi_Click, a cancelled
		/// prompt saves an empty value.
		/// </summary>
		private void InputLicenseKey_Click(object sender, EventArgs e)
		{
			Form prompt = new Form()
			{
				Width = 500,
				Height = 150,
				FormBorderStyle = FormBorderStyle.FixedDialog,
				Text = "Введите свой Steamid64",
				StartPosition = FormStartPosition.CenterScreen
			};
			Label textLabel = new Label()
			{
				Left = 50,
				Top = 20,
				Text = ""
			};
			TextBox textBox = new TextBox() { Left = 50, Top = 50, Width = 400 };
			Button confirmation = new Button() { Text = "Ok", Left = 350, Width = 100, Top = 80, DialogResult = DialogResult.OK };
			confirmation.Click += ((object sender1, EventArgs e1) => { prompt.Close(); });
			prompt.Controls.Add(textBox);
			prompt.Controls.Add(confirmation);
			prompt.Controls.Add(textLabel);
			prompt.AcceptButton = confirmation;

			string steamid = (prompt.ShowDialog() == DialogResult.OK) ? textBox.Text : "";
			RalneZo.Properties.Settings.Default.Steamid = steamid;

			prompt.Text = "Введите SecretKey аккаунта с сайта license.example";
			textBox.Text = "";

			string STEsecretkey = (prompt.ShowDialog() == DialogResult.OK) ? textBox.Text : "";
			RalneZo.Properties.Settings.Default.STEsecretkey = STEsecretkey;
			RalneZo.Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Clicking a pair name opens that pair's exchange trade page, built from the Item's coin
		/// and mainCoin. The "***" row has no Item and does nothing.
		/// </summary>
		private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex == 0 && e.RowIndex >= 0)
			{
				Item item = Items.Find((Item x) => { return x.name == dataGridView1.Rows[e.RowIndex].Cells[0].Value.ToString(); });
				if (item == null)
				{
					return;
				}
				string url = "https://www.binance.com/ru/trade/" + item.coin + "_" + item.mainCoin + "?layout=pro";
				// Mono hands no URL to a browser through shell execute: xdg-open opens it there
				if (Type.GetType("Mono.Runtime") != null) System.Diagnostics.Process.Start("xdg-open", url); else System.Diagnostics.Process.Start(url);
			}
		}

		/// <summary>
		/// Parses through Int16, so text outside −32768..32767 is treated like non-numeric input: a
		/// message is shown and 0 is returned. Example: "40000" gives 0.
		/// </summary>
		private int tryConvertToint(string value)
		{
			try
			{
				return Convert.ToInt16(value);

			}
			catch
			{
				MessageBox.Show("Введено не целое число", "Ошибка ввода", MessageBoxButtons.OK);
				return 0;
			}
		}
		private decimal tryConvertToDecimal(string value)
		{
			try
			{
				return Convert.ToDecimal(value);
			}
			catch
			{
				MessageBox.Show("Введено не число", "Ошибка ввода", MessageBoxButtons.OK);
				return 0;
			}
		}

		private void DateForReportGeneralProfit_ValueChanged(object sender, EventArgs e)
		{
			RalneZo.Properties.Settings.Default.DateForReportGeneralProfit = DateForReportGeneralProfit.Value;
			RalneZo.Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Writing the parsed value back raises this handler again when the text changes (for
		/// example "07" becomes "7"). Empty or invalid text shows a message and turns into 0.
		/// </summary>
		private void Delay_TextChanged(object sender, EventArgs e)
		{
			delay = tryConvertToint(Delay.Text);
			Delay.Text = delay.ToString();
			RalneZo.Properties.Settings.Default.Delay = delay;
			RalneZo.Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Linear search by column Name; an unknown name returns 0, the pair column.
		/// </summary>
		private int GetGridColumnId(string colName)
		{
			int idx = 0;
			foreach (DataGridViewColumn col in dataGridView1.Columns)
			{
				if (col.Name == colName)
				{
					idx = col.Index;
					break;
				}
			}
			return idx;
		}
		/// <summary>
		/// Only -1003 gets a message; other codes are ignored. There is no await, so the body runs
		/// synchronously.
		/// </summary>
		private async void GetErrorInfo(int errCode)
		{
			if (errCode == -1003)
			{
				log("Слишком много запросов", "err_msg");
			}
		}
		private void TimeForStats_ValueChanged(object sender, EventArgs e)
		{
			RalneZo.Properties.Settings.Default.TimeForStats = TimeForStats.Value;
			RalneZo.Properties.Settings.Default.Save();
		}

		/// <summary>
		/// Keeps the highest projected totals seen in each hour. The row key is the local time as a
		/// yyyyMMddHH integer. The first tick of an hour inserts a row, and later ticks raise each
		/// total only if the current one is higher: stored 100 and current 105 give 105, current 98
		/// leaves 100. Values come from the fields StartChekItems fills.
		/// </summary>
		private void Stats(Object source, EventArgs e)
		{
			DateTime dateTime = DateTime.Now;
			string datenow = dateTime.Year.ToString() + dateTime.Month.ToString().PadLeft(2, '0') + dateTime.Day.ToString().PadLeft(2, '0') + dateTime.Hour.ToString().PadLeft(2, '0');
			SqliteCommand command = new SqliteCommand("select * from stats where date = " + datenow, db);
			db.Open();
			SqliteDataReader sqliteDataReader = command.ExecuteReader();
			int cnt = 0;
			decimal balanceusdtall = 0;
			decimal balancebtcall = 0;
			while (sqliteDataReader.Read())
			{
				cnt++;
				balanceusdtall = Convert.ToDecimal(sqliteDataReader["balanceusdtall"]);
				balancebtcall = Convert.ToDecimal(sqliteDataReader["balancebtcall"]);
			}
			if (cnt == 0)
			{
				// A comma decimal separator is replaced with a dot so the number is a valid SQL
				// literal in comma cultures.
				new SqliteCommand("insert into stats (date, balanceusdtall, balancebtcall) values(" + datenow + ", " + this.balanceusdtall.ToString().Replace(",", ".") + ", " + this.balancebtcall.ToString().Replace(",", ".") + ")", db).ExecuteNonQuery();
			}
			else
			{
				if (balanceusdtall < this.balanceusdtall)
				{
					new SqliteCommand("update stats set balanceusdtall = " + this.balanceusdtall.ToString().Replace(",", ".") + " where date = " + datenow, db).ExecuteNonQuery();
				}
				if (balancebtcall < this.balancebtcall)
				{
					new SqliteCommand("update stats set balancebtcall = " + this.balancebtcall.ToString().Replace(",", ".") + " where date = " + datenow, db).ExecuteNonQuery();
				}
			}
			db.Close();
		}

		private void dataGridView1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.ColumnIndex == 0)
			{
				Cursor.Current = Cursors.Hand;
			}
		}

		/// <summary>
		/// Converts the MA-data label to its stored id: 1 "Откр", 2 "Макс", 3 "Мин", 4 "Закр";
		/// unknown text gives 4. GetMADataName is the reverse mapping, with "Закр" as its fallback.
		/// </summary>
		private int GetMADataID(string name)
		{
			switch (name)
			{
				case "Откр":
					return 1;
				case "Макс":
					return 2;
				case "Мин":
					return 3;
				case "Закр":
					return 4;
			}
			return 4;
		}
		private string GetMADataName(int id)
		{
			switch (id)
			{
				case 1:
					return "Откр";
				case 2:
					return "Макс";
				case 3:
					return "Мин";
				case 4:
					return "Закр";
			}
			return "Закр";
		}

		/// <summary>
		/// Each change is stored in the field and saved at once, and the next server request in
		/// logIn_Click or CheckItem uses it; the other three proxy handlers work the same way.
		/// </summary>
		private void proxyip_TextChanged(object sender, EventArgs e)
		{
			proxy_ip = proxyip.Text;
			proxyip.Text = proxy_ip;
			RalneZo.Properties.Settings.Default.proxy_ip = proxy_ip;
			RalneZo.Properties.Settings.Default.Save();

		}

		private void proxyport_TextChanged(object sender, EventArgs e)
		{
			proxy_port = proxyport.Text;
			proxyport.Text = proxy_port;
			RalneZo.Properties.Settings.Default.proxy_port = proxy_port;
			RalneZo.Properties.Settings.Default.Save();
		}

		private void proxylogin_TextChanged(object sender, EventArgs e)
		{
			proxy_login = proxylogin.Text;
			proxylogin.Text = proxy_login;
			RalneZo.Properties.Settings.Default.proxy_login = proxy_login;
			RalneZo.Properties.Settings.Default.Save();
		}

		private void proxypassword_TextChanged(object sender, EventArgs e)
		{
			proxy_password = proxypassword.Text;
			proxypassword.Text = proxy_password;

			RalneZo.Properties.Settings.Default.proxy_password = proxy_password;
			RalneZo.Properties.Settings.Default.Save();
		}
	}
}
