/*
 * Talent post WCF contract; DoWork is its only declared operation.
 */
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Member
{
    [ServiceContract]
    public interface ITalentPost_WCF
    {
        [OperationContract]
        void DoWork();
    }

}
