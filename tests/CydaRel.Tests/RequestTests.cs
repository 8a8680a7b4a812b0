/*
 * Tests the request repository against the database. It covers public, friends-only and own
 * request listings, as well as status and detail lookups. It also covers services a member sees
 * with place, date and party filters, notifications after status changes, shared documents, and
 * request photos and movies. Offers supplies the provider, service and request rows, and Shared
 * then sets a share level on a request. Tests search by a fresh random word or use newly made
 * members, so rows from other tests stay out of their results.
 */
using CydaRel.Repository.Requests;
using CydaRel.WCFServices.Requests;
using System;
using System.Linq;
using System.ServiceModel.Description;
using Xunit;

public class RequestTests
{
    readonly RequestRepository requests = new RequestRepository();

    /// <summary>
    /// Creates a request and sets its Request_Share_ID; the listings below treat 1 as public and 2
    /// as friends only.
    /// </summary>
    static int Shared(int offer, int member, int share)
    {
        int history = Offers.Request(offer, member).history;
        Db.Insert("UPDATE Request_History SET Request_Share_ID = @p0 WHERE Request_History_ID = @p1", share, history);
        return history;
    }

    [Fact]
    public void PublicFriendsAndOwnRequestListings()
    {
        // A random 10-character word names the service, so text searches match only this test's
        // rows.
        string word = Guid.NewGuid().ToString("N").Substring(0, 10);
        int offer = Offers.Service(Offers.Provider(), word);
        int me = Db.NewMember("Me"), friend = Db.NewMember("Pal"), stranger = Db.NewMember("Zed");
        // A friend-request row with status 1 links friend and me, and the friends listing depends
        // on that link; the stranger has no link.
        Db.Insert("INSERT INTO FreindRequest (Mem_id1, Mem_id2, Status) VALUES (@p0, @p1, 1)", friend, me);
        int minePublic = Shared(offer, me, 1), friendsOnly = Shared(offer, friend, 2), strangerPublic = Shared(offer, stranger, 1);
        // The stranger's friends-only request must stay out of every listing that me can see.
        Shared(offer, stranger, 2);
        Db.Insert("INSERT INTO RequestLike (Request_History_ID, Mem_id) VALUES (@p0, @p1)", friendsOnly, me);

        // Only share-1 requests show publicly, newest first, so the stranger's later request comes
        // before mine.
        Assert.Equal(new[] { strangerPublic, minePublic }, requests._public_request(word).Select(r => r.Request_History_ID));
        // Checks that the service contract exposes _public_request as an operation.
        Assert.Contains(ContractDescription.GetContract(typeof(Irequest_event_wcf)).Operations, o => o.Name == "_public_request");
        Assert.Equal(minePublic, requests._my_public_request(word, me).Single().Request_History_ID);
        // The friend's share-2 request shows up, and the like me added counts both as mine and in
        // the total; its title is the provider's industry name.
        var friends = requests._Friends_Request(word, me, me).Single();
        Assert.Equal((friendsOnly, 1, 1, "Travel"), (friends.Request_History_ID, friends.Request_Detail_LikeByMe, friends.Request_Detail_Like, friends.Request_Title));
        // With 2 and 1 as the last arguments a single row comes back, my public request, with
        // count 2 as the total across pages.
        var page = requests._my_public_and_Friends_Request(word, me, 2, 1, me).Single();
        Assert.Equal((minePublic, 2), (page.Request_History_ID, page.count));
    }

