/*
 * Holds an optional expiry date, where null means no date was given.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.User
{
    public class AddRoleToUserRequestApiModel
    {
        public DateTime? ExpiryDate { get; set; }
    }
}
