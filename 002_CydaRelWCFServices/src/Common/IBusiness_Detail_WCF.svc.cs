/*
 * Declares the business detail WCF contract with one operation, DoWork, and nothing more.
 */
using System.ServiceModel;
using ViewModels.Commans;

namespace CydaRel.WCFServices.Common
{
    [ServiceContract]
    public interface IBusiness_Detail_WCF
    {
        [OperationContract]
        void DoWork();
    }
}
