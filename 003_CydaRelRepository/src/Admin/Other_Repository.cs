/*
 * Runs two admin actions, a status change and a profile photo update. Each is forwarded to a new
 * Other_WCF object, and its int result is returned as is.
 */
using CydaRel.WCFServices.Admin;using System;

namespace CydaRel.Repository.Admin
{
    public class Other_Repository
    {
        public int ChangeStatusSPByAdmin(int id, int status)
        {
            return new Other_WCF().ChangeStatusSPByAdmin(id, status);
        }

        public int updateProfilePhoto(string fname, int adminId)
        {
            return new Other_WCF().updateProfilePhoto(fname, adminId);
        }
    }
}
