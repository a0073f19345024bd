/*
 * Exception for a bad voucher type; VoucherType is settable, so Message shows its current value.
 */
namespace Crystal.Account.TransactionFeature;

public class InvalidVoucherTypeException(string voucherType, string message = "Invalid voucher type")
    : Exception(message)
{
    public string VoucherType { get; set; } = voucherType;

    public override string Message => base.Message + ", Voucher type:  " + VoucherType;
}
