/*
 * Exposes attribute lookups and creation as a service by handing each call to a fresh
 * Attribute_DAL instance and returning its result unchanged.
 */
using CydaRel.DataAccessLayer.Comman;
using System.Collections.Generic;
using System.ServiceModel;
using ViewModels.Commans;

namespace CydaRel.WCFServices.Common
{
    public class Attributes_WCF : IAttributes_WCF
    {
        public void DoWork()
        {
        }

        public List<AttributesViewModel> getDropdownAttributes()
        {
            return new Attribute_DAL().getDropdownAttributes();
        }

        public string addNewAttribute(AttributesViewModel data)
        {
            return new Attribute_DAL().addNewAttribute(data);
        }
    }
}
