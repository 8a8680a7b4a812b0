/*
 * Saves and reads navigation menu entries by handing each call to a new NavigationEvents_WCF
 * instance. The saved list goes across whole, and the status string comes back unchanged.
 */
using CydaRel.WCFServices.Admin;using System;
using System.Collections.Generic;

namespace CydaRel.Repository.Admin
{
    public class Navigatoin_Repository
    {
        public string _save_menu_data(List<ViewModels.NavigationViewModel> data)
        {
            return new NavigationEvents_WCF()._save_menu_data(data);
        }

        public List<ViewModels.NavigationViewModel> get_navigationBySerId(int id)
        {
            return new NavigationEvents_WCF().get_navigationBySerId(id);
        }
    }
}
