// Stand-in for the Binance.Net client: the exchange's answers computed from the account kept in
// exchange.json in the working folder (its keys, balances, symbols with prices and klines, past trades
// and open orders). Orders rest until cancelled: nothing matches them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Binance.Net.Enums;
using Binance.Net.Interfaces;
using Binance.Net.Interfaces.SubClients.Spot;
using Binance.Net.Objects;
using Binance.Net.Objects.Spot.MarketData;
using Binance.Net.Objects.Spot.SpotData;
using CryptoExchange.Net.Authentication;
using CryptoExchange.Net.Objects;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Binance.Net.Objects
{
	public class BinanceClientOptions
	{
		public ApiCredentials ApiCredentials { get; set; }
		public LogLevel LogLevel { get; set; } = LogLevel.Information;
		public bool AutoTimestamp { get; set; }
		public List<ILogger> LogWriters { get; set; } = new List<ILogger>();
	}
}

namespace Binance.Net
{
	public class BinanceClient
	{
		private static BinanceClientOptions defaultOptions = new BinanceClientOptions();

		public BinanceClient()
		{
			Exchange exchange = new Exchange(defaultOptions);
			General = new BinanceClientGeneral(exchange);
			Spot = new BinanceClientSpot(exchange);
		}

		public BinanceClientGeneral General { get; }
		public BinanceClientSpot Spot { get; }

		public static void SetDefaultOptions(BinanceClientOptions options)
		{
			defaultOptions = options;
		}
	}

	internal class ExchangeException : Exception
	{
		public ExchangeException(int code, string message) : base(message)
		{
			Code = code;
		}

		public int Code { get; }
	}

	internal class SymbolInfo
	{
		public string BaseAsset { get; set; }
		public string QuoteAsset { get; set; }
		public decimal Price { get; set; }
		public List<BinanceKline> Klines { get; set; } = new List<BinanceKline>();
	}

	/// <summary>The account as kept in exchange.json.</summary>
	internal class Account
	{
		public const string FileName = "exchange.json";
		private static readonly JsonConverter[] Converters = { new StringEnumConverter() };

		public string ApiKey { get; set; }
		public string SecretKey { get; set; }
		public Dictionary<string, decimal> Balances { get; set; } = new Dictionary<string, decimal>();
		public Dictionary<string, SymbolInfo> Symbols { get; set; } = new Dictionary<string, SymbolInfo>();
		public List<BinanceTrade> Trades { get; set; } = new List<BinanceTrade>();
		public List<BinanceOrder> OpenOrders { get; set; } = new List<BinanceOrder>();

		public static Account Load()
		{
			return JsonConvert.DeserializeObject<Account>(File.ReadAllText(FileName), Converters);
		}

		public void Save()
		{
			File.WriteAllText(FileName, JsonConvert.SerializeObject(this, Formatting.Indented, Converters));
		}

		public SymbolInfo Symbol(string symbol)
		{
			if (symbol == null || !Symbols.TryGetValue(symbol, out SymbolInfo info))
			{
				throw new ExchangeException(-1121, "Invalid symbol.");
			}
			return info;
		}

		/// <summary>What open orders hold of an asset: the quote of buys, the base of sells.</summary>
		public decimal Locked(string asset)
		{
			return OpenOrders.Sum(o => o.Side == OrderSide.Buy
				? (Symbol(o.Symbol).QuoteAsset == asset ? o.Price * o.Quantity : 0)
				: (Symbol(o.Symbol).BaseAsset == asset ? o.Quantity : 0));
		}
	}

	/// <summary>Runs each call against the account: credentials first, changes written back.</summary>
	internal class Exchange
	{
		private readonly BinanceClientOptions options;

		public Exchange(BinanceClientOptions options)
		{
			this.options = options;
		}

