/*
 * Covers the member-side repositories: friends, profile and status, the admin member list, direct
 * chat, photo albums, service provider sign-up and availability, and talent posts. Friend requests
 * and chat messages are inserted with Db and then read through the repository. Some calls take
 * their input as encoded strings: availability as delimited text and talent media as a
 * comma-separated file list. Where the repository returns little, the result is checked in the
 * table afterwards.
 */
using CydaRel.Repository.Member;
using System;
using System.Linq;
using ViewModels;
using Xunit;

public class MemberTests
{
    readonly UserRepository users = new UserRepository();

    [Fact]
    public void FriendsListSearchesAcceptedFriendsOnEitherSide()
    {
        int me = Db.NewMember("Me"), asked = Db.NewMember("Bob"), asking = Db.NewMember("Cara"), pending = Db.NewMember("Dan");
        // Accepted requests (status 1) count in either direction. The pending request (status 0)
        // is left out.
        int first = Db.Insert("INSERT INTO FreindRequest (Mem_id1, Mem_id2, Status) VALUES (@p0, @p1, 1)", me, asked);
        Db.Insert("INSERT INTO FreindRequest (Mem_id1, Mem_id2, Status) VALUES (@p0, @p1, 1)", asking, me);
        Db.Insert("INSERT INTO FreindRequest (Mem_id1, Mem_id2, Status) VALUES (@p0, @p1, 0)", me, pending);

        Assert.Equal(new[] { asked, asking }, users.getFriendsList(me, "").Select(f => f.Mem_ID).OrderBy(i => i));
        // The search matches the full name, and the row carries the request id.
        var bob = users.getFriendsList(me, "Bob Lee").Single();
        Assert.Equal((asked, first, "Bob Lee"), (bob.Mem_ID, bob.RequestID, bob.Mem_Name));
    }

    [Fact]
    public void ProfileEditAndStatus()
    {
        int member = Db.NewMember("Eve");
        // Db.Insert is used here only for the UPDATE itself; its return value is ignored.
        Db.Insert("UPDATE UserProfile SET Mem_DOB = '1990-04-05' WHERE Mem_ID = @p0", member);
        var profile = users.getUserProfile(member).Single();
        // The stored date of birth is read back into date as a DateTime.
        Assert.Equal(("Eve Lee", new DateTime(1990, 4, 5)), (profile.Mem_Name, profile.date));

        var edited = users.EditBasicInfoById(new UserBasicInfoViewModel { Mem_ID = member, Mem_Name = "Eva", Mem_Gender = "F", Mem_Address = "1 Road", Mem_ZipCode = "12345" });
        Assert.Equal("Eva", edited.Mem_Name);
        Assert.Equal("1 Road", users.getBasicInfoById(member).Mem_Address);
        // Editing an unknown member returns null.
        Assert.Null(users.EditBasicInfoById(new UserBasicInfoViewModel { Mem_ID = -1 }));

        // updateMemStatus returns the affected row count: 1 for a real member, 0 for -1.
        Assert.Equal(1, users.updateMemStatus(member, false));
        Assert.False(users.getBasicInfoById(member).Mem_Active);
        Assert.Equal(0, users.updateMemStatus(-1, true));
    }

    [Fact]
    public void MemberListFiltersByStatusAndSearch()
    {
        string name = "Zed" + Guid.NewGuid().ToString("N").Substring(0, 6);
        int active = Db.NewMember(name), inactive = Db.NewMember(name);
        users.updateMemStatus(inactive, false);

        // Status -1 means no filter. The member created later, the inactive one, is listed first.
        Assert.Equal(new[] { inactive, active }, users.getAllMemberRecord(1, 10, name, -1).Select(m => m.Mem_ID));
        var onlyActive = users.getAllMemberRecord(1, 10, name, 1).Single();
        // Status 1 keeps only the active member. count is the total number of matching rows.
        Assert.Equal((active, 1, 1), (onlyActive.Mem_ID, onlyActive.status, onlyActive.count));
        // Page 2 of size 1 still reports the total of 2.
        Assert.Equal(2, users.getAllMemberRecord(2, 1, name, -1).Single().count);
    }

