/*
 * Tests offers from the provider side. It covers service and travel offers with their photos and
 * movies, deletion and hiding of files and offers, and a request moving from submitted to
 * scheduled to cancelled. It also covers a provider's catalogue, visitor records and exports, and
 * the provider's availability, photo and status. Offers builds the provider, service and request
 * rows, and the repositories here add and read the rest. Each test starts from a new provider, so
 * listings by provider id hold only its own rows.
 */
using CydaRel.Repository.Requests;
using System;
using System.Linq;
using Xunit;

public class ServiceOfferTests
{
    readonly Add_Modify_Repository offers = new Add_Modify_Repository();
    readonly ServiceProvider_Repository providers = new ServiceProvider_Repository();

    [Fact]
    public void ServiceAndTravelOffersWithPhotosAndMovies()
    {
        int provider = Offers.Provider();
        int service = Offers.Service(provider, "Guide", 3);
        offers._addServicesPhoto("walk.jpg", service, provider);
        offers._addServicesVideo("walk.mp4", service, provider);
        var detail = offers._GetServiceDetailById(3, service).Single();
        // A cost of 40 comes back as the string 40.00, with type id 1.
        Assert.Equal(("Guide", "City walk", "40.00", 1), (detail.Request_Title, detail.Request_Desc, detail.Request_Cost, detail.Request_Type_ID));
        // Photo and movie come back as id#name#flag strings; joined with @, they must match both
        // entries with flag 1.
        Assert.Matches(@"^\d+#walk\.jpg#1@\d+#walk\.mp4#1$", detail.Request_photo + "@" + detail.Request_movie);
        // An unknown offer id gives null rather than an empty list.
        Assert.Null(offers._GetServiceDetailById(3, -1));
        Assert.ThrowsAny<Exception>(() => offers._addServicesPhoto(null, service, provider));
        Assert.ThrowsAny<Exception>(() => offers._addServicesVideo(null, service, provider));

        // A new country with a random name gives the travel offer a place id of its own.
        int countryId = new CydaRel.Repository.Admin.Application_Configuration_Repository()._add_new_country(0, "Trav" + Guid.NewGuid().ToString("N").Substring(0, 6));
        int travel = offers._submit_travel_detail(3, 0, "Safari", "Wild", "2026-01-01", "2026-01-09", "Serengeti", countryId, 0, 0, 2, 2, 1, 1, "900", "", 1, "", "bus.jpg", "", "", provider);
        var trip = offers._GetTravelDetailById(3, travel).Single();
        // A discount submitted as an empty string reads back as 0.00.
        Assert.Equal(("Serengeti", 2, "900.00", "0.00"), (trip.Request_Destination, trip.Num_of_Adult, trip.Request_Cost, trip.Request_Discount));
        // The bus.jpg passed with the travel offer is stored as its photo with flag 1.
        Assert.EndsWith("#bus.jpg#1@", trip.Request_photo + "@");

        Assert.Equal(new[] { "walk.jpg", "walk.mp4" }, offers._getAllServicesPhotoMovie(service).Select(f => f.Request_photo));
        // The DAL read gives the offer title, with the industry as Request_Title and the business
        // type as Request_Desc.
        Assert.Equal(("Guide", "Travel", "Agency"), new CydaRel.DataAccessLayer.Requests.Add_Modify_DAL().getServicesById(provider, 3)
            .Select(o => (o.Request_Details_Title, o.Request_Title, o.Request_Desc)).First());
        // Passing the existing id updates the offer and returns that same id, and the cost then
        // reads 45.00.
        Assert.Equal(service, offers._submit_service_detail(3, service, "Guide", "", 45, 0, 1, "", "", "", "", "", provider));
        Assert.Equal("45.00", offers._GetServiceDetailById(3, service).Single().Request_Cost);
    }

    [Fact]
    public void FilesAndOffersAreRemovedOrHiddenByStatus()
    {
        int provider = Offers.Provider();
        int service = Offers.Service(provider);
        offers._addServicesPhoto("a.jpg", service, provider);
        // The photo id is the part of the photo string before the first #.
        int photo = int.Parse(offers._GetServiceDetailById(3, service).Single().Request_photo.Split('#')[0]);

        // Deleting with Ad and 0 returns 1 and only hides the photo: it leaves the list but still
        // shows with flag 0 when read with Ad.
        Assert.Equal(1, offers._deleteServiceOffPhotobyId(photo, "Ad", 0));
        Assert.Empty(offers._getAllServicesPhotoMovie(service));
        Assert.StartsWith(photo + "#a.jpg#0", offers._GetServiceDetailById(3, service, "Ad").Single().Request_photo);
        // The movie delete finds no movie under a photo's id and returns 0, and the plain photo
        // delete then returns 1.
        Assert.Equal(0, offers._deleteServiceOffMoviebyId(photo));
        Assert.Equal(1, offers._deleteServiceOffPhotobyId(photo));

        // With Ad, the offer is only deactivated and still lists with Request_Active 0; the plain
        // call then removes it from the listing.
        Assert.Equal(1, offers._deleteServiceOfferbyId(service, 0, "Ad"));
        Assert.Equal(0, providers._getServicesBySerProId(provider, 0, "", 1, 10).Single().Request_Active);
        Assert.Equal(1, offers._deleteServiceOfferbyId(service, 0));
        Assert.Empty(providers._getServicesBySerProId(provider, 0, "", 1, 10));
    }

