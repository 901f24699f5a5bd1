public enum PaymentType
{
  Voucher,
  Discount,
  Prize
}
