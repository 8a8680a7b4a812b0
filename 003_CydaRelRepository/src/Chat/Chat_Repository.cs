/*
 * Chat data access for users and admins: connection lookups, joining chats, storing messages,
 * history and unread counts. Every method creates its own Chat_WCF instance and returns that
 * call's result unchanged, so this class keeps no connection state of its own. Connections are
 * identified by string ids, while users are identified by an int id paired with a user type
 * string.
 */
using CydaRel.WCFServices.Chat;using System;
using System.Collections.Generic;

namespace CydaRel.Repository.Chat
{
    public class Chat_Repository
    {
        /// <summary>
        /// Takes a user id and type, not a connection id, and returns the int from the WCF lookup.
        /// </summary>
        public int getUserByConnId(int userId, string userType)
        {
            return new Chat_WCF().getUserByConnId(userId,userType);
        }
        public List<ViewModels.ChatFriendListViewModel> getUserDetailByConnId(string connId)
        {
            return new Chat_WCF().getUserDetailByConnId(connId);
        }
        public List<ViewModels.ChatFriendListViewModel> getAdminDetailByConnId(string connId)
        {
            return new Chat_WCF().getAdminDetailByConnId(connId);
        }
        
        /// <summary>
        /// Returns a list rather than an id: whatever ChatFriendListViewModel records the WCF call
        /// sends back.
        /// </summary>
        public List<ViewModels.ChatFriendListViewModel> addNewUserInDb(string connId,int userId, string userType,int status)
        {
            return new Chat_WCF().addNewUserInDb(connId,userId,userType, status);
        }

        public List<ViewModels.ChatFriendListViewModel> getAllConnection(int joinStatus)
        {
            return new Chat_WCF().getAllConnection(joinStatus);
        }

        public List<ViewModels.ChatFriendListViewModel> getAllJoinedConnection(int adminId, string UserType, string connId)
        {
            return new Chat_WCF().getAllJoinedConnection(adminId,UserType,connId);
        }

        /// <summary>
        /// Returns nothing, so a caller cannot learn from this method whether the join took effect.
        /// </summary>
        public void JoinChatByAdmin(int UserChatId, int AdminID, string UserType, int userID, string connId)
        {
              new Chat_WCF().JoinChatByAdmin(UserChatId,AdminID,UserType,userID,connId);
        }

        public int _isConnected(int UserChatId, string UserType)
        {
            return new Chat_WCF()._isConnected(UserChatId, UserType);
        }

        /// <summary>
        /// Both sender and receiver carry their own user type, and status is forwarded last. The
        /// int result is passed back untouched.
        /// </summary>
        public int addMessageDetail(int senderId, int receiverId,string SenderUserType, string ReceiverUserType, string message,int status)
        {
            return new Chat_WCF().addMessageDetail(senderId,receiverId,SenderUserType,ReceiverUserType, message,status);
        }

        /// <summary>
        /// There are two overloads. This one takes a single user, and the next adds an admin id and
        /// type. Both forward every argument in order to the matching Chat_WCF overload.
        /// </summary>
        public List<ViewModels.ChatFriendListViewModel> getChatHistory(int userId, string userType)
        {
            return new Chat_WCF().getChatHistory(userId, userType);
        }
        public List<ViewModels.ChatFriendListViewModel> getChatHistory(int AdminId,string AdminType, int userId, string userType)
        {
            return new Chat_WCF().getChatHistory(AdminId, AdminType, userId, userType);
        }

        /// <summary>
        /// Takes no arguments; the count comes entirely from the WCF call.
        /// </summary>
        public int getCountActiveSupport()
        {
            return new Chat_WCF().getCountActiveSupport();
        }
        public int getUnreadCount(int userid,string userType)
        {
            return new Chat_WCF().getUnreadCount(userid, userType);
        }
        /// <summary>
        /// Pairs with getUnreadCount and takes the same userid and userType arguments, forwarded
        /// unchanged.
        /// </summary>
        public int updateInReadAll(int userid, string userType)
        {
            return new Chat_WCF().updateInReadAll(userid, userType);
        }
    }
}
