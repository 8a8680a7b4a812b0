/*
 * Advanced search WCF contract, declaring only the parameterless DoWork operation.
 */
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Shop
{
    [ServiceContract]
    public interface IAdvanceSearchEvents_WCF
    {
        [OperationContract]
        void DoWork();
    }

}
