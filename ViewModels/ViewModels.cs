/*
 * Property-only data classes for requests and their history, files and comments, chat and friend
 * lists, members, service providers and their weekly availability, talent posts, groups, business
 * communities, locations, menus, market targets, and provider users with roles and functions. None
 * of them has logic, constructors or validation. Every property keeps its type's default (0, null,
 * false or DateTime.MinValue) until a caller sets it, so a zero ID cannot be told apart from an
 * unset one. The classes refer to each other only through int or string ID properties, never
 * through object references.
 */
using System;

namespace ViewModels
{
    /// <summary>
    /// Holds request, detail, history and member columns side by side in one flat object. Dates are
    /// split between DateTime (Request_Date, Request_History_Date, Request__Hist_Log_Date) and
    /// strings (Request_Date_From, Request_Date_To). Request_Cost and Request_Discount are strings
    /// rather than numbers.
    /// </summary>
    public class RequestDetailViewModel
    {
        public string CityName { get; set; }
        public string color { get; set; }
        /// <summary>
        /// count, like the Count properties in the classes below, is never computed by the class
        /// itself. It holds whatever the filler sets and stays 0 otherwise.
        /// </summary>
        public int count { get; set; }
        public string CountryName { get; set; }
        public string Email { get; set; }
        public int Include_Flight { get; set; }
        public int Mem_CityID { get; set; }
        public int Mem_CountryID { get; set; }
        public int Mem_ID { get; set; }
        public string Mem_Name { get; set; }
        public string Mem_pic { get; set; }
        public int Mem_StateID { get; set; }
        public int Num_of_Adult { get; set; }
        public int Num_of_Children { get; set; }
        public int Num_of_Room { get; set; }
        public int Quantity { get; set; }
        public string Reason { get; set; }
        public DateTime Request__Hist_Log_Date { get; set; }
        public int Request_Active { get; set; }
        public int Request_comment_count { get; set; }
        public string Request_Cost { get; set; }
        public DateTime Request_Date { get; set; }
        public string Request_Date_From { get; set; }
        public string Request_Date_To { get; set; }
        public string Request_Desc { get; set; }
        public string Request_Destination { get; set; }
        public int Request_Detail_Like { get; set; }
        /// <summary>
        /// Request_Detail_Like and Request_Detail_LikeByMe are independent ints; nothing here keeps
        /// one consistent with the other.
        /// </summary>
        public int Request_Detail_LikeByMe { get; set; }
        public string Request_Details_Desc { get; set; }
        public int Request_Details_ID { get; set; }
        public string Request_Details_Title { get; set; }
        public string Request_Discount { get; set; }
        public DateTime Request_History_Date { get; set; }
        public int Request_History_ID { get; set; }
        public int Request_ID { get; set; }
        public string Request_movie { get; set; }
        public string Request_number { get; set; }
        public string Request_photo { get; set; }
        public int Request_Rating { get; set; }
        public int Request_Shared_ID { get; set; }
        public string Request_Source { get; set; }
        public int Request_Status { get; set; }
        public string Request_Title { get; set; }
        public string Request_Type { get; set; }
        public int Request_Type_ID { get; set; }
        public string Request_URL { get; set; }
        public int Service_Category_Id { get; set; }
        public int ServiceProvider_Id { get; set; }
        public string Specification { get; set; }
        public string StateName { get; set; }
        public string Status_Name { get; set; }
    }

    public class RequestFileDataViewModel
    {
        /// <summary>
        /// date is a DateTime while the doc_ fields are strings. Mem_id with Mem_name, and sentTo
        /// with sentToName, each pair an int ID with a display name that must be filled separately.
        /// </summary>
        public DateTime date { get; set; }
        public int doc_id { get; set; }
        public string doc_name { get; set; }
        public string doc_path { get; set; }
        public string doc_title { get; set; }
        public string doc_type { get; set; }
        public int Mem_id { get; set; }
        public string Mem_name { get; set; }
        public int sentTo { get; set; }
        public string sentToName { get; set; }
        public int status { get; set; }
    }

