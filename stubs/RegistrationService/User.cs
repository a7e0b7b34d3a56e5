// Part of the stand-in for the registration web service: one registered user, kept in memory.
namespace RegistrationService
{
    public class User
    {
        public string UserID { get; set; }
        public string AccID { get; set; }
        public string AccessCode { get; set; }
        public string Salutation { get; set; }
        public string FName { get; set; }
        public string LName { get; set; }
        public string Email { get; set; }
        public string PhoneNo { get; set; }
    }
}
