/*
 * Wraps an inner HTTP message handler in a delegating layer whose SendAsync passes each request
 * and its cancellation token straight to the inner handler and returns that response.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.WebService
{
    public class CocktailHttpHandler : DelegatingHandler
    {

        public CocktailHttpHandler() : base()
        {
        }

        public CocktailHttpHandler(HttpMessageHandler httpMessageHandler) : base(httpMessageHandler)
        {
        }

        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            return await base.SendAsync(request, cancellationToken);
        }
    }
}
