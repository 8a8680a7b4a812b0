/*
 * WCF service contract exposing exactly one operation, the argument-less DoWork.
 */
using System.ServiceModel;

namespace CydaRel.WCFServices.Admin
{
    [ServiceContract]
    public interface IOther_WCF
    {
        [OperationContract]
        void DoWork();
    }
}
