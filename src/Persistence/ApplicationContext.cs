/*
 * The data context: a driver table and a car table, where each car belongs to a driver by a
 * required foreign key that keeps the driver's row while its car's row stands.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Persistence
{
    public class ApplicationContext : DbContext
    {
        public ApplicationContext(DbContextOptions<ApplicationContext> options) : base(options)
        {
        }

        public DbSet<Driver> Drivers { get; set; }

        public DbSet<Car> Cars { get; set; }
    }

    public class Driver
    {
        public Guid Id { get; set; }
        public Guid CustomerId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MobileNumber { get; set; }
        public int Age { get; set; }
    }

    public class Car
    {
        public Guid Id { get; set; }
        public Guid DriverId { get; set; }
        [DeleteBehavior(DeleteBehavior.Restrict)]
        public Driver Driver { get; set; }
        public string RegNo { get; set; }
        public DateTime InsuranceExpiryDate { get; set; }
    }
}
