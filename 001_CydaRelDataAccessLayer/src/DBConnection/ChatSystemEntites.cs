/*
 * Two DbSets, one of friend requests and one of user profiles. Each maps to its own table with an
 * explicitly named key, over a MariaDB server.
 */
using Microsoft.EntityFrameworkCore;
using Models;
using System.Configuration;

namespace DBConnection
{
    /// <summary>
    /// Entity Framework context on the ChatSystemEntites connection string.
    /// </summary>
    public class ChatSystemEntites : DbContext
    {
        public DbSet<FreindRequestModel> FreindRequest { get; set; }
        public DbSet<UserProfileModel> UserProfile { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // The connection string is read from configuration every time a context instance is
            // configured. If the entry is missing, the indexer returns null and ToString throws
            // NullReferenceException.
            optionsBuilder.UseMySql(ConfigurationManager.ConnectionStrings["ChatSystemEntites"].ToString(), ServerVersion.Parse("10.11-mariadb"));
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // Both keys are set explicitly because FriendList_Id and Mem_ID match neither the Id
            // nor the type-name-plus-Id convention that EF Core uses to find keys.
            modelBuilder.Entity<FreindRequestModel>().ToTable("FreindRequest").HasKey(f => f.FriendList_Id);
            modelBuilder.Entity<UserProfileModel>().ToTable("UserProfile").HasKey(u => u.Mem_ID);
        }
    }
}
