/*
 * WCF contract for add and modify requests, declaring only DoWork.
 */
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Requests
{
    [ServiceContract]
    public interface IAdd_Modify_WCF
    {
        [OperationContract]
        void DoWork();
    }
}
