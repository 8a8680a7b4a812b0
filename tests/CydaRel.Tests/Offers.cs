/*
 * Creates the database rows that the request and offer tests build on. It can create a provider
 * with its own industry and business type. It can submit a service offer through the repository
 * for that provider. It can also add a request history entry that carries a freshly made request
 * number.
 */
using CydaRel.Repository.Requests;
using System;

/// <summary>
/// Offers and requests made through the jobs, for the request tests.
/// </summary>
static class Offers
{
    public static int Provider(int member = 0)
    {
        // The industry and business type rows are inserted first so that the provider row can
        // point at both of them.
        int industry = Db.Insert("INSERT INTO Industry (industry_name) VALUES ('Travel')");
        int type = Db.Insert("INSERT INTO BusinessType (IndId, BusinessType) VALUES (@p0, 'Agency')", industry);
        // When member is 0, a new owner member is made; otherwise the given member owns the
        // provider.
        return Db.Insert("INSERT INTO ServiceProvider (Mem_id, ServiceProvider_Name, Industry_ID, BusinessType_ID) VALUES (@p0, 'Trips', @p1, @p2)",
            member == 0 ? Db.NewMember("Owner") : member, industry, type);
    }

    public static int Service(int provider, string name = "Guide", int category = 3) =>
        new Add_Modify_Repository()._submit_service_detail(category, 0, name, "weekdays", 40, 5, 1, "City walk", "http://x", "", "", "2 hours", provider);

    public static (int history, string rn) Request(int offer, int member)
    {
        // The request number is RN followed by the first 8 hex digits of a new GUID, so each call
        // gets a distinct number.
        string rn = "RN" + Guid.NewGuid().ToString("N").Substring(0, 8);
        return (new Add_Modify_Repository()._addRequestHistDetail(offer, rn, member), rn);
    }
}