		public async Task<WebCallResult<T>> Call<T>(string request, Func<Account, T> work, bool changes = false)
		{
			await Task.Yield();
			if (options.LogLevel <= LogLevel.Debug)
			{
				foreach (ILogger writer in options.LogWriters)
				{
					writer.LogDebug(request);
				}
			}
			Account account = Account.Load();
			ApiCredentials credentials = options.ApiCredentials;
			if (credentials == null || credentials.Key != account.ApiKey || credentials.Secret != account.SecretKey)
			{
				return new WebCallResult<T>(default(T), new Error(-2015, "Invalid API-key, IP, or permissions for action."));
			}
			try
			{
				T data = work(account);
				if (changes)
				{
					account.Save();
				}
				return new WebCallResult<T>(data, null);
			}
			catch (ExchangeException ex)
			{
				return new WebCallResult<T>(default(T), new Error(ex.Code, ex.Message));
			}
		}
	}
}

namespace Binance.Net.Interfaces.SubClients.Spot
{
	public class BinanceClientGeneral
	{
		private readonly Exchange exchange;

		internal BinanceClientGeneral(Exchange exchange)
		{
			this.exchange = exchange;
		}

		public Task<WebCallResult<BinanceAccountInfo>> GetAccountInfoAsync()
		{
			return exchange.Call("GET /api/v3/account", account => new BinanceAccountInfo
			{
				Balances = account.Balances.Select(b => new BinanceBalance { Asset = b.Key, Free = b.Value - account.Locked(b.Key), Total = b.Value }).ToList()
			});
		}
	}

	public class BinanceClientSpot
	{
		internal BinanceClientSpot(Exchange exchange)
		{
			Market = new BinanceClientSpotMarket(exchange);
			Order = new BinanceClientSpotOrder(exchange);
		}

		public BinanceClientSpotMarket Market { get; }
		public BinanceClientSpotOrder Order { get; }
	}

	public class BinanceClientSpotMarket
	{
		private readonly Exchange exchange;

		internal BinanceClientSpotMarket(Exchange exchange)
		{
			this.exchange = exchange;
		}

		public Task<WebCallResult<BinancePrice>> GetPriceAsync(string symbol)
		{
			return exchange.Call("GET /api/v3/ticker/price " + symbol, account => new BinancePrice { Symbol = symbol, Price = account.Symbol(symbol).Price });
		}

		public Task<WebCallResult<IEnumerable<IBinanceKline>>> GetKlinesAsync(string symbol, KlineInterval interval, DateTime? startTime = null, DateTime? endTime = null, int? limit = null)
		{
			return exchange.Call("GET /api/v3/klines " + symbol + " " + interval, account =>
			{
				List<IBinanceKline> klines = account.Symbol(symbol).Klines
					.Where(k => (startTime == null || k.OpenTime >= startTime) && (endTime == null || k.OpenTime <= endTime))
					.OrderBy(k => k.OpenTime).ToList<IBinanceKline>();
				// Keeps the last limit klines in range, 500 when none is given, and never looks at
				// the interval. Binance instead builds klines of the interval asked and, when a
				// start time is sent, returns the earliest ones from it.
				return klines.Skip(Math.Max(0, klines.Count - (limit ?? 500)));
			});
		}
	}

	public class BinanceClientSpotOrder
	{
		private readonly Exchange exchange;

		internal BinanceClientSpotOrder(Exchange exchange)
		{
			this.exchange = exchange;
		}

		public Task<WebCallResult<IEnumerable<BinanceOrder>>> GetOpenOrdersAsync(string symbol = null)
		{
			return exchange.Call("GET /api/v3/openOrders " + symbol, account =>
			{
				if (symbol != null)
				{
					account.Symbol(symbol);
				}
				return account.OpenOrders.Where(o => symbol == null || o.Symbol == symbol).ToList().AsEnumerable();
			});
		}

		public Task<WebCallResult<IEnumerable<BinanceTrade>>> GetUserTradesAsync(string symbol, long? orderId = null, DateTime? startTime = null)
		{
			return exchange.Call("GET /api/v3/myTrades " + symbol, account =>
			{
				account.Symbol(symbol);
				// Every matching trade is returned at once, while Binance caps one answer at a
				// limit of 500 by default.
				return account.Trades
					.Where(t => t.Symbol == symbol && (orderId == null || t.OrderId == orderId) && (startTime == null || t.TradeTime >= startTime))
					.OrderBy(t => t.TradeTime).ToList().AsEnumerable();
			});
		}

