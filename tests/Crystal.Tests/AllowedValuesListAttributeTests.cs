/*
 * Validates an order with data annotations to check that SourceType accepts only listed values.
 */
using System.ComponentModel.DataAnnotations;
using Crystal.Erp.Contracts.ApiModel.Restaurant.Order.CreateOrUpdate;
using Xunit;

namespace Crystal.Tests;

public class AllowedValuesListAttributeTests
{
    [Theory]
    [InlineData("phone", true)]
    [InlineData("PICKUP", false)]
    public void Order_source_type_must_be_a_listed_value(string sourceType, bool valid)
    {
        // The required fields and one item are filled in, so that SourceType is the only property
        // under test.
        var order = new OrderCreateRequestApiModel { SourceType = sourceType, TakenByUserId = 1, BranchId = 1 };
        order.OrderItems.Add(new OrderCreateRequestItemApiModel());
        var errors = new List<ValidationResult>();
        Assert.Equal(valid, Validator.TryValidateObject(order, new ValidationContext(order), errors, true));
        // An invalid value yields exactly one error that names SourceType.
        Assert.Equal(valid ? 0 : 1, errors.Count(e => e.MemberNames.Contains(nameof(order.SourceType))));
    }
}
