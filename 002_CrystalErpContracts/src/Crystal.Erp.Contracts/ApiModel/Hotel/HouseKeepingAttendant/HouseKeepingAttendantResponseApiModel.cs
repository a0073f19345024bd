/*
 * A housekeeping attendant as returned: id, name, the branch by id, contact number, code, photo
 * and status, with photo and status held as strings.
 */
namespace Crystal.Erp.Contracts.ApiModel.Hotel.HouseKeepingAttendant
{
    public class HouseKeepingAttendantResponseApiModel
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public long BranchId { get; set; }
        public string ContactNumber { get; set; }
        public string Code { get; set; }
        public string Photo { get; set; }
        public string Status { get; set; }
    }
}
