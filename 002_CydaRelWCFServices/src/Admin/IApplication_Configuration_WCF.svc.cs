/*
 * Declares a WCF service contract with no operations.
 */
using System.ServiceModel;

namespace CydaRel.WCFServices.Admin
{
    [ServiceContract]
    public interface IApplication_Configuration_WCF
    {
    }
}
