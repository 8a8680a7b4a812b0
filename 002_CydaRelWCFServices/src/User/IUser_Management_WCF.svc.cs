/*
 * Declares a WCF service contract containing no operations.
 */
using System.ServiceModel;

namespace CydaRel.WCFServices.User
{
    [ServiceContract]
    public interface IUser_Management_WCF
    {
    }
}