    [Fact]
    public void RequestsOnOffersMoveThroughTheirStatuses()
    {
        int provider = Offers.Provider();
        int service = Offers.Service(provider);
        int member = Db.NewMember("Rita");
        var (history, rn) = Offers.Request(service, member);

        // The new request is listed as submitted for the provider, with the member's full name,
        // the industry as title and cost 40.00.
        var submitted = new RequestRepository().getAllSubmittedRequest(provider, 1, "", 1, 10).Single();
        Assert.Equal((history, rn, "Rita Lee", "Travel", "40.00"), (submitted.Request_History_ID, submitted.Request_number, submitted.Mem_Name, submitted.Request_Title, submitted.Request_Cost));
        // Moving to status 3 takes the request off the submitted list and puts it on the scheduled
        // list, which is looked up by request number.
        Assert.Equal(1, providers._updateReqHisStatusByServProv(history, 3, provider, "booked", "SP"));
        Assert.Empty(new RequestRepository().getAllSubmittedRequest(provider, 1, "", 1, 10));
        Assert.Contains(new RequestRepository().getAllScheduledRequest(rn, 1, 10), r => r.Request_History_ID == history);
        Assert.Equal((3, rn), providers._getRequestDetailsByHisId(history).Select(r => (r.Request_Status, r.Request_number)).Single());

        // Cancelling sets status 5 and returns the string 1, while an unknown id returns 0.
        Assert.Equal("1", offers.cancelServiceRequestById(history));
        Assert.Equal(5, providers._getRequestDetailsByHisId(history).Single().Request_Status);
        Assert.Equal("0", offers.cancelServiceRequestById(-1));
    }

    [Fact]
    public void ProviderCatalogueVisitorsAndExports()
    {
        int provider = Offers.Provider();
        int service = Offers.Service(provider, "Guide", 3);
        offers._submit_travel_detail(4, 0, "Cruise", "Sea", "", "", "Nile", 0, 0, 0, 2, 2, 0, 1, "500", "0", 0, "", "", "", "", provider);
        // The product row is inserted directly so that the catalogue call can filter it by
        // category 90003.
        Db.Insert("INSERT INTO Product (Name, ServiceProvider_ID, CategoryId) VALUES ('Map', @p0, 90003)", provider);
        Assert.Equal("Guide", providers._getAllServicesBySerProId(provider, 0).Single().Request_Title);
        Assert.Equal("Nile", providers._getAllTravelsBySerProId(provider, 0).Single().Request_Destination);
        Assert.Equal("Map", providers._getAllProductsBySerProId(provider, 90003).Single().Request_Title);
        // The test expects a count of 2 for this provider in the services listing.
        Assert.Equal(2, providers._getServicesBySerProId(provider, 0, "", 1, 10).First().count);

        var requests = new RequestRepository();
        // Two visits to the service from different places are recorded and read back sorted by
        // place.
        requests.addVisitorDetail(0, service, "Pune", "127.0.0.1");
        requests.addVisitorDetail(0, service, "Goa", "127.0.0.1");
        Assert.Equal(new[] { "Goa", "Pune" }, providers._getVisitorDetailList(service).Select(v => v.CountryName).OrderBy(c => c));
        // The visitor records group both visits into one row with quantity 2.
        Assert.Equal(2, requests.getAllVisitorRecords(0, "", 1, 10, 3, provider).Single().Quantity);
        Assert.Equal(2, providers.exportVisitors(provider, 3).Count);

        var (history, rn) = Offers.Request(service, Db.NewMember("Exporter"));
        var exported = providers.exportAllSubmittedRequest(provider).Single();
        // A new request exports with the status name Submitted and the member's full name.
        Assert.Equal((rn, "Submitted", "Exporter Lee"), (exported.Request_number, exported.Status_Name, exported.Mem_Name));
        // Adds a user for the provider so that the user export has an email to return.
        new CydaRel.Repository.User.User_Repository()._add_user_roles(0, "Sub", "User", "1", "s@example.com", "pw", provider, 0, "", "SP");
        Assert.Equal("s@example.com", providers.exportUserList(provider).Single().SP_user_email);
    }

    [Fact]
    public void ProviderAvailabilityPhotoAndStatus()
    {
        int member = Db.NewMember();
        int provider = Offers.Provider(member);
        var profiles = new CydaRel.Repository.Member.ServiceProviderRepository();
        // Availability is one string of start date, end date, start time and end time joined by @;
        // it reads back with availabilityID 3 and the end time in Monday's field.
        profiles._serAvailableDuring(provider, "03/02/2026@03/09/2026@10:00@12:00");
        var range = providers._getServiceProviderAvailability(provider).Single();
        Assert.Equal((3, "03/02/2026", "12:00"), (range.availabilityID, range.startDate, range.mon_ETime));
        // Switching to 24x7 replaces the range, and availabilityID becomes 1.
        profiles._serAvailable24x7(provider);
        Assert.Equal(1, providers._getServiceProviderAvailability(provider).Single().availabilityID);

        // Updating the photo with type SP writes it to the ServiceProvider row and returns 1.
        Assert.Equal(1, offers.updateProfilePhoto("logo.png", provider, "SP"));
        Assert.Equal("logo.png", Db.Scalar("SELECT ServiceProvider_Photo FROM ServiceProvider WHERE ServiceProvider_ID = @p0", provider));
        // Setting status 0 returns 1, and the stored Status is then checked directly.
        Assert.Equal(1, providers.updateServiceProviderStatus(provider, 0));
        Assert.Equal(0, Convert.ToInt32(Db.Scalar("SELECT Status FROM ServiceProvider WHERE ServiceProvider_ID = @p0", provider)));
    }
}
