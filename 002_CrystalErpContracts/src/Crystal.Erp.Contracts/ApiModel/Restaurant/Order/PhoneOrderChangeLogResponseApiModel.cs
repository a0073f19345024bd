/*
 * One entry in a phone order's change log. Both action timestamps, ActionOn and ActionOnNep, are
 * preformatted strings, so no date handling happens on this side.
 */
using System;

namespace Crystal.Erp.Contracts.ApiModel.Restaurant.Order
{
    public class PhoneOrderChangeLogResponseApiModel
    {
        public  long SNo {  get; set; }
        public string Action { get; set; }
        public string ActionBy { get; set; }
        public  string ActionOnNep {  get; set; }
        public string ActionOn { get; set; }
        public string DeliveryAgent { get; set; }
        public string Details {  get; set; }
    }
}