    /// <summary>
    /// Request_His_Log_Status and Request_History_Log_Status are two distinct int properties with
    /// similar names; setting one leaves the other at 0.
    /// </summary>
    public class RequestNotificationViewModel
    {
        public string className { get; set; }
        public int count { get; set; }
        public int Request_His_Log_Id { get; set; }
        public int Request_His_Log_Status { get; set; }
        public int Request_History_ID { get; set; }
        public int Request_History_Log_Status { get; set; }
        public DateTime Request_Log_Date { get; set; }
        public string Request_Title { get; set; }
        public string RN_number { get; set; }
        public string Url { get; set; }
    }

    public class RequestCommentViewModel
    {
        /// <summary>
        /// Mem_Id is a string here, though member IDs are ints in the other classes, so copying
        /// between them needs a conversion.
        /// </summary>
        public string Mem_Id { get; set; }
        public string Mem_Name { get; set; }
        public string Mem_photo { get; set; }
        public string Request_Comment_Desc { get; set; }
        public int Request_Comment_ID { get; set; }
    }

    public class ChatFriendListViewModel
    {
        /// <summary>
        /// Combines member identity, a string ConnectionID, an int LoginStatus and a RequestID in
        /// one row. A friend list entry therefore carries its connection and request state
        /// together.
        /// </summary>
        public string ConnectionID { get; set; }
        public int LoginStatus { get; set; }
        public int Mem_ID { get; set; }
        public string Mem_Name { get; set; }
        public string Mem_Pic { get; set; }
        public string Message { get; set; }
        public int RequestID { get; set; }
        public string UserType { get; set; }
    }

    public class FriendRequestViewModel
    {
        public string Mem_Email { get; set; }
        public int Mem_ID { get; set; }
        public string Mem_Name { get; set; }
        public string Mem_Pic { get; set; }
        public int RequestID { get; set; }
    }

    /// <summary>
    /// Location comes as names only (cityName, StateName, CountryName), without the ID fields that
    /// other classes carry.
    /// </summary>
    public class UserBasicInfoViewModel
    {
        public string cityName { get; set; }
        public int count { get; set; }
        public string CountryName { get; set; }
        public DateTime date { get; set; }
        public string Mem_Address { get; set; }
        public string Mem_Email { get; set; }
        public string Mem_Gender { get; set; }
        public int Mem_ID { get; set; }
        public string Mem_Name { get; set; }
        public string Mem_ZipCode { get; set; }
        public string StateName { get; set; }
        public int status { get; set; }
    }

    public class SuggestFriendViewModel
    {
        public string Email { get; set; }
        public int Mem_ID { get; set; }
        public string Mem_name { get; set; }
        public string Member_Photo { get; set; }
    }

    /// <summary>
    /// Carries the date twice, as the DateTime date and the string strDate, which are separate
    /// properties. phCount is an int set by whoever fills the row.
    /// </summary>
    public class FileDataMemberViewModel
    {
        public int album_id { get; set; }
        public DateTime date { get; set; }
        public int Mem_id { get; set; }
        public string name { get; set; }
        public int phCount { get; set; }
        public int photo_id { get; set; }
        public string photo_name { get; set; }
        public string photo_path { get; set; }
        public int status { get; set; }
        public string strDate { get; set; }
    }

    /// <summary>
    /// Location is given by cityId, stateId and countryId only. Email_confirm is the one bool in
    /// this file, so it defaults to false rather than 0.
    /// </summary>
    public class ServiceProviderViewModel
    {
        public string address { get; set; }
        public string Bus_user_name { get; set; }
        public int businessCommId { get; set; }
        public string BusinessEmail { get; set; }
        public int businessTypeId { get; set; }
        public int cityId { get; set; }
        public int countryId { get; set; }
        public bool Email_confirm { get; set; }
        public string fax { get; set; }
        public int industryId { get; set; }
        public string phone { get; set; }
        public int ServiceProvider_ID { get; set; }
        public string ServiceProvider_Name { get; set; }
        public int stateId { get; set; }
        public int status { get; set; }
        public string tel { get; set; }
        public string zipCode { get; set; }
    }

