/*
 * Adds a service type for a user by forwarding all four arguments to a new ServicesEvent_WCF
 * instance and returning its int result.
 */
using CydaRel.WCFServices.Common;using System;


namespace CydaRel.Repository.Comman
{
    public class ServicesEvent_Repository
    {
        public int _addServiceType(int userId, string MemType, int serCatId, string ServiceName)
        {
            return new ServicesEvent_WCF()._addServiceType(userId,MemType,serCatId,ServiceName);
        }

    }
}
