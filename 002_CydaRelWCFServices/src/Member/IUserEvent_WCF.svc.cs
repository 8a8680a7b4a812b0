/*
 * Member contract that lists a user's friends, narrowed by a keyword.
 */
using System.Collections.Generic;
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Member
{
    [ServiceContract]
    public interface IUserEvent_WCF
    {
        [OperationContract]
        List <FriendRequestViewModel>getFriendsList(int userid,string keyword);

        /// <summary>
        /// Without [OperationContract] this member is not a WCF operation, so remote clients cannot
        /// call it.
        /// </summary>
        List<UserBasicInfoViewModel> getUserProfile(int userid);
    }
}