    /// <summary>
    /// Describes a week as seven int day properties, each with its own _STime and _ETime string,
    /// plus startDate and endDate strings. Times and dates are free text, so no format, range or
    /// start-before-end order is checked here. A day's times are kept even when its int is 0.
    /// </summary>
    public class ServiceProviderAvailability
    {
        public int availabilityID { get; set; }
        public string endDate { get; set; }
        public int fri { get; set; }
        public string fri_ETime { get; set; }
        public string fri_STime { get; set; }
        public int mon { get; set; }
        public string mon_ETime { get; set; }
        public string mon_STime { get; set; }
        public int sat { get; set; }
        public string sat_ETime { get; set; }
        public string sat_STime { get; set; }
        public string startDate { get; set; }
        public int sun { get; set; }
        public string sun_ETime { get; set; }
        public string sun_STime { get; set; }
        public int thur { get; set; }
        public string thur_ETime { get; set; }
        public string thur_STime { get; set; }
        public int tue { get; set; }
        public string tue_ETime { get; set; }
        public string tue_STime { get; set; }
        public int wed { get; set; }
        public string wed_ETime { get; set; }
        public string wed_STime { get; set; }
    }

    /// <summary>
    /// Has both Mem_Id and MemId as separate int properties, which can hold different values.
    /// entryDate is a string, not a DateTime.
    /// </summary>
    public class TalentPostViewModel
    {
        public int commentId { get; set; }
        public string commentString { get; set; }
        public int Count { get; set; }
        public string description { get; set; }
        public string entryDate { get; set; }
        public int id { get; set; }
        public string MediaPath { get; set; }
        public string MediaType { get; set; }
        public int Mem_Id { get; set; }
        public string Mem_Name { get; set; }
        public string Mem_photo { get; set; }
        public int MemId { get; set; }
        public int talentId { get; set; }
    }

    /// <summary>
    /// Favourite, ReqStatus and Status are plain ints with no allowed values enforced. TopicCount
    /// and Count are separate counters.
    /// </summary>
    public class GroupViewModel
    {
        public string CommunityGroup { get; set; }
        public string CommunityName { get; set; }
        public int Count { get; set; }
        public DateTime EntryDate { get; set; }
        public int Favourite { get; set; }
        public int GrMemId { get; set; }
        public int GroupId { get; set; }
        public string GroupImg { get; set; }
        public int Mem_Id { get; set; }
        public string Mem_Name { get; set; }
        public int ReqStatus { get; set; }
        public int Status { get; set; }
        public int TopicCount { get; set; }
    }

    /// <summary>
    /// Names its IDs catId, MemId and ServiceOfferId. GroupName is text only, with no group ID
    /// field.
    /// </summary>
    public class GroupTopicDiscussionViewModel
    {
        public int catId { get; set; }
        public int Count { get; set; }
        public string description { get; set; }
        public string GroupName { get; set; }
        public int id { get; set; }
        public int MemId { get; set; }
        public int ServiceOfferId { get; set; }
        public string title { get; set; }
    }

    /// <summary>
    /// These three classes each carry names as text and a Count int. Only BusinessTypeViewModel
    /// holds an IndustryId, while IndustryViewModel's own ID is Mem_IndustryId.
    /// </summary>
    public class BusinessCommunityViewModel
    {
        public string BusinessCommunity { get; set; }
        public string BusinessType { get; set; }
        public int CommunityId { get; set; }
        public int Count { get; set; }
        public int GroupCount { get; set; }
        public string IndustryName { get; set; }
        public int status { get; set; }
    }

    public class BusinessTypeViewModel
    {
        public string BusinessType { get; set; }
        public int BusTypeId { get; set; }
        public int Count { get; set; }
        public int IndustryId { get; set; }
        public string IndustryName { get; set; }
    }

    public class IndustryViewModel
    {
        public int Count { get; set; }
        public string IndustryName { get; set; }
        public int Mem_IndustryId { get; set; }
    }

    public class CountryViewModel
    {
        public int Count { get; set; }
        public string CountryName { get; set; }
        public int ID { get; set; }
    }

