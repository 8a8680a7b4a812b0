/*
 * Reads the attribute dropdown and adds a new attribute, each through a new Attributes_WCF
 * instance. The view model passes across whole, and the result string returns unchanged.
 */
using CydaRel.WCFServices.Common;using System;
using System.Collections.Generic;

namespace CydaRel.Repository.Comman
{
    public class Attributes_Repository
    {
        public List<ViewModels.Commans.AttributesViewModel> getDropdownAttributes()
        {
            return new Attributes_WCF().getDropdownAttributes();
        }

        public string addNewAttribute(ViewModels.Commans.AttributesViewModel data)
        {
            return new Attributes_WCF().addNewAttribute(data);
        }


    }
}
