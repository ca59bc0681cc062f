namespace Shared.Data.Models;

using Shared.Data.Entities;


public class StockBalance
{    
    public decimal OnHand { get; set; }
    public decimal Incoming { get; set; }
    public decimal InTransit { get; set; }
    public decimal Outgoing { get; set; }

    /// <summary>
    /// Example: 10 on hand, 5 incoming, 2 in transit and 4 outgoing give 13.
    /// </summary>
    public decimal Forecasted => OnHand + Incoming + InTransit - Outgoing;
}
