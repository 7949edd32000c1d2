/*
 * Two enums whose members take implicit values 0 to 4.
 */
namespace DataLayer.Entity
{
    public enum SummaryType { Revenue, Cost, LostProfitDiscounts, GiftCard, OnAccount }
    public enum CostType { Cost, Waste, Discounts, GiftCard, OnAccount}
}
