/*
 * Backs a chat: connection lookup and registration, admin joins, message storage, history, unread
 * counts and marking all messages read. Each method creates a new Chat_DAL, passes its arguments
 * through and returns the result, and the class keeps no state between calls. IChat_WCF declares
 * only DoWork, so these methods can be called on the class but are not operations of that
 * contract.
 */
using CydaRel.DataAccessLayer.Chat;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ViewModels;

namespace CydaRel.WCFServices.Chat
{
    public class Chat_WCF : IChat_WCF
    {
        public void DoWork()
        {
        }

        public int getUserByConnId(int userId, String userType)
        {
            return new Chat_DAL().getUserByConnId(userId, userType);
        }

        /// <summary>
        /// Shares one data-layer method with getAdminDetailByConnId; the two differ only in the
        /// fixed second argument, which is empty here.
        /// </summary>
        public List<ChatFriendListViewModel> getUserDetailByConnId(String connId)
        {
            return new Chat_DAL().getUserDetailByConnId(connId, "");
        }

        /// <summary>
        /// Same lookup as getUserDetailByConnId, but with the literal "Ad" as the second argument.
        /// </summary>
        public List<ChatFriendListViewModel> getAdminDetailByConnId(String connId)
        {
            return new Chat_DAL().getUserDetailByConnId(connId, "Ad");
        }

        public List<ChatFriendListViewModel> addNewUserInDb(String connId, int userId, string userType, int status)
        {
            return new Chat_DAL().addNewUserInDb(connId, userId, userType, status);
        }

        public List<ChatFriendListViewModel> getAllConnection(int joinStatus)
        {
            return new Chat_DAL().getAllConnection(joinStatus);
        }

        public List<ChatFriendListViewModel> getAllJoinedConnection(int adminId, string UserType, String connId)
        {
            return new Chat_DAL().getAllJoinedConnection(adminId, UserType, connId);
        }

        /// <summary>
        /// Returns nothing, so the outcome of the join is not reported back through this call.
        /// </summary>
        public void JoinChatByAdmin(int UserChatId, int AdminID, string UserType, int userID, string connId)
        {
            new Chat_DAL().JoinChatByAdmin(UserChatId, AdminID, UserType, userID, connId);
        }

        public int _isConnected(int UserChatId, string UserType)
        {
            return new Chat_DAL()._isConnected(UserChatId, UserType);
        }

        public int addMessageDetail(int senderId, int receiverId, string SenderUserType, string ReceiverUserType, string message, int status)
        {
            return new Chat_DAL().addMessageDetail(senderId, receiverId, SenderUserType, ReceiverUserType, message, status);
        }

        public List<ChatFriendListViewModel> getChatHistory(int userId, string userType)
        {
            return new Chat_DAL().getChatHistory(userId, userType);
        }

        /// <summary>
        /// Overload of the two-argument getChatHistory that also passes an admin id and admin type,
        /// all forwarded in the order given.
        /// </summary>
        public List<ChatFriendListViewModel> getChatHistory(int AdminId, string AdminType, int userId, string userType)
        {
            return new Chat_DAL().getChatHistory(AdminId, AdminType, userId, userType);
        }

        public int getCountActiveSupport()
        {
            return new Chat_DAL().getCountActiveSupport();
        }

        public int getUnreadCount(int userid, string userType)
        {
            return new Chat_DAL().getUnreadCount(userid, userType);
        }

        public int updateInReadAll(int userid, string userType)
        {
            return new Chat_DAL().updateInReadAll(userid, userType);
        }
    }
}
