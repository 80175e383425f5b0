/*
 * Carries one user account record: an integer id, then email, full name, username, password, city,
 * country, mobile phone and a security question with its answer, all strings.
 */
namespace neweadproject.Models
{
    public partial class usercredential
    {
        public int id { get; set; }
        public string email { get; set; }
        public string fullname { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string city { get; set; }
        public string country { get; set; }
        public string mobilephone { get; set; }
        public string securityquestion { get; set; }
        public string securityanswer { get; set; }
    }
}
