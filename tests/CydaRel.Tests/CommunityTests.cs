/*
 * Covers communities, groups, invitations, group topics and experience topics through a
 * Community_Comman_Repository held as Community_Repository. NewGroup is the shared fixture: an
 * owner creates a community and a group in it, passing 0 for new ids, and the returned ids are
 * used by every later call. Most write calls reply with a string: the new or affected id, "1" or
 * "0" for toggles and owner-checked updates, or the error text on failure. Listing calls take
 * paging numbers and a search string, and several rows carry the total count.
 */
using CydaRel.Repository.Comman;
using CydaRel.Repository.Community;
using System;
using System.Linq;
using Xunit;

public class CommunityTests
{
    readonly Community_Repository community = new Community_Comman_Repository();

    (int owner, int communityId, int groupId) NewGroup()
    {
        int owner = Db.NewMember("Owner");
        // The name is passed with surrounding spaces and is read back trimmed as "Makers".
        int communityId = int.Parse(community.addMemCommunity(0, 0, 0, " Makers ", owner));
        int groupId = int.Parse(community._add_new_groups(0, communityId, "Wood", owner));
        return (owner, communityId, groupId);
    }

    [Fact]
    public void MemberCommunities()
    {
        var (owner, communityId, _) = NewGroup();
        var listed = community.getMemberCommunities(owner, 1, 10, "").Single();
        // A new community has one group and status 1.
        Assert.Equal((communityId, "Makers", 1, 1), (listed.CommunityId, listed.BusinessCommunity, listed.GroupCount, listed.status));

        // Status changes succeed only for the owner. Another member id gets "0" and changes
        // nothing.
        Assert.Equal("1", community._updateMemCommunityStatus(owner, communityId, 0));
        Assert.Equal(0, community.getMemberCommunities(owner, 1, 10, "Mak").Single().status);
        Assert.Equal("0", community._updateMemCommunityStatus(owner + 1, communityId, 1));
        // A null community name is reported through the NullReferenceException message.
        Assert.Equal(new NullReferenceException().Message, community.addMemCommunity(0, 0, 0, null, owner));
    }

    [Fact]
    public void GroupsWithFavouritesStatusAndImage()
    {
        var (owner, communityId, groupId) = NewGroup();
        // The last argument 0 lists all groups and 1 lists only favourites, which is why the next
        // call returns nothing.
        var group = community.getMemberGroups(communityId, owner, 1, 10, "", 0).Single();
        Assert.Equal((groupId, "Makers", "Owner Lee", 1, 0), (group.GroupId, group.CommunityName, group.Mem_Name, group.ReqStatus, group.Favourite));
        Assert.Empty(community.getMemberGroups(communityId, owner, 1, 10, "", 1));

        // _addFavouriteGroup toggles: the first call marks the group and returns "1", the second
        // unmarks it and returns "0". Community id 0 searches across all communities by name.
        Assert.Equal("1", community._addFavouriteGroup(owner, groupId));
        Assert.Equal(1, community.getMemberGroups(0, owner, 1, 10, "Wo", 1).Single().Favourite);
        Assert.Equal("0", community._addFavouriteGroup(owner, groupId));

        // The owner can set status 2 and upload an image. A non-owner upload gets "0".
        Assert.Equal("1", community._updateGroupStatus(owner, groupId, 2));
        Assert.Equal("1", community.uploadGroupImage(owner, groupId, "wood.png"));
        group = community.getMemberGroups(communityId, owner, 1, 10, "", 0).Single();
        Assert.Equal((2, "wood.png"), (group.Status, group.GroupImg));
        Assert.Equal("0", community.uploadGroupImage(owner + 1, groupId, "x.png"));
    }

    [Fact]
    public void InvitationsAndGroupMembers()
    {
        var (owner, _, groupId) = NewGroup();
        int guest = Db.NewMember("Guest" + Guid.NewGuid().ToString("N").Substring(0, 6));
        string guestName = (string)Db.Scalar("SELECT Mem_Name FROM UserProfile WHERE Mem_ID = @p0", guest);
        // Before an invitation the guest is listed among members who can be added to the group.
        Assert.Equal(guest, community.getAllMemberForGroup(groupId, owner, guestName).Single().Mem_ID);

        // Status 0 creates a pending invitation. It counts toward the guest's new invitations and
        // takes the guest off the list of addable members.
        int membership = int.Parse(community._add_Group_Member(guest, groupId, 0));
        Assert.Equal("1", community.getNewInvitionCountByMemId(guest));
        Assert.Empty(community.getAllMemberForGroup(groupId, owner, guestName));

        // Accepting with status 1 returns the membership id and clears the invitation count.
        Assert.Equal(membership.ToString(), community.memGroupStatusUpdate(guest, 1, groupId, membership));
        Assert.Equal("0", community.getNewInvitionCountByMemId(guest));
        var members = community.getGroupMemberList(groupId);
        // The owner is listed as an accepted member before the guest.
        Assert.Equal(new[] { (owner, 1), (guest, 1) }, members.Select(m => (m.Mem_Id, m.Status)));
        Assert.Equal(membership, members[1].GrMemId);
    }

