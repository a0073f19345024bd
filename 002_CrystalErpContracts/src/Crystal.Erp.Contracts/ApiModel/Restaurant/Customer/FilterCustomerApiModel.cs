/*
 * Holds customer filter criteria. Every property is nullable, so each one can be left unset.
 */
namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Customer
{
    public class FilterCustomerApiModel
    {
        public long? BranchId { get; set; }
        public long? CategoryId { get; set; }
        public string? CustomerCode { get; set; }
        public string? FullName { get; set; }
        public string? PanNumber { get; set; }
        public string? PrimaryMobile { get; set; }
        /// <summary>
        /// ZeroDueCustomer is typed as a nullable string, not a bool.
        /// </summary>
        public string? ZeroDueCustomer { get; set; }
    }
}
