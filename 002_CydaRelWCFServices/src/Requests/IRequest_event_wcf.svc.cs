/*
 * Contract with one operation that returns public request details matching a keyword.
 */
using System.Collections.Generic;
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Requests
{
    [ServiceContract]
    public interface Irequest_event_wcf
    {
        [OperationContract]
        List<RequestDetailViewModel> _public_request(string keyword);
    }
}
