/*
 * Stores a driver with their car and removes them again, through the data context of the request
 * being served.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Persistence;

namespace Ora02292
{
    public class DriversService
    {
        public static DriversService Instance { get; } = new DriversService();

        // Every HttpContextAccessor reads the same current request, once AddApplication has
        // registered one.
        private readonly IHttpContextAccessor accessor = new HttpContextAccessor();

        private ApplicationContext Context =>
          accessor.HttpContext.RequestServices.GetRequiredService<ApplicationContext>();

        /// <summary>
        /// Stores the driver and their car in one save, and sets driver.Id to the stored id.
        /// </summary>
        public async Task AddDriverAndCar(Application.Driver driver)
        {
            var context = Context;
            var stored = new Persistence.Driver
            {
                CustomerId = driver.CustomerId,
                FirstName = driver.FirstName,
                LastName = driver.LastName,
                MobileNumber = driver.MobileNumber,
                Age = driver.Age
            };
            context.Cars.Add(new Car
            {
                Driver = stored,
                RegNo = driver.CarRegNo,
                InsuranceExpiryDate = driver.InsuranceExpiryDate
            });
            await context.SaveChangesAsync();
            driver.Id = stored.Id;
        }

        /// <summary>
        /// Removes the driver's car, then the driver; an unknown id removes nothing.
        /// </summary>
        public async Task RemoveDriver(Guid driverId)
        {
            var context = Context;
            await context.Cars.Where(car => car.DriverId == driverId).ExecuteDeleteAsync();
            await context.Drivers.Where(stored => stored.Id == driverId).ExecuteDeleteAsync();
        }
    }
}
