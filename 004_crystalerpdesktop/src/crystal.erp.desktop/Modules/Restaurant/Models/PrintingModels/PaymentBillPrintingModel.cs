/*
 * Holds the data for a payment bill, with the tendered and total amounts computed on each read
 * from the payment method list and the discount and return values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace crystal.erp.desktop.Modules.Restaurant.Models.PrintingModels
{
    public class PaymentBillPrintingModel
    {
        public DateTime PaymentDate { get; set; }
        public long SlipNo { get; set; }
        public string BranchName { get; set; }
        public string CustomerName { get; set; }
        public decimal ReturnAmount { get; set; }
        public decimal TenderedAmount => PaymentMethods.Sum(x => x.Amount);
        /// <summary>
        /// For example, payment methods of 600 and 500 give a tendered amount of 1100; with a
        /// discount of 50 and a return of 100, the total is 950.
        /// </summary>
        public decimal TotalAmount => TenderedAmount - Discount - ReturnAmount;
        public decimal Discount { get; set; }
        public List<PaymentMethod> PaymentMethods { get; set; } = new List<PaymentMethod>();
    }

    public class PaymentMethod
    {
        public string Name { get; set; }
        public decimal Amount { get; set; }
    }
}
