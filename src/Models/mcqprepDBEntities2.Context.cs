/*
 * Entity Framework context over both question tables and user credentials, configured through the
 * named connection string in the application's config.
 */
namespace neweadproject.Models
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public class mcqprepDBEntities2 : DbContext
    {
        public mcqprepDBEntities2()
            : base("name=mcqprepDBEntities2")
        {
        }
    
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throws if Code First tries to build the model, so the mapping must come from the
            // configured metadata.
            throw new UnintentionalCodeFirstException();
        }
    
        public DbSet<fastquest> fastquests { get; set; }
        public DbSet<pucitquest> pucitquests { get; set; }
        public DbSet<usercredential> usercredentials { get; set; }
    }
}