    [Fact]
    public void ChatHistoryBetweenTwoMembers()
    {
        int a = Db.NewMember("Al"), b = Db.NewMember("Bo"), c = Db.NewMember("Cy");
        Db.Insert("INSERT INTO MemberChat (FromMemId, ToMemId, Message) VALUES (@p0, @p1, 'hi'), (@p1, @p0, 'hello'), (@p2, @p0, 'other')", a, b, c);
        var history = users._ChatHistory(a, b);
        // Only messages between the two members come back, in the order they were sent. Mem_Name
        // on each row is the sender's name.
        Assert.Equal(new[] { "hi", "hello" }, history.Select(m => m.Message));
        Assert.Equal("Bo Lee", history[1].Mem_Name);
    }

    [Fact]
    public void PhotoGallery()
    {
        var gallery = new PhotoGalleryRepository();
        int member = Db.NewMember();
        gallery.createMemAlbum("Trip", member);
        // The album id is read from the listing because createMemAlbum's result is not used.
        int album = gallery.getMemAlbum(member).Single().album_id;
        gallery.updateMemAlbum("Holiday", album);
        Assert.Equal("Holiday", gallery.getMemAlbumNameById(album));
        // An unknown album gives null.
        Assert.Null(gallery.getMemAlbumNameById(-1));

        gallery.add_member_photos("a.jpg", member, album);
        gallery.add_member_photos("b.jpg", member, album);
        var photos = gallery.getMemPhotosById(member, album);
        // Photos list newest first. photo_path is the member id, a slash and the file name.
        Assert.Equal(new[] { "b.jpg", "a.jpg" }, photos.Select(p => p.photo_name));
        Assert.Equal(member + "/b.jpg", photos[0].photo_path);

        // After a.jpg is set as cover, the album listing shows the new name, 2 photos and a.jpg as
        // the cover.
        gallery.coverAlbum(photos[1].photo_id, album);
        var listed = gallery.getMemAlbum(member).Single();
        Assert.Equal(("Holiday", 2, "a.jpg"), (listed.name, listed.phCount, listed.photo_name));

        // The second argument sets what the first id matches. With 1 it is a single photo id.
        gallery.removeMemPhotosById(photos[0].photo_id, 1);
        Assert.Equal(new[] { "a.jpg" }, gallery.getMemPhotosById(member, album).Select(p => p.photo_name));
        gallery.add_member_photos("c.jpg", member, album, member);
        // With 2, the id is matched against the value given as the fourth argument when adding.
        // Only c.jpg was added with it.
        gallery.removeMemPhotosById(member, 2);
        Assert.Equal(new[] { "a.jpg" }, gallery.getMemPhotosById(member, album).Select(p => p.photo_name));
        // The "Ad" view still lists all three, so removed photos are hidden and their rows remain.
        Assert.Equal(3, gallery.getMemPhotosById(member, album, "Ad").Count);

        gallery.removeMemAlbumById(album);
        Assert.Empty(gallery.getMemAlbum(member));
    }

