/*
 * A driver with the car they drive, as the controller hands it to DriversService.
 */
using System;

namespace Application
{
    public class Driver
    {
        public Guid Id { get; set; }
        public Guid CustomerId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MobileNumber { get; set; }
        public int Age { get; set; }
        public string CarRegNo { get; set; }
        public DateTime InsuranceExpiryDate { get; set; }
    }
}
