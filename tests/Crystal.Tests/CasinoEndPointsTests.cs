/*
 * Checks that casino endpoint builders put the status in the query string and ids in the path.
 */
using Crystal.Erp.Contracts.EndPoints;
using Xunit;

namespace Crystal.Tests;

public class CasinoEndPointsTests
{
    [Fact]
    public void Guest_and_admin_urls_carry_their_status_and_ids()
    {
        Assert.Equal("/Casino/api/guest?status=Verified", CasinoEndPoints.GetGuestGetAllByStatusEndPoint("Verified"));
        Assert.Equal("/Casino/api/casino-admin/3", CasinoEndPoints.GetCasinoAdminUpdateEndPoint(3));
        Assert.Equal("/Casino/api/casino-admin/3/activate", CasinoEndPoints.GetCasinoAdminActivateEndPoint(3));
    }
}