    [Fact]
    public void GroupTopicsWithMediaCommentsLikesAndShares()
    {
        var (owner, _, groupId) = NewGroup();
        int reader = Db.NewMember("Reader");
        int first = community._addGroupTopic(0, owner, groupId, "Tools", "Which saw?");
        int second = community._addGroupTopic(0, owner, groupId, "Glue", "Which glue?");
        // Page 2 of size 1 holds the first topic, so topics list newest first. Count is the total
        // of 2 on every row.
        var page = community.getAllGroupTopicsById(owner, groupId, 2, 1).Single();
        Assert.Equal((first, "Wood", 2), (page.id, page.GroupName, page.Count));
        Assert.Equal(second, community.getAllGroupTopicsById(owner, groupId, 1, 10, "Glue").Single().id);
        // Passing an existing topic id updates that topic and returns its id.
        Assert.Equal(second, community._addGroupTopic(second, owner, groupId, "Glues", "Which glue?"));
        Assert.Equal(("Glues", owner), community.getTopicDetailsById(owner, second).Select(t => (t.title, t.MemId)).Single());

        community.uploadTopicMedia(owner, first, "saw.jpg", "image");
        Assert.Equal(("saw.jpg", owner), community.getTopicMediaById(owner, first).Select(m => (m.Media_path, m.UploadedBy)).Single());

        int comment = int.Parse(community._addGroupTopicComment(0, reader, first, "A handsaw", 1));
        Assert.Equal(("A handsaw", "Reader Lee"), community.getGroupsTopicComments(first, 1, 1).Select(c => (c.Request_Comment_Desc, c.Mem_Name)).Single());
        // With one comment, the second paging call returns no rows.
        Assert.Empty(community.getGroupsTopicComments(first, 1, 2));
        // Only the comment's author can delete it: the owner gets "0", the author gets the comment
        // id.
        Assert.Equal("0", community.deleteCommentByMem(comment, owner));
        Assert.Equal(comment.ToString(), community.deleteCommentByMem(comment, reader));

        // A like returns the count 1, and an unlike brings it back to 0.
        Assert.Equal("1", community.getGroupsTopicLikeCount(first, reader, "like", 1));
        Assert.Equal("0", community.getGroupsTopicLikeCount(first, reader, "unlike", 1));
        // Only the topic's author can share it. The last argument selects the topic kind: 1 here,
        // 2 for experience topics below.
        Assert.Equal("1", community._updateShareGroupTopicStatsu(first, 1, owner, 1));
        Assert.Equal("0", community._updateShareGroupTopicStatsu(first, 1, reader, 1));
    }

    [Fact]
    public void ExperienceTopics()
    {
        var (owner, _, groupId) = NewGroup();
        // A service type with parent 0 is a top-level category. Its name becomes the experience
        // topic's title.
        int category = new CydaRel.Repository.Admin.Application_Configuration_Repository()._add_serviceType(0, 1, 0, "", "Plumbing");
        int topic = community._addExperienceTopic(0, owner, groupId, category, 5, "Fast fix");
        // A topic under a different category id must not appear when listing by this category.
        community._addExperienceTopic(0, owner, groupId, category + 1000, 0, "Other");

        var listed = community.getAllExpTopicsById(category, owner, groupId).Single();
        Assert.Equal((topic, "Plumbing", "Fast fix", 1), (listed.id, listed.title, listed.description, listed.Count));
        // Category 0 removes the category filter, and the search matches the category name.
        Assert.Equal(topic, community.getAllExpTopicsById(0, owner, groupId, 1, 10, "Plumb").Single().id);
        var detail = community.getExperienceTopicDetail(owner, topic).Single();
        Assert.Equal((category, 5), (detail.catId, detail.ServiceOfferId));
        Assert.Equal("1", community._updateShareGroupTopicStatsu(topic, 1, owner, 2));
    }
}
