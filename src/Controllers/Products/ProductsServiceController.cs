/*
 * Serves movement history under api/ProductsService for a given id, coverage and transaction code.
 * The list is returned with status 200, and a missing parameter, a null result or any exception
 * leads to 404.
 */
using CustomerAccess.Interfaces.Service;
using CustomerAccess.Model.Products;
using CustomerAccess.Services;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Web.Http;

namespace CustomerAccess.WebApi.Controllers.Products
{
    [RoutePrefix("api/ProductsService")]
    public class ProductsServiceController : ApiController
    {
        private UsersService _userService;

        /// <summary>
        /// Se inicializa el _service
        /// </summary>
        public ProductsServiceController()
        {
            _userService = new UsersService();
        }

        /// <summary>
        /// Servicio de estado de cuenta 
        /// </summary>
        /// <returns></returns>
        [HttpGet]
        [Route("MovementHistory/{id=}/{cover=}/{transac=}")]
        public HttpResponseMessage GetMovementHistory(string id, short cover, short transac)
        {
            // A value of short.MinValue for cover or transac is treated as not supplied.
            if (id == null || cover == short.MinValue || transac == short.MinValue)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound, new HttpError("El llamado esperaba un parámetro"));
            }
            try
            { 
                IMovementHistoryService datoMovimiento = new MovementHistoryService();
                ICollection<MovementHistory> result = datoMovimiento.GetMovementHistory(id, cover, transac);

                if (result != null)
                {
                    return Request.CreateResponse(HttpStatusCode.OK, result);
                }
            }
            catch(Exception ex)
            {
                // The exception is logged through Elmah and then falls through to the same 404 as
                // a null result, so the client cannot tell a failure from an empty lookup.
                Elmah.ErrorSignal.FromCurrentContext().Raise(ex);
            }

            return Request.CreateResponse(HttpStatusCode.NotFound, new HttpError("No se encontraron movimientos"));
        }
    }
}
