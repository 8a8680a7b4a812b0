/*
 * Adds a service type by passing the user, member type, category id and name to a new
 * ServicesEvent_DAL and returning its integer.
 */
using CydaRel.DataAccessLayer.Comman;
using System.ServiceModel;

namespace CydaRel.WCFServices.Common
{
    public class ServicesEvent_WCF : IServicesEvent_WCF
    {
        public void DoWork()
        {
        }

        public int _addServiceType(int userId, string MemType, int serCatId, string ServiceName)
        {
            return new ServicesEvent_DAL()._addServiceType(userId, MemType, serCatId, ServiceName);
        }
    }
}