    [Fact]
    public void ServiceProviderProfileAndAvailability()
    {
        var providers = new ServiceProviderRepository();
        int member = Db.NewMember();
        string userName = "sp" + Guid.NewGuid().ToString("N").Substring(0, 8);
        // addServiceProvider returns 1. The 2 read back as stateId is the sixth argument.
        Assert.Equal(1, providers.addServiceProvider(member, 0, "Acme", "2 Street", 1, 2, 3, "999", "555", "556", 4, 5, 6, userName + "@example.com", userName, "pw"));

        var provider = providers.getServiceProviderByMemId(member);
        Assert.Equal(("Acme", 2, userName), (provider.ServiceProvider_Name, provider.stateId, provider.Bus_user_name));
        // With type "SP" the lookup takes a provider id instead of a member id.
        Assert.Equal("Acme", providers.getServiceProviderByMemId(provider.ServiceProvider_ID, "SP").ServiceProvider_Name);

        var listed = providers.getAllServiceProviderRecord(1, 10, userName, -1, -1).Single();
        // A new provider has status 1 and an unconfirmed email, so filtering on 1 and 1 leaves it
        // out.
        Assert.Equal((1, false), (listed.status, listed.Email_confirm));
        Assert.Empty(providers.getAllServiceProviderRecord(1, 10, userName, 1, 1));

        int id = provider.ServiceProvider_ID;
        Assert.Equal(1, providers._serAvailable24x7(id));
        // The week text is "weekDetail:" followed by, for each day, a flag and start and end times
        // joined by commas. Times write ** where the colon goes, and the stored Sun_E value reads
        // 17:30.
        string week = "weekDetail:" + string.Join(",", new[] { "mon", "tue", "wed", "thur", "fri", "sat", "sun" }
            .SelectMany(d => new[] { d + ":1", "s:09**00", "e:17**30" }));
        Assert.True(providers._serAvailableDays(id, week) > 0);
        Assert.Equal("17:30", Db.Scalar("SELECT Sun_E FROM ServiceProviderAvailability WHERE ServiceProvider_ID = @p0", id));
        // Malformed week text saves nothing and returns 0.
        Assert.Equal(0, providers._serAvailableDays(id, "weekDetail:mon:x"));
        // Start date, end date, start time and end time are separated by @. The row is stored with
        // mode serAvailDuring and end time 12:00.
        Assert.True(providers._serAvailableDuring(id, "01/02/2026@01/03/2026@10:00@12:00") > 0);
        Assert.Equal("serAvailDuring|12:00", Db.Scalar("SELECT CONCAT(ServiceAvailability, '|', End_Time) FROM ServiceProviderAvailability WHERE ServiceProvider_ID = @p0", id));
    }

    [Fact]
    public void TalentPostsWithMediaCommentsLikesAndShares()
    {
        var talent = new TalentPost_Repository();
        int member = Db.NewMember("Tia"), fan = Db.NewMember("Fan");
        string word = Guid.NewGuid().ToString("N");
        int post = int.Parse(talent._addTalentPost(0, member, "Singing " + word));
        // uploadTalentMedia returns the number of files in the list. The media type is taken from
        // each file's extension.
        Assert.Equal("2", talent.uploadTalentMedia(post, member, "song.mp4,cover.jpg"));

        var listed = talent.getAllTalentPost(0, member, 1, 10, word).Single();
        // The search word matches the post. The row has the author's full name and the total
        // count.
        Assert.Equal((post, "Tia Lee", 1), (listed.talentId, listed.Mem_Name, listed.Count));
        Assert.Equal(member, talent.getTalentPostDetail(member, post).Mem_Id);
        Assert.Equal(new[] { "video", "image" }, talent.getTalentPostMedia(member, post).Select(m => m.MediaType));

        int comment = int.Parse(talent._addTalentPostComment(0, fan, post, "Great"));
        Assert.Equal("Fan Lee", talent._getAllTalentPostComments(post).Single().Mem_Name);
        // Only the comment's author can delete it. Once deleted, it is gone from the list.
        Assert.Equal("0", talent.deleteCommentByMem(comment, member));
        Assert.Equal(comment.ToString(), talent.deleteCommentByMem(comment, fan));
        Assert.Empty(talent._getAllTalentPostComments(post));

        Assert.Equal("1", talent.getTalentPostLikeCount(post, fan, "like"));
        // A second like from the same member leaves the count at 1, and an unlike brings it back
        // to 0.
        Assert.Equal("1", talent.getTalentPostLikeCount(post, fan, "like"));
        Assert.Equal("0", talent.getTalentPostLikeCount(post, fan, "unlike"));
        // Only the post's author can share it.
        Assert.Equal("1", talent._updateShareTalentPostStatus(post, 1, member));
        Assert.Equal("0", talent._updateShareTalentPostStatus(post, 1, fan));
    }
}
