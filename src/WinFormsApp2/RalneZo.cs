/*
 * Declares plain data holders for trading on Binance via Binance.Net: per-symbol trading settings
 * and state, an asset balance, an order action carrying a callback, and a trade history record.
 * None has logic, so keeping their fields consistent is up to the code that fills them.
 */
using System;
using Binance.Net.Enums;

namespace WinFormsApp2
{
    #region Some classes

    public class Item
    {
        public string name;
        public bool IsBuyEnabled;
        public bool IsSellEnabled;
        public KlineInterval timeframe;
        public int period;
        public decimal profitpercent;
        public int s_summ;
        public int buy_cnt;
        public decimal coef_m;
        public decimal percent_buy;
        public decimal cnt;
        public decimal QuantityBtc;
        public decimal priceUSDT;
        public int tradesBuyCnt;
        public string coin;
        public string mainCoin;
        public bool sellWhenAvgDrop;
        public decimal priceUSDTinOrder;
        public decimal priceBTCinOrder;
        public decimal avgBuyPrice;
        public decimal CurPrice;
        public int MABuyData;
        public int MASellData;
    }
    public class Balance
    {
        public string name;
        public decimal cnt;
        public decimal free;
        public decimal priceUSDT;
        public decimal priceBTC;
        public decimal priceUSDTinOrder;
        public decimal priceBTCinOrder;
    }

    /// <summary>
    /// This class hides System.Action inside this namespace, so the delegate type must be written
    /// fully qualified on the constructor and Callback.
    /// </summary>
    public class Action
    {
        public Action(System.Action p)
        {
            Callback = p;
        }

        public string action { get; set; }
        public decimal price { get; set; }
        public decimal Quantity { get; set; }
        public long orderId { get; set; }
        public string msg { get; set; }
        /// <summary>
        /// Get-only, so the delegate given to the constructor cannot be replaced later; it is
        /// whatever was passed, null included.
        /// </summary>
        public System.Action Callback { get; }
    }

    public class TradeHistoryEntry
    {
        public string name;
        public DateTime date;
        public decimal sum;
        public string type;
        public long orderid;
    }

    #endregion
}
