/*
 * Service provider request contract; its only operation is the argument-less DoWork.
 */
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Requests
{
    [ServiceContract]
    public interface IRequest_ServiceProvider_WCF
    {
        [OperationContract]
        void DoWork();
    }
}
