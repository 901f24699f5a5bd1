/*
 * Fetches address entries through the REST service's address API and turns the returned data into
 * bindable presentation items. The result comes back in a response object that holds either the
 * mapped list or error messages.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using LorviNo.Core.Configuration.Modules;
using LorviNo.Core.Models.Base;
using LorviNo.Core.Utils;
using LorviNo.Networking.ApiInterfaces;
using LorviNo.Networking.Models.Responses;

namespace LorviNo.Core.Services.Addresses
{
    public class PresentationModelTeryt : BindableObject
    {
        /// <summary>
        /// Starts as an empty string, so ToString returns text rather than null before Name is
        /// first set.
        /// </summary>
        private string _name = "";

        public string Name
        {
            get => _name;
            set
            { 
                _name = value;
                // Raises the change notification on every assignment, even when the value is
                // unchanged, so bound views refresh each time.
                OnPropertyChanged(nameof(Name));
            }
        }

        /// <summary>
        /// Returns the name so that controls which display items as text show the address name.
        /// </summary>
        public override string ToString()
        {
            return _name;
        }
    }

    public class AddressesRepository : IAddressesRepository
    {
        private readonly IRestService _restService;
        private MapperConfiguration _mapperConfiguration;

        public AddressesRepository(IRestService restService)
        {
            _restService = restService;
        }

        public async Task<Response<IList<PresentationModelTeryt>>> GetAddresses(TerytRequestModel requestModel, CancellationToken token = default)
        {
            // Used only on the failure paths; the success path returns a fresh response built from
            // the mapped list instead.
            var response = new Response<IList<PresentationModelTeryt>>();
            try
            {
                var result = await _restService.Execute<IAddressApi, TerytResponseModel>(api => api.GetAddress(requestModel, token));

                if (result.IsSuccess)
                {
                    // The data list from the API result is mapped into presentation items through
                    // the mapping extension.
                    return new Response<IList<PresentationModelTeryt>>(result.Results.Data.Map<IList<TerytModel>, IList<PresentationModelTeryt>>()); 
                }

                response.AddErrorMessage(result.FormattedErrorMessages);

            }
            catch (System.Exception ex)
            {
                // Any exception thrown inside the try, from the call or from the mapping, is
                // caught here. The full exception text becomes an error message instead of
                // propagating to the caller.
                response.AddErrorMessage(ex.ToString());
            }

            return response;
        }
    }
}
