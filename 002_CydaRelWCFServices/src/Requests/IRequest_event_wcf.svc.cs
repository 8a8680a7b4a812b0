using System.Collections.Generic;
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Requests
{
    [ServiceContract]
    public interface Irequest_event_wcf
    {
        /// <summary>
        /// Has no OperationContract attribute, so this contract exposes no operations.
        /// </summary>
        List<RequestDetailViewModel> _public_request(string keyword);
    }
}
