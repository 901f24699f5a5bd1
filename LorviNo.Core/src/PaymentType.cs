/// <summary>
/// Payment kinds, where each plural name aliases Voucher, Discount or Prize.
/// </summary>
public enum PaymentType
{
  Voucher,
  Discount,
  Prize,
  Vouchers = Voucher,
  Discounts = Discount,
  Prizes = Prize
}
