/*
 * Forwards an admin status change and a profile photo update to a new Other_DAL per call and
 * returns its int. Neither method is declared in IOther_WCF, whose only operation is DoWork.
 */
using CydaRel.DataAccessLayer.Admin;
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Admin
{
    public class Other_WCF : IOther_WCF
    {
        public void DoWork()
        {
        }

        public int ChangeStatusSPByAdmin(int id, int status)
        {
            return new Other_DAL().ChangeStatusSPByAdmin(id, status);
        }

        public int updateProfilePhoto(string fname, int adminId)
        {
            return new Other_DAL().updateProfilePhoto(fname, adminId);
        }
    }
}
