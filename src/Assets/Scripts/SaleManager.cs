using System;

/// <summary>
/// The in-app store's sales: a sale runs from SaleStart to SaleEnd (local time). There is none by default.
/// </summary>
public static class SaleManager
{
    public static DateTime SaleStart = DateTime.MinValue;
    public static DateTime SaleEnd = DateTime.MinValue;

    public static bool IsSaleDay()
    {
        DateTime now = DateTime.Now;
        return now >= SaleStart && now < SaleEnd;
    }

    /// <summary>
    /// The time left in the sale, as "hh:mm:ss".
    /// </summary>
    public static string TimeUntilSaleEnd()
    {
        TimeSpan left = SaleEnd - DateTime.Now;
        if (left < TimeSpan.Zero)
        {
            left = TimeSpan.Zero;
        }
        return string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);
    }
}