    /// <summary>
    /// Country, state and city rows link upward by ID: a state holds countryId, and a city holds
    /// StateID and CountryID. Each also repeats the parent names as text, and nothing updates those
    /// copies when a name changes.
    /// </summary>
    public class StateProvinceViewModel
    {
        public int Count { get; set; }
        public int countryId { get; set; }
        public string countryName { get; set; }
        public int ID { get; set; }
        public string stateName { get; set; }
    }

    public class CityViewModel
    {
        public string CityName { get; set; }
        public int Count { get; set; }
        public int CountryID { get; set; }
        public string CountryName { get; set; }
        public int Id { get; set; }
        public int StateID { get; set; }
        public string StateName { get; set; }
    }

    public class ServiceTypeViewModel
    {
        public string Category { get; set; }
        public int CategoryId { get; set; }
        public int status { get; set; }
    }

    /// <summary>
    /// Copies ServiceTypeViewModel's three properties rather than inheriting them, and adds
    /// SubCategoryName and SubCatId.
    /// </summary>
    public class SubCategoryViewModel
    {
        public string Category { get; set; }
        public int CategoryId { get; set; }
        public int status { get; set; }
        public string SubCategoryName { get; set; }
        public int SubCatId { get; set; }
    }

    public class NavigationViewModel
    {
        /// <summary>
        /// MenuDepth and Position are ints that this class neither orders nor checks; any tree or
        /// ordering is up to the code that reads them.
        /// </summary>
        public int MenuDepth { get; set; }
        public int MenuId { get; set; }
        public string MenuTitle { get; set; }
        public string MenuType { get; set; }
        public string MenuURL { get; set; }
        public int Position { get; set; }
        public int ServiceCatId { get; set; }
    }

    /// <summary>
    /// Every property starts with an underscore. _Count and _totalRecord are two separate ints, and
    /// _Age_Range is a single string rather than a numeric pair.
    /// </summary>
    public class MarketTargetViewModel
    {
        public string _Age_Range { get; set; }
        public int _Count { get; set; }
        public string _description { get; set; }
        public DateTime _EntryDate { get; set; }
        public int _GenderId { get; set; }
        public int _id { get; set; }
        public int _LocationType { get; set; }
        public int _MaritalStatusID { get; set; }
        public int _ServiceCatId { get; set; }
        public int _ShowOn { get; set; }
        public int _Status { get; set; }
        public string _title { get; set; }
        public int _totalRecord { get; set; }
    }

    public class SearchLocationViewModel
    {
        public int CatId { get; set; }
        public int id { get; set; }
        public string location { get; set; }
        public string locationRadius { get; set; }
        public string locationType { get; set; }
        public int Status { get; set; }
    }

    /// <summary>
    /// Each row holds one Role_id and RoleName, so a user with several roles takes several rows.
    /// </summary>
    public class UsersListWithRoles
    {
        public int count { get; set; }
        public DateTime date { get; set; }
        public int Role_id { get; set; }
        public string RoleName { get; set; }
        public int ServiceProvider_ID { get; set; }
        public string SP_user_email { get; set; }
        public int SP_user_id { get; set; }
        public string SP_user_Lname { get; set; }
        public string SP_user_name { get; set; }
        public string SP_user_password { get; set; }
        public string SP_user_phone { get; set; }
    }

    /// <summary>
    /// Add_, Edit_, Delete_ and View_ are four independent ints next to the free-text
    /// funct_permission. Nothing here ties them together or limits their values.
    /// </summary>
    public class UserRolesViewModel
    {
        public int Add_ { get; set; }
        public int count { get; set; }
        public int Delete_ { get; set; }
        public int Edit_ { get; set; }
        public string funct_permission { get; set; }
        public string RoleDescription { get; set; }
        public int Roleid { get; set; }
        public string RoleName { get; set; }
        public int TotalMember { get; set; }
        public int View_ { get; set; }
    }

    /// <summary>
    /// function_Id and function_Name pair an int ID with its text; UserType is a free string.
    /// </summary>
    public class FunctionListViewModel
    {
        public int function_Id { get; set; }
        public string function_Name { get; set; }
        public string UserType { get; set; }
    }
}
