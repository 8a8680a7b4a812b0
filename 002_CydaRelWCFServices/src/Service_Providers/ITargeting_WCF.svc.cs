/*
 * A WCF service contract that declares no operations.
 */
using System.ServiceModel;

namespace CydaRel.WCFServices.Service_Providers
{
    [ServiceContract]
    public interface ITargeting_WCF
    {
    }
}
