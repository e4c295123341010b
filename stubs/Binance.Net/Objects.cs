// Stand-in for the Binance.Net data types and enums: the fields the exchange's answers carry.
using System;
using System.Collections.Generic;
using Binance.Net.Enums;
using Binance.Net.Interfaces;

namespace Binance.Net.Enums
{
	public enum KlineInterval
	{
		OneMinute, ThreeMinutes, FiveMinutes, FifteenMinutes, ThirtyMinutes, OneHour, TwoHour, FourHour,
		SixHour, EightHour, TwelveHour, OneDay, ThreeDay, OneWeek, OneMonth
	}

	public enum OrderSide { Buy, Sell }

	/// <summary>
	/// Only limit orders exist in this stub; the library's OrderType also has market and stop-loss
	/// kinds, among others.
	/// </summary>
	public enum OrderType { Limit }

	/// <summary>
	/// Only good-till-cancel here; the library also has immediate-or-cancel and fill-or-kill.
	/// </summary>
	public enum TimeInForce { GoodTillCancel }
}

namespace Binance.Net.Interfaces
{
	public interface IBinanceKline
	{
		DateTime OpenTime { get; }
		decimal Open { get; }
		decimal High { get; }
		decimal Low { get; }
		decimal Close { get; }
		decimal Volume { get; }
		DateTime CloseTime { get; }
	}
}

namespace Binance.Net.Objects.Spot.MarketData
{
	public class BinancePrice
	{
		public string Symbol { get; set; }
		public decimal Price { get; set; }
	}

	public class BinanceKline : IBinanceKline
	{
		public DateTime OpenTime { get; set; }
		public decimal Open { get; set; }
		public decimal High { get; set; }
		public decimal Low { get; set; }
		public decimal Close { get; set; }
		public decimal Volume { get; set; }
		public DateTime CloseTime { get; set; }
	}
}

namespace Binance.Net.Objects.Spot.SpotData
{
	public class BinanceAccountInfo
	{
		public IEnumerable<BinanceBalance> Balances { get; set; }
	}

	public class BinanceBalance
	{
		public string Asset { get; set; }
		public decimal Free { get; set; }
		public decimal Total { get; set; }
	}

	public class BinanceTrade
	{
		public string Symbol { get; set; }
		public long OrderId { get; set; }
		public decimal Price { get; set; }
		public decimal Quantity { get; set; }
		public decimal QuoteQuantity { get; set; }
		public bool IsBuyer { get; set; }
		public DateTime TradeTime { get; set; }
	}

	public class BinanceOrder
	{
		public string Symbol { get; set; }
		public long OrderId { get; set; }
		public string ClientOrderId { get; set; }
		public decimal Price { get; set; }
		public decimal Quantity { get; set; }
		public string Status { get; set; }
		public OrderSide Side { get; set; }
		public OrderType Type { get; set; }
		public TimeInForce? TimeInForce { get; set; }
		public DateTime CreateTime { get; set; }
	}

	public class BinancePlacedOrder : BinanceOrder
	{
	}

	public class BinanceCanceledOrder : BinanceOrder
	{
	}
}
