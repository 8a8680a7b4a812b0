/*
 * Tests the support chat repository. It keeps rows per connection id, each with a member id and a
 * user type string: "Mem", "Ad" or "SP". addNewUserInDb registers a connection, and calling it
 * again with the same connection id and member id -1 disconnects it. Admins join waiting requests,
 * which moves them from the list for status 0 to the list for 1. Messages store sender and
 * receiver types, so history and unread counts can be filtered per member.
 */
using CydaRel.Repository.Chat;
using System;
using System.Linq;
using Xunit;

public class ChatTests
{
    readonly Chat_Repository chat = new Chat_Repository();
    /// <summary>
    /// Each call returns a new 32-character hex GUID, so connection ids never repeat between tests.
    /// </summary>
    static string Connection() => Guid.NewGuid().ToString("N");

    [Fact]
    public void ConnectionsAreRegisteredFoundAndDisconnected()
    {
        int member = Db.NewMember("Chatty");
        string connection = Connection(), admin = Connection();
        // Other active rows may already exist, so the count is read first and only the increase of
        // one is checked.
        int active = chat.getCountActiveSupport();

        // A member whose request no admin has joined gets an empty list back.
        Assert.Empty(chat.addNewUserInDb(connection, member, "Mem", 0));
        Assert.Equal(1, chat.getUserByConnId(member, "Mem"));
        Assert.Equal(active + 1, chat.getCountActiveSupport());
        var row = chat.getUserDetailByConnId(connection).Single();
        Assert.Equal((member, connection), (row.Mem_ID, row.ConnectionID));

        chat.addNewUserInDb(admin, 7, "Ad", 0);
        Assert.Equal(7, chat.getAdminDetailByConnId(admin).Single().Mem_ID);
        Assert.Empty(chat.getAdminDetailByConnId(connection));
        // _isConnected gives 1 while the request's connection is live and 0 once it is dropped
        // below.
        Assert.Equal(1, chat._isConnected(row.RequestID, "Mem"));

        // The same connection id with member id -1 disconnects it.
        Assert.Empty(chat.addNewUserInDb(connection, -1, "Mem", 0));
        Assert.Equal(0, chat.getUserByConnId(member, "Mem"));
        Assert.Equal(0, chat._isConnected(row.RequestID, "Mem"));
    }

    [Fact]
    public void AdminsJoinWaitingChats()
    {
        int member = Db.NewMember("Waiting");
        int provider = Db.Insert("INSERT INTO ServiceProvider (ServiceProvider_Name, ServiceProvider_Photo) VALUES ('Desk', '/desk.png')");
        Db.Scalar("UPDATE UserProfile SET Mem_photo = '/me.png' WHERE Mem_ID = @p0", member);
        string connection = Connection(), admin = Connection();
        chat.addNewUserInDb(connection, member, "Mem", 0);
        chat.addNewUserInDb(Connection(), provider, "SP", 0);
        var waiting = chat.getAllConnection(0).Single(c => c.Mem_ID == member && c.UserType == "Mem");
        // The name is the first name plus the fixed last name, and login status is 0 while the
        // request waits.
        Assert.Equal(("Waiting Lee", 0), (waiting.Mem_Name, waiting.LoginStatus));

        chat.JoinChatByAdmin(waiting.RequestID, 3, "Ad", member, admin);
        chat.JoinChatByAdmin(chat.getAllConnection(0).Single(c => c.Mem_ID == provider && c.UserType == "SP").RequestID, 3, "Ad", provider, admin);
        Assert.DoesNotContain(chat.getAllConnection(0), c => c.RequestID == waiting.RequestID);
        Assert.Contains(chat.getAllConnection(1), c => c.RequestID == waiting.RequestID);
        // Picture paths come back as absolute addresses, with different hosts for member and
        // service-provider pictures.
        Assert.Equal(new[] { (member, "https://community.example/me.png"), (provider, "https://serviceprovider.community.example/desk.png") },
            chat.getAllJoinedConnection(3, "Ad", admin).Select(c => (c.Mem_ID, c.Mem_Pic)));

        // Once the request is joined, a new connection for the member returns the admin who holds
        // it, id 3 of type "Ad".
        var joinedBy = chat.addNewUserInDb(Connection(), member, "Mem", 0).Single();
        Assert.Equal((3, "Ad"), (joinedBy.Mem_ID, joinedBy.UserType));
    }

    [Fact]
    public void MessagesHistoryAndUnreadCounts()
    {
        int member = Db.NewMember(), other = Db.NewMember();
        // addMessageDetail returns 0 on success and -1 on failure, for example a null message.
        Assert.Equal(0, chat.addMessageDetail(member, 4, "Mem", "Ad", "help", 0));
        Assert.Equal(0, chat.addMessageDetail(4, member, "Ad", "Mem", "sure", 0));
        Assert.Equal(0, chat.addMessageDetail(4, member, "Ad", "Mem", "done?", 0));
        chat.addMessageDetail(4, other, "Ad", "Mem", "not yours", 0);

        // A member's history has both directions and leaves out the message sent to the other
        // member. The two-sided overload for the admin gives the same three messages.
        Assert.Equal(new[] { "help", "sure", "done?" }, chat.getChatHistory(member, "Mem").Select(m => m.Message));
        Assert.Equal(new[] { "help", "sure", "done?" }, chat.getChatHistory(4, "Ad", member, "Mem").Select(m => m.Message));
        // Only the two admin-to-member messages are unread for the member, so updateInReadAll
        // marks 2 and the count drops to 0.
        Assert.Equal(2, chat.getUnreadCount(member, "Mem"));
        Assert.Equal(2, chat.updateInReadAll(member, "Mem"));
        Assert.Equal(0, chat.getUnreadCount(member, "Mem"));
        Assert.Equal(-1, chat.addMessageDetail(member, 4, "Mem", "Ad", null, 0));
    }
}
