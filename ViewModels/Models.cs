/*
 * Entity classes that ChatSystemEntites maps to the UserProfile and FreindRequest tables.
 */
namespace Models
{
    public class UserProfileModel
    {
        public string Email { get; set; }
        public bool Mem_Active { get; set; }
        public int Mem_ID { get; set; }
        public string Mem_Address { get; set; }
        public string Mem_Gender { get; set; }
        public string Mem_LName { get; set; }
        public string Mem_Name { get; set; }
        public string Mem_photo { get; set; }
        public string Mem_ZipCode { get; set; }
    }

    public class FreindRequestModel
    {
        public int FriendList_Id { get; set; }
        /// <summary>
        /// Two member IDs held as plain ints; the context defines no relationship from them to
        /// UserProfile.
        /// </summary>
        public int Mem_id1 { get; set; }
        public int Mem_id2 { get; set; }
        public int Status { get; set; }
    }
}