		/// <summary>The last two arguments (response type, receive window) change nothing here.</summary>
		public Task<WebCallResult<BinancePlacedOrder>> PlaceOrderAsync(string symbol, OrderSide side, OrderType type, decimal? quantity = null, decimal? quoteOrderQuantity = null, string newClientOrderId = null, decimal? price = null, TimeInForce? timeInForce = null, decimal? stopPrice = null, decimal? icebergQuantity = null, int? orderResponseType = null, int? receiveWindow = null)
		{
			return exchange.Call("POST /api/v3/order " + symbol + " " + side + " " + quantity + " " + price, account =>
			{
				SymbolInfo info = account.Symbol(symbol);
				// A price and quantity are demanded for any order type, quoteOrderQuantity,
				// stopPrice and icebergQuantity are ignored, and time in force is never checked,
				// where Binance rejects a limit order without one.
				if (quantity == null || price == null || quantity <= 0 || price <= 0)
				{
					throw new ExchangeException(-1102, "A mandatory parameter was not sent, was empty/null, or malformed.");
				}
				string asset = side == OrderSide.Buy ? info.QuoteAsset : info.BaseAsset;
				decimal need = side == OrderSide.Buy ? price.Value * quantity.Value : quantity.Value;
				account.Balances.TryGetValue(asset, out decimal total);
				if (need > total - account.Locked(asset))
				{
					throw new ExchangeException(-2010, "Account has insufficient balance for requested action.");
				}
				// An order ID here is one more than the largest in open orders and trades, for
				// example 9 and 12 give 13; Binance assigns its own.
				long orderId = account.OpenOrders.Select(o => o.OrderId).Concat(account.Trades.Select(t => t.OrderId)).DefaultIfEmpty(0).Max() + 1;
				BinancePlacedOrder order = new BinancePlacedOrder
				{
					Symbol = symbol,
					OrderId = orderId,
					ClientOrderId = newClientOrderId ?? Guid.NewGuid().ToString("N"),
					Price = price.Value,
					Quantity = quantity.Value,
					Status = "NEW",
					Side = side,
					Type = type,
					TimeInForce = timeInForce,
					CreateTime = DateTime.UtcNow
				};
				account.OpenOrders.Add(order);
				return order;
			}, true);
		}

		public Task<WebCallResult<BinanceCanceledOrder>> CancelOrderAsync(string symbol, long? orderId = null)
		{
			return exchange.Call("DELETE /api/v3/order " + symbol + " " + orderId, account =>
			{
				account.Symbol(symbol);
				BinanceOrder order = account.OpenOrders.Find(o => o.Symbol == symbol && o.OrderId == orderId);
				if (order == null)
				{
					throw new ExchangeException(-2011, "Unknown order sent.");
				}
				account.OpenOrders.Remove(order);
				return Canceled(order);
			}, true);
		}

		public Task<WebCallResult<IEnumerable<BinanceCanceledOrder>>> CancelAllOpenOrdersAsync(string symbol)
		{
			return exchange.Call("DELETE /api/v3/openOrders " + symbol, account =>
			{
				account.Symbol(symbol);
				List<BinanceOrder> orders = account.OpenOrders.FindAll(o => o.Symbol == symbol);
				if (orders.Count == 0)
				{
					throw new ExchangeException(-2011, "Unknown order sent.");
				}
				account.OpenOrders.RemoveAll(o => o.Symbol == symbol);
				return orders.Select(Canceled).ToList().AsEnumerable();
			}, true);
		}

		private static BinanceCanceledOrder Canceled(BinanceOrder order)
		{
			BinanceCanceledOrder canceled = JsonConvert.DeserializeObject<BinanceCanceledOrder>(JsonConvert.SerializeObject(order));
			canceled.Status = "CANCELED";
			return canceled;
		}
	}
}