    [Fact]
    public void RequestStatusDetailAndPersonalServices()
    {
        int provider = Offers.Provider();
        int offer = Offers.Service(provider, "Plumber", 7);
        int me = Db.NewMember();
        var (done, rn) = Offers.Request(offer, me);
        int open = Offers.Request(offer, me).history;
        // The provider sets status 4 and status 5; the completed and closed listing expects both,
        // newest first, and leaves the open request out.
        new ServiceProvider_Repository()._updateReqHisStatusByServProv(done, 4, provider, "fixed", "SP");
        int cancelled = Offers.Request(offer, me).history;
        new ServiceProvider_Repository()._updateReqHisStatusByServProv(cancelled, 5, provider, "gone", "SP");

        Assert.Equal(new[] { cancelled, done }, requests._completed_close_requests("", me).Select(r => r.Request_History_ID));
        // With the extra arguments 1 and 1, only the done request is returned.
        Assert.Equal(done, requests._completed_close_requests("", me, 1, 1).Single().Request_History_ID);
        var status = requests._get_request_status_by_id(done, me).Single();
        Assert.Equal((rn, "Plumber", 4, 7, "fixed"), (status.Request_number, status.Request_Details_Title, status.Request_Status, status.Service_Category_Id, status.Reason));
        // Another member id gets nothing back, which ties the status lookup to the requester.
        Assert.Empty(requests._get_request_status_by_id(done, me + 1));

        var detail = requests._get_request_detail_by_id(open).Single();
        // A new request reads back as type Service, status 1 and source Web.
        Assert.Equal((open, offer, "Service", 1, "Web"), (detail.Request_History_ID, detail.Request_Details_ID, detail.Request_Type, detail.Request_Status, detail.Request_Source));
        Assert.Equal((offer, 7), requests._getReqDetailByReqDetId(offer).Select(d => (d.Request_Details_ID, d.Service_Category_Id)).Single());

        // All three of my requests count as personal services, and the extra status argument 1
        // leaves only the open one.
        Assert.Equal(3, requests._getPersonalServicesById(me, 1, 10).Count);
        Assert.Equal(open, requests._getPersonalServicesById(me, 1, 10, 1).Single().Request_History_ID);

        int other = Offers.Service(provider, "Electrician", 7);
        // replaceRequest moves the request with number rn onto another offer; it returns 0, but
        // the detail id still changes, as the next line checks.
        Assert.Equal(0, requests.replaceRequest(other, rn));
        Assert.Equal(other, requests._get_request_detail_by_id(done).Single().Request_Details_ID);
    }

    [Fact]
    public void ServicesAMemberSeesWithPlaceFilters()
    {
        int owner = Db.NewMember();
        int provider = Offers.Provider(owner);
        string word = Guid.NewGuid().ToString("N").Substring(0, 10);
        var offers = new Add_Modify_Repository();
        // The two trips share place id 11 but differ in the second place id, the dates and the
        // party values, so each filter below can tell them apart.
        int local = offers._submit_travel_detail(3, 0, word + " local", "", "2031-05-01", "2031-05-09", "", 11, 22, 33, 2, 4, 2, 1, "10", "0", 0, "", "", "", "", provider);
        offers._submit_travel_detail(3, 0, word + " far", "", "2031-09-01", "2031-09-09", "", 11, 23, 0, 2, 2, 1, 1, "10", "0", 0, "", "", "", "", provider);

        Assert.Equal(2, requests._getAllServicesDetail(owner, word, 1, 10).Count);
        // Filtering on both place ids picks out only the local trip.
        Assert.Equal(local, requests._getFilteredServicesDetail(owner, word, 1, 10, "11", "22", "", "", "", "", "").Single().Request_Details_ID);
        Assert.Equal(2, requests._getFilteredServicesDetail(owner, word, 1, 10, "11", "", "", "", "", "", "").Count);
        // A non-numeric place filter gives null rather than an empty list.
        Assert.Null(requests._getFilteredServicesDetail(owner, word, 1, 10, "x", "", "", "", "", "", ""));
        // The date window covers only the local trip's dates.
        Assert.Equal(local, requests._getFilteredServicesDetail(owner, word, 1, 10, "11", "", "", "2031-04-01", "2031-05-31", "", "").Single().Request_Details_ID);
        // The party filters 4 and 2 match values that only the local trip was submitted with.
        Assert.Equal(local, requests._getFilteredServicesDetail(owner, word, 1, 10, "", "", "", "", "", "4", "2").Single().Request_Details_ID);
        // For the provider's own offer, the check returns the owner's member id.
        Assert.Equal(owner, requests._isSame_ServiceProvider(local, owner));
    }

