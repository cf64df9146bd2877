/*
 * Exposes POST actions that build a fixed sample driver with a car and hand it to the shared
 * DriversService instance, or hand it a driver id to remove.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;

namespace Ora02292.Controllers
{
    /// <summary>
    /// Routes to api/Drivers under the path base; the name suffix makes this a controller.
    /// </summary>
    [Route("api/[controller]")]
    public class DriversController
    {
        /// <summary>
        /// Adds the driver and car for the customer
        /// </summary>
        [HttpPost("addDriverAndCar")]
        public async Task<Guid> AddDriverAndCar()
        {
            // The insurance expiry is six months after the server's local current time.
            var driver = new Application.Driver
            {
                Id = new Guid(),
                CustomerId = new Guid(),
                FirstName = "Mark",
                LastName = "Zukerberg",
                MobileNumber = new Guid().ToString(),
                Age = 40,
                CarRegNo = new Guid().ToString(),
                InsuranceExpiryDate = DateTime.Now.AddMonths(6)
            };

            await DriversService.Instance.AddDriverAndCar(driver);
            // Returns the Id that the add stored, which removeDriver takes.
            return driver.Id;
        }

        /// <summary>
        /// Removes the driver and car for the customer
        /// </summary>
        [HttpPost("removeDriver")]
        public async Task<OkResult> RemoveDriver(Guid driverId)
        {
            // driverId binds from route, query or form, as it has no binding attribute.
            await DriversService.Instance.RemoveDriver(driverId);
            return new OkResult();
        }

        /// <summary>
        /// Performs the same add as AddDriverAndCar but answers with an empty 200.
        /// </summary>
        [HttpPost("thisWorks")]
        public async Task<OkResult> ThisWorks()
        {
            var driver = new Application.Driver
            {
                Id = new Guid(),
                CustomerId = new Guid(),
                FirstName = "Mark",
                LastName = "Zukerberg",
                MobileNumber = new Guid().ToString(),
                Age = 40,
                CarRegNo = new Guid().ToString(),
                InsuranceExpiryDate = DateTime.Now.AddMonths(6)
            };

            await DriversService.Instance.AddDriverAndCar(driver);
            return new OkResult();
        }
    }
}
