/*
 * Two fixed values telling how a voucher was created, Automatic with id 1 and Manual with id 2,
 * each named in upper case.
 */
namespace Crystal.Account.Enum;

public class VoucherCreationType : BaseEnum
{
    private VoucherCreationType(int id, string name) : base(id, name)
    {
    }

    private const string TypeCreationAutomatic = "AUTOMATIC";
    private const string TypeCreationManual = "MANUAL";

    public static readonly VoucherCreationType Automatic = new VoucherCreationType(1, TypeCreationAutomatic);
    public static readonly VoucherCreationType Manual = new VoucherCreationType(2, TypeCreationManual);
}
