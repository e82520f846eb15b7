/*
 * Action filter that enforces HTTP Basic authentication against one user name and password, read
 * from the appSettings keys basicUser and basicPass. OnActionExecuting checks for an Authorization
 * header, decodes the base64 user:password pair and compares both parts. Setting
 * actionContext.Response stops the action. It returns 401 on a missing header or a mismatch, and
 * 500 when parsing throws.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;

namespace CustomerAccess.WebApi.Filters
{
    public class BasicAuthentication : ActionFilterAttribute
    {
        private bool IsUserValid(Dictionary<string, string> credentials)
        {
           string username = ConfigurationManager.AppSettings["basicUser"];
           string password = ConfigurationManager.AppSettings["basicPass"]; 

                       
             // string.Equals is ordinal and case-sensitive. A missing appSetting yields null,
             // which matches nothing, so the result is 401.
             if (credentials["UserName"].Equals(username) && credentials["Password"].Equals(password))
            {
                return true;
            }

            return false;      
        }

        private Dictionary<string, string> ParseRequestHeaders(HttpActionContext actionContext)
        {
            Dictionary<string, string> credentials = new Dictionary<string, string>();
            string decodedCreds = actionContext.Request.Headers.GetValues("Authorization").FirstOrDefault();
            // Drops the first six characters, the length of the "Basic " prefix, leaving the
            // base64 payload.
            decodedCreds = decodedCreds.Substring("Basic ".Length);
            decodedCreds = Encoding.UTF8.GetString(Convert.FromBase64String(decodedCreds));
            // For "user:pass" this yields "user" and "pass". A payload without a colon makes index
            // 1 throw, and OnActionExecuting turns that into 500.
            var TodosLosDatos = decodedCreds.Split(':');
            string usuario = TodosLosDatos[0];
            string password = TodosLosDatos[1];
            credentials.Add("UserName", usuario);
            credentials.Add("Password", password);

            return credentials;
        }

        public override void OnActionExecuting(HttpActionContext actionContext)
        {
            try
            {
                if (actionContext.Request.Headers.Authorization == null)
                {
                    actionContext.Response = new HttpResponseMessage(HttpStatusCode.Unauthorized);
                    return;
                }
                Dictionary<string, string> credenciales = ParseRequestHeaders(actionContext);


                if (!IsUserValid(credenciales))
                {
                    actionContext.Response = new HttpResponseMessage(HttpStatusCode.Unauthorized);
                    return;
                }
            }
            catch
            {
                actionContext.Response = new HttpResponseMessage(HttpStatusCode.InternalServerError);
            }
        }
    }
}
