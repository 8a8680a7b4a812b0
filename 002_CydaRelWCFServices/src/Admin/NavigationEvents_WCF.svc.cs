/*
 * Saves a list of navigation menu entries and fetches entries by a service id, forwarding each
 * call to a new NavigationEvents_DAL and returning its reply. Only DoWork is declared in
 * INavigationEvents_WCF, so the other two methods are not service operations.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using CydaRel.DataAccessLayer;
using CydaRel.DataAccessLayer.Admin;
using ViewModels;

namespace CydaRel.WCFServices.Admin
{
    public class NavigationEvents_WCF : INavigationEvents_WCF
    {
        public void DoWork()
        {
        }
        public String _save_menu_data(List<NavigationViewModel> data)
        {
            return new NavigationEvents_DAL()._save_menu_data(data);
        }

        public List<NavigationViewModel> get_navigationBySerId(int id)
        {
            return new NavigationEvents_DAL().get_navigationBySerId(id);
        }
    }
}