    [Fact]
    public void NotificationsFollowStatusChanges()
    {
        int provider = Offers.Provider();
        int me = Db.NewMember();
        var (history, rn) = Offers.Request(Offers.Service(provider), me);
        var sp = new ServiceProvider_Repository();
        // Each of the two provider status changes adds one unread notification for the requester.
        sp._updateReqHisStatusByServProv(history, 2, provider, "", "SP");
        sp._updateReqHisStatusByServProv(history, 3, provider, "", "SP");

        Assert.Equal(2, requests._getRequestUnreadNotification(me));
        var latest = requests._getRequestNotification(me, 1, 1).Single();
        // The newest notification carries status 3 and the total count 2, with an empty class
        // name.
        Assert.Equal((rn, 3, 2, ""), (latest.RN_number, latest.Request_His_Log_Status, latest.count, latest.className));
    }

    [Fact]
    public void DocumentsAreSharedReadAndRemoved()
    {
        int me = Db.NewMember("Doc"), friend = Db.NewMember("Fred"), other = Db.NewMember("Olga");
        // The third argument comes back as the document status: two documents use 2 and the
        // private note uses 1, and the counts below filter on that.
        requests.add_request_document("plan.pdf", "Plan", "2", me, friend, 0);
        requests.add_request_document("notes.txt", "Notes", "1", me, 0, 0);
        requests.add_request_document("theirs.pdf", "Theirs", "2", other, me, 0);

        // me sees three documents, the two it owns plus the one other shared with it.
        Assert.Equal(3, requests.getDocumentCount(me));
        // The documents are listed newest first.
        Assert.Equal(new[] { "Theirs", "Notes", "Plan" }, requests.getRequestDocById(me).Select(d => d.doc_title));
        Assert.Equal("Plan", requests.getRequestDocById(me, friend).Single().doc_title);
        // Filtering on status 2 counts Plan and Theirs.
        Assert.Equal(2, requests.getDocumentCount(me, 0, "", 2));
        Assert.Equal(("Notes", 1), requests.getRequestDocById(me, 0, "not").Select(d => (d.doc_title, d.status)).Single());
        // The last arguments 2 and 1 return one row, Notes, which is second in newest-first order.
        Assert.Equal("Notes", requests.getRequestDocById(me, 0, "", 0, 2, 1).Single().doc_title);

        int plan = requests.getRequestDocById(friend).Single().doc_id;
        Assert.Equal(1, requests.getNewDocumentCount(friend));
        // Reading the document drops the friend's new-document count from 1 to 0.
        requests.readDocById(plan, friend);
        Assert.Equal(0, requests.getNewDocumentCount(friend));
        // The owner shares the plan on to other, which raises other's new-document count.
        requests.shareDocWithFriends(plan, me, other);
        Assert.Equal(1, requests.getNewDocumentCount(other));

        // A recipient's removal hides the document only for that recipient; once the owner removes
        // it, other no longer finds it either.
        requests.removeDocById(plan, friend);
        Assert.Empty(requests.getRequestDocById(friend));
        requests.removeDocById(plan, me);
        Assert.Equal(0, requests.getDocumentCount(other, 0, "Plan"));
        Assert.ThrowsAny<Exception>(() => requests.add_request_document(null, "None", "1", me, 0, 0));
    }

    [Fact]
    public void RequestPhotosAndMovies()
    {
        int me = Db.NewMember();
        int history = Offers.Request(Offers.Service(Offers.Provider()), me).history;
        // Gives the requester of a history id, and 0 for an unknown id.
        Assert.Equal(me, requests.getRequestMemId(history));
        Assert.Equal(0, requests.getRequestMemId(-1));

        requests.add_request_photo("leak.jpg", history);
        var photo = requests.getRequestPhotoById(history).Single();
        // A photo's doc_type holds the history id as text, and its member is the requester.
        Assert.Equal(("leak.jpg", me, history.ToString()), (photo.doc_name, photo.Mem_id, photo.doc_type));
        requests.removeReqPhotosById(photo.doc_id);
        Assert.Empty(requests.getRequestPhotoById(history));

        requests.add_request_movie("leak.mp4", history, "Leak");
        var movie = requests.getRequestMovieById(history).Single();
        Assert.Equal(("Leak", "leak.mp4"), (movie.doc_title, movie.doc_name));
        requests.removeReqMovieById(movie.doc_id);
        Assert.Empty(requests.getRequestMovieById(history));
        // A null file name makes adding a photo or a movie throw.
        Assert.ThrowsAny<Exception>(() => requests.add_request_photo(null, history));
        Assert.ThrowsAny<Exception>(() => requests.add_request_movie(null, history, "None"));
    }
}
